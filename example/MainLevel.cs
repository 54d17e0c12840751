// The engine's part for the main level: the scene is not included, so this builds the objects
// that the level's scene holds, with the names and fields that its scripts look up. Art is a
// blank placeholder: named sprites, and sound clips that only have a length.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class MainLevel
{
	public readonly GameObject camera, spawner, killCount, poisonQtd, music, robot, sign, ground, spike, button1, spawn2, flask, screenFade;
	public readonly GameObject[] players;

	public MainLevel()
	{
		camera = new GameObject("Main Camera") { tag = "MainCamera" };
		camera.AddComponent<Camera>();
		camera.AddComponent<SmoothCamera2D>();

		var items = Enumerable.Range(0, 16).Select(i => new Sprite { name = "item" + i }).ToArray();
		players = new[] { Character("normalPlayer", items), Character("tallPlayer", items), Character("smallPlayer", items) };
		spawner = new GameObject("spawner");
		spawner.AddComponent<spawner>().players = players;

		killCount = new GameObject("killCount");
		killCount.AddComponent<deathCount>().countText = killCount.AddComponent<Text>();
		poisonQtd = new GameObject("poisonQtd");
		poisonQtd.AddComponent<poisonCount>().countPText = poisonQtd.AddComponent<Text>();

		music = new GameObject("sound");
		Sound(music, "music", 120).volume = 0.1f;
		robot = new GameObject("robotSoundSystem");
		var voice = robot.AddComponent<robotSoundSystem>();
		voice.speechsUnicos = Enumerable.Range(0, 5).Select(i => Sound(robot, "unique" + i, 4)).ToArray();
		voice.speechs = Enumerable.Range(0, 17).Select(i => Sound(robot, "speech" + i, 3)).ToArray();

		sign = new GameObject("sign");
		sign.AddComponent<Animator>();
		var tutorial = sign.AddComponent<tutoScript>();
		tutorial.soundSystem = robot;
		tutorial.audio1 = Sound(sign, "tutorial1", 5);
		tutorial.audio2 = Sound(sign, "tutorial2", 4);

		ground = Solid("ground", "ground", 0, 0);
		spike = Solid("spike", "spike", 10, 0.5f);

		spawn2 = new GameObject("spawn2");
		spawn2.transform.position = new Vector3(40.77f, 9f);
		button1 = Solid("button1", "Untagged", 30, 0.5f);
		button1.AddComponent<Animator>();
		Sound(button1, "bip", 0.3f);
		button1.AddComponent<button>().tube = spawn2;

		flask = Solid("poison", "Untagged", 5, 1);
		flask.AddComponent<SpriteRenderer>();
		Sound(flask, "flask", 0.5f);
		flask.AddComponent<poison>();

		screenFade = ScreenFade("gameOver");
	}

	/// <summary>The full-screen fade of a scene, set to load the given scene when it goes black.</summary>
	public static GameObject ScreenFade(string nextScene)
	{
		// Kept inactive until its fields are set, as a scene sets them before Awake.
		var screenFade = new GameObject("ScreenFade");
		screenFade.SetActive(false);
		var fader = screenFade.AddComponent<screenFader>();
		fader.fadeSpeed = 1.5f;
		fader.CenaQueVai = nextScene;
		fader.FadeImg = screenFade.AddComponent<Image>();
		screenFade.SetActive(true);
		return screenFade;
	}

	/// <summary>The living character: the one that still has its controller.</summary>
	public static basics Character()
	{
		return Object.FindObjectOfType<basics>();
	}

	/// <summary>A character prefab, with its item child.</summary>
	static GameObject Character(string name, Sprite[] items)
	{
		var body = Engine.Prefab(name);
		body.AddComponent<Animator>();
		body.AddComponent<SpriteRenderer>().sprite = new Sprite { name = name };
		body.AddComponent<Rigidbody2D>();
		body.AddComponent<Collider2D>();
		var controller = body.AddComponent<basics>();
		controller.speed = 3;
		controller.jump = 9;
		controller.som = new[] { Sound(body, "jump", 0.4f), Sound(body, "death", 1), Sound(body, "flip", 0.4f) };
		controller.deathAnimation = Engine.Prefab("deathAnimation");
		controller.drinkPoison = Engine.Prefab("drinkPoison");
		var item = new GameObject("item");
		item.transform.parent = body.transform;
		item.AddComponent<SpriteRenderer>();
		item.AddComponent<randomItem>().itens = items;
		return body;
	}

	public static GameObject Solid(string name, string tag, float x, float y)
	{
		var solid = new GameObject(name) { tag = tag };
		solid.transform.position = new Vector3(x, y);
		solid.AddComponent<Collider2D>();
		return solid;
	}

	public static AudioSource Sound(GameObject owner, string name, float seconds)
	{
		var source = owner.AddComponent<AudioSource>();
		source.clip = AudioClip.Create(name, (int)(seconds * 44100), 1, 44100, false);
		return source;
	}
}
