// A short scripted play of the main level on the stand-in engine: a new game, then the first
// character walks onto the spike, the next drinks a poison and the third presses button1. Each
// step prints what the scripts computed.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
	static MainLevel level;
	static readonly List<GameObject> characters = new List<GameObject>();

	public static void Main()
	{
		PlayerPrefs.DeleteAll();
		new GameObject("menu").AddComponent<mainMenu>().StartGame();
		Engine.Frame();
		Console.WriteLine("New game: level \"" + Application.loadedLevelName + "\" loaded.");

		level = new MainLevel();
		Engine.Run(0.5f);
		Report("The main level starts");

		Land(level.ground);
		Engine.Run(7);
		Input.SetAxis("Horizontal", 1);
		Engine.Run(1);
		Input.SetAxis("Horizontal", 0);
		Report("The first character lands and walks right for 1 s");

		var body = Character();
		Engine.Collide(body, level.spike);
		Engine.Run(2.1f);
		Report("It dies on the spike; 2 s later the next one comes");

		Land(body);
		Engine.Trigger(level.flask, Character());
		Engine.Run(0.5f);
		Report("The next one lands on the body and picks up the flask");

		Input.Press("Submit");
		Engine.Run(2.1f);
		Report("It drinks the poison; 2 s later the next one comes");

		Land(level.ground);
		Engine.Trigger(level.button1, Character());
		Engine.Run(3);
		Report("The next one lands and presses button1");
	}

	/// <summary>The living character, kept in the list of characters seen.</summary>
	static GameObject Character()
	{
		var character = MainLevel.Character().gameObject;
		if (!characters.Contains(character))
			characters.Add(character);
		return character;
	}

	/// <summary>Physics is not simulated: the character is set down and the contact reported.</summary>
	static void Land(GameObject on)
	{
		var character = Character();
		character.transform.position = new Vector3(character.transform.position.x, on.transform.position.y + 1);
		Engine.Collide(character, on);
		Engine.Run(0.1f);
	}

	static void Report(string step)
	{
		Console.WriteLine();
		Console.WriteLine(string.Format("At {0:F2} s: {1}", Time.time, step));
		Character();
		foreach (var character in characters)
			Console.WriteLine("  " + character.name + " at " + character.transform.position + ", tag " + character.tag);
		Console.WriteLine("  " + level.killCount.GetComponent<Text>().text + ", poison: " + level.poisonQtd.GetComponent<Text>().text
			+ ", saved checkpoint: " + PlayerPrefs.GetInt("spawner"));
		Console.WriteLine("  spawner at " + level.spawner.transform.position + ", camera at " + level.camera.transform.position);
	}
}
