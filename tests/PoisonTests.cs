/*
 * Checks the poison stock kept in PlayerPrefs "poison". A flask adds two when a landed character
 * takes it. Submit spends one to kill the character with a purple tint. Loads past checkpoint 1
 * add two, and from checkpoint 3 an empty stock refills. The "poisonQtd" label shows the stock.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class PoisonTests
{
	[Fact]
	public void AFlaskAddsTwoAndSubmitDrinksOneForAPurpleBody()
	{
		var level = Level.Landed(1);
		var character = MainLevel.Character();
		// Taking the flask plays its sound and sets the stock to 2. The flask is gone by 0.2 s,
		// and the label then reads "2".
		Engine.Trigger(level.flask, character.gameObject);
		Assert.True(level.flask.GetComponent<AudioSource>().isPlaying);
		Assert.Equal(2, PlayerPrefs.GetInt("poison"));
		Engine.Run(0.2f);
		Assert.True(level.flask == null);
		Assert.Equal("2", level.poisonQtd.GetComponent<Text>().text);

		// The drink effect appears at the character's position. The body turns (0.75, 0.4, 0.75)
		// and "deadBody", the casualty count reaches 1 and the stock drops to 1. The label shows
		// "1" once the next character has come.
		Input.Press("Submit");
		Engine.Frame();
		var drink = GameObject.Find("drinkPoison(Clone)");
		Assert.Equal(character.transform.position, drink.transform.position);
		Assert.Equal(new Color(0.75f, 0.4f, 0.75f), character.GetComponent<SpriteRenderer>().color);
		Assert.Equal("deadBody", character.tag);
		Assert.Equal("CASUALTIES: 1", level.killCount.GetComponent<Text>().text);
		Assert.Equal(1, PlayerPrefs.GetInt("poison"));
		Engine.Run(2.1f);
		Assert.NotNull(MainLevel.Character());
		Assert.Equal("1", level.poisonQtd.GetComponent<Text>().text);
		Engine.Run(1);
		Assert.True(drink == null);
	}

	[Fact]
	public void WithoutStockSubmitDoesNothingAndAFallingCharacterTakesNoFlask()
	{
		var level = Level.Load(1);
		Engine.Run(7.1f);
		var character = MainLevel.Character();
		Engine.Trigger(level.flask, character.gameObject);
		// The character has not landed, so it is still "Untagged". It takes no flask, and Submit
		// with an empty stock kills nothing.
		Input.Press("Submit");
		Engine.Run(0.5f);
		Assert.Equal(0, PlayerPrefs.GetInt("poison"));
		Assert.True(level.flask != null);
		Assert.Equal("Untagged", character.tag);
		Assert.Equal("CASUALTIES: 0", level.killCount.GetComponent<Text>().text);
	}

	[Theory]
	[InlineData(2, 1, 0)]
	[InlineData(3, 0, 2)]
	public void ALoadPastCheckpointOneGrantsTwoAndFromThreeAnEmptyStockRefills(int checkpoint, int saved, int refilled)
	{
		Level.Load(checkpoint, poison: saved);
		Assert.Equal(saved + 2, PlayerPrefs.GetInt("poison"));
		Engine.Run(3.1f);
		// Each press must drop the stock by one. The 2.1 s wait lets the next character come
		// before the next press. Example: saved 1 at checkpoint 2 loads as 3, then drinks to 2, 1
		// and 0 and stays 0.
		for (int stock = saved + 1; stock >= 0; stock--)
		{
			Input.Press("Submit");
			Engine.Frame();
			Assert.Equal(stock, PlayerPrefs.GetInt("poison"));
			Engine.Run(2.1f);
		}
		Assert.Equal(refilled, PlayerPrefs.GetInt("poison"));
	}
}
