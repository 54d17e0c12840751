/*
 * Checks what a death does. A spike or a "willDie" trigger turns the living character into a grey,
 * heavier "deadBody" turned on its side, spawns a death animation and plays a sound. It also
 * raises the casualty label and, on a first death at checkpoint 1, plays the sign's tutorial line.
 * A new character follows about two seconds later.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class DeathTests
{
	[Fact]
	public void ASpikeTurnsTheCharacterIntoAGreyBodyAndTheNextOneComes()
	{
		var level = Level.Load(1);
		Engine.Run(7.1f);
		var character = MainLevel.Character();
		var body = character.gameObject;
		Vector3 at = body.transform.position;
		// The animation spawns 0.1 right of and 0.6 above the body. The body gets a 0.5 grey tint
		// and a mass of 7, and its right vector points down, a turn of 90° clockwise.
		Engine.Collide(body, level.spike);
		var animation = GameObject.Find("deathAnimation(Clone)");
		Assert.Equal(at + new Vector3(0.1f, 0.6f, 0), animation.transform.position);
		Assert.Equal(new Color(0.5f, 0.5f, 0.5f), body.GetComponent<SpriteRenderer>().color);
		Assert.Equal(7, body.GetComponent<Rigidbody2D>().mass);
		Assert.Equal("deadBody", body.tag);
		Level.Near(new Vector3(0, -1, 0), body.transform.rotation * new Vector3(1, 0, 0), 1e-5f);
		Assert.True(character.som[1].isPlaying);
		Assert.Equal("CASUALTIES: 1", level.killCount.GetComponent<Text>().text);
		Assert.True(level.sign.GetComponent<tutoScript>().audio2.isPlaying);

		// By the next frame the body has lost its basics controller and there is no living
		// character. One comes within 2 s, and the animation is gone by 3 s.
		Engine.Frame();
		Assert.Null(body.GetComponent<basics>());
		Assert.Null(MainLevel.Character());
		Engine.Run(2);
		Assert.NotNull(MainLevel.Character());
		Engine.Run(1);
		Assert.True(animation == null);
	}

	[Fact]
	public void AWillDieTriggerKillsOnEnterOrStayButADeadCharacterDoesNotDieAgain()
	{
		var level = Level.Load(2);
		Engine.Run(3.1f);
		var floor = MainLevel.Solid("red floor", "willDie", 0, 0);
		// A stay contact, then an enter contact on the same floor, then a spike all hit one
		// character. Only one death is counted and only one animation exists.
		Engine.Trigger(MainLevel.Character().gameObject, floor, stay: true);
		Engine.Trigger(MainLevel.Character().gameObject, floor);
		Engine.Collide(MainLevel.Character().gameObject, level.spike);
		Assert.Equal("CASUALTIES: 1", level.killCount.GetComponent<Text>().text);
		Assert.Single(Object.FindObjectsOfType<Transform>(), t => t.name == "deathAnimation(Clone)");
		// The tutorial line is for the first death at checkpoint 1 only.
		Assert.False(level.sign.GetComponent<tutoScript>().audio2.isPlaying);

		// After 2.1 s the next character is alive, and entering the floor kills it, so the count
		// reaches 2.
		Engine.Run(2.1f);
		Engine.Trigger(MainLevel.Character().gameObject, floor);
		Assert.Equal("CASUALTIES: 2", level.killCount.GetComponent<Text>().text);
	}
}
