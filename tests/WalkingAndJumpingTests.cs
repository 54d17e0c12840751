/*
 * Tests movement input on a character loaded at checkpoint 3. The horizontal axis moves the
 * character at its speed and flips its scale. Jump gives an upward impulse only after ground
 * contact. ReadyCharacter first waits out the one-second pause, during which the character
 * component is disabled.
 */
using UnityEngine;
using Xunit;

public class WalkingAndJumpingTests
{
	/// <summary>A character at checkpoint 3, its one-second pause over.</summary>
	static basics ReadyCharacter()
	{
		Level.Load(3);
		Engine.Run(1.1f);
		return MainLevel.Character();
	}

	[Fact]
	public void TheHorizontalAxisWalksAndTurnsTheCharacter()
	{
		var character = ReadyCharacter();
		float x = character.transform.position.x;
		Input.SetAxis("Horizontal", -1);
		Engine.Run(0.5f);
		// Half a second at axis -1 moves the character left by half its speed, to three decimal
		// places.
		Assert.Equal(x - character.speed * 0.5f, character.transform.position.x, 3);
		Assert.Equal(-1, character.transform.localScale.x);
		Assert.True(character.anim.GetBool("walking"));

		Input.SetAxis("Horizontal", 0.5f);
		Engine.Frame();
		// A partial positive axis value is enough to face right again.
		Assert.Equal(1, character.transform.localScale.x);
		Input.SetAxis("Horizontal", 0);
		Engine.Frame();
		Assert.False(character.anim.GetBool("walking"));
	}

	[Fact]
	public void JumpWorksOnlyFromTheGroundAndTheFirstLandingTagsThePlayer()
	{
		var character = ReadyCharacter();
		var body = character.GetComponent<Rigidbody2D>();
		Input.Press("Jump");
		Engine.Frame();
		// Before any ground contact, pressing Jump leaves vertical velocity at zero and the tag at
		// Untagged.
		Assert.Equal(0, body.velocity.y);
		Assert.Equal("Untagged", character.tag);

		Engine.Collide(character.gameObject, GameObject.Find("ground"));
		Engine.Frame();
		Assert.Equal("player", character.tag);
		Input.Press("Jump");
		Engine.Frame();
		// Vertical velocity equals jump divided by mass, which is what an impulse of jump gives a
		// body at rest.
		Assert.Equal(character.jump / body.mass, body.velocity.y);
		Assert.True(character.anim.GetBool("jump"));
		Assert.True(character.som[0].isPlaying);
		Assert.False(character.grounded);

		// A jump pad touched while still rising sets grounded, but the rise blocks a second impulse.
		var platform = new GameObject("jump pad") { tag = "plataformJump" };
		platform.AddComponent<Collider2D>();
		Engine.Trigger(character.gameObject, platform);
		Assert.True(character.grounded);
		Input.Press("Jump");
		Engine.Frame();
		// The velocity is unchanged and the jump flag is false, so the press gave no second
		// impulse.
		Assert.Equal(character.jump / body.mass, body.velocity.y);
		Assert.False(character.anim.GetBool("jump"));
	}
}
