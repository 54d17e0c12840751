/*
 * Checks swapping items with a dead body. A character's item is the sprite on its first child's
 * SpriteRenderer. Pressing E and then touching a body that carries an item exchanges the two
 * sprites, and a body without one changes nothing. Next kills the living character on the spike,
 * waits for the next one, and returns the dead one.
 */
using UnityEngine;
using Xunit;

public class ItemSwapTests
{
	static Sprite Item(basics character)
	{
		return character.transform.GetChild(0).GetComponent<SpriteRenderer>().sprite;
	}

	/// <summary>Kills the living character on the spike and runs until the next one has come.</summary>
	static basics Next(MainLevel level)
	{
		var dead = MainLevel.Character();
		Engine.Collide(dead.gameObject, level.spike);
		Engine.Run(2.1f);
		return dead;
	}

	[Fact]
	public void EOnADeadBodySwapsTheItemsOnlyWhenTheBodyHasOne()
	{
		var level = Level.Load(3);
		Engine.Run(1.1f);
		// The first death at checkpoint 3 leaves a body with no item. Pressing E and then touching
		// it leaves the second character's item in place.
		var bare = Next(level);
		Assert.Null(Item(bare));
		var second = MainLevel.Character();
		var secondItem = Item(second);
		Input.Press(KeyCode.E);
		Engine.Frame();
		Engine.Collide(second.gameObject, bare.gameObject, stay: true);
		Assert.Same(secondItem, Item(second));

		var body = Next(level);
		var third = MainLevel.Character();
		// The third character is given its own sprite. Touching the body without E keeps it. After
		// E the third takes the body's sprite and the body takes "mine".
		var mine = third.transform.GetChild(0).GetComponent<SpriteRenderer>().sprite = new Sprite { name = "mine" };
		Engine.Collide(third.gameObject, body.gameObject, stay: true);
		Assert.Same(mine, Item(third));
		Input.Press(KeyCode.E);
		Engine.Frame();
		Engine.Collide(third.gameObject, body.gameObject, stay: true);
		// A second physics step in the same frame swaps nothing back.
		Engine.Collide(third.gameObject, body.gameObject, stay: true);
		Assert.Same(secondItem, Item(third));
		Assert.Same(mine, body.transform.GetChild(0).GetComponent<SpriteRenderer>().sprite);
	}
}
