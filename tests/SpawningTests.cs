/*
 * Tests that loading a level puts the spawner and the first character at the saved checkpoint, and
 * keeps that character disabled for a pause that depends on the checkpoint. They also check that
 * newPlayer calls produce more characters after a delay. Each test loads a level, moves engine
 * time forward with Engine.Run or Engine.Frame, then reads state through MainLevel.Character and
 * the level's spawner.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class SpawningTests
{
	[Fact]
	public void NewGameSpawnsTheFirstCharacterPausedForSevenSeconds()
	{
		var level = Level.Load(0);
		// Right after a new game loads at 0, the spawner preference already reads 1.
		Assert.Equal(1, PlayerPrefs.GetInt("spawner"));
		Engine.Frame();
		Assert.Equal(new Vector3(-4.36f, 6.75f, 0), level.spawner.transform.position);

		var first = MainLevel.Character();
		Assert.Equal("normalPlayer", first.name);
		Assert.False(first.transform.GetChild(0).gameObject.activeSelf);
		Assert.False(first.firstDeath);
		// The pause is checked on both sides of seven seconds: still disabled at 6.9, enabled by
		// 7.1.
		Engine.Run(6.9f);
		Assert.False(first.enabled);
		Engine.Run(0.2f);
		Assert.True(first.enabled);
	}

	[Theory]
	[InlineData(2, 3, 40.8f, 6.75f)]
	[InlineData(3, 1, 96.25f, 2.15f)]
	[InlineData(6, 1, -8.73f, 5.42f)]
	public void ASavedCheckpointPlacesTheSpawnerAndShortensThePause(int checkpoint, float pause, float x, float y)
	{
		var level = Level.Load(checkpoint);
		var first = MainLevel.Character();
		Assert.Equal(new Vector3(x, y, 0), level.spawner.transform.position);
		Assert.Equal(new Vector3(x, y, 0), first.transform.position);
		// The same check on both sides of the pause end; for example, checkpoint 2 is checked at
		// 2.9 and 3.1 seconds.
		Engine.Run(pause - 0.1f);
		Assert.False(first.enabled);
		Engine.Run(0.2f);
		Assert.True(first.enabled);
	}

	[Fact]
	public void LaterCharactersComeTwoSecondsAfterNewPlayerWithAnItemForTheirBody()
	{
		var level = Level.Load(1);
		var first = MainLevel.Character();
		// All twelve calls are made in one frame, and none has spawned a character by 1.9 seconds.
		for (int i = 0; i < 12; i++)
			level.spawner.GetComponent<spawner>().newPlayer();
		Engine.Run(1.9f);
		Assert.Same(first, MainLevel.Character());

		Engine.Run(0.2f);
		var itens = level.players[0].transform.GetChild(0).GetComponent<randomItem>().itens;
		var names = new[] { "normalPlayer", "tallPlayer", "smallPlayer" };
		// The expected item height above the character for each body, in the same order as names;
		// the first value is for sprites at an itens index below 14, the second for the rest.
		var offsets = new[] { new[] { 0.106f, -0.094f }, new[] { 0.24f, 0f }, new[] { 0.106f, -0.024f } };
		var spawned = UnityEngine.Object.FindObjectsOfType<basics>().Where(b => b != first).ToList();
		Assert.Equal(12, spawned.Count);
		foreach (var character in spawned)
		{
			int body = Array.IndexOf(names, character.name);
			Assert.Equal(character.name, character.GetComponent<SpriteRenderer>().sprite.name);
			Assert.True(character.firstDeath);
			Assert.Equal(level.spawner.transform.position, character.transform.position);
			var item = character.transform.GetChild(0);
			Assert.True(item.gameObject.activeSelf);
			int index = Array.IndexOf(itens, item.GetComponent<SpriteRenderer>().sprite);
			Assert.InRange(index, 0, itens.Length - 1);
			// Example: a smallPlayer carrying itens[3] must have its item 0.106 above its origin,
			// to four decimal places.
			Assert.Equal(offsets[body][index < 14 ? 0 : 1], item.position.y - character.transform.position.y, 4);
		}
	}
}
