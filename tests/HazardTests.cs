/*
 * Checks the level's hazard scripts on bare objects: red floors that switch a deadly tag on a
 * cycle, traps, blocks that break under the player, sliding blocks, and movers that ping-pong and
 * turn. Hazard resets the scene and places a "player"-tagged body at the origin and the hazard at
 * (3, 1). It stores the player in a static field that later steps of the same test use.
 */
using UnityEngine;
using Xunit;

public class HazardTests
{
	/// <summary>
	/// Replaced by each Hazard call.
	/// </summary>
	static GameObject player;

	/// <summary>An empty scene with a player (tagged as after its first landing), and a hazard with the given script.</summary>
	static T Hazard<T>(string name) where T : MonoBehaviour, new()
	{
		Engine.Reset();
		player = MainLevel.Solid("normalPlayer", "player", 0, 0);
		var hazard = MainLevel.Solid(name, "Untagged", 3, 1);
		hazard.AddComponent<Animator>();
		hazard.AddComponent<SpriteRenderer>();
		return hazard.AddComponent<T>();
	}

	[Fact]
	public void ARedFloorKillsForTwoAndAHalfSecondsInEveryFive()
	{
		var floor = Hazard<redFloor>("redFloor");
		floor.number = 1;
		var sprite = floor.GetComponent<SpriteRenderer>();
		// Each tuple gives a time, the tag expected then and the sprite alpha. For number 1 the
		// floor is harmless with alpha 1 until about 1 s. It is "willDie" from 1 s to 3.5 s, then
		// "Untagged" with alpha 0 until 6 s, then "willDie" again. That makes 2.5 deadly seconds
		// in a 5 s cycle.
		foreach (var (until, tag, alpha) in new[] { (0.9f, "Untagged", 1f), (1.1f, "willDie", 1), (3.4f, "willDie", 1), (3.7f, "Untagged", 0), (5.9f, "Untagged", 0), (6.2f, "willDie", 1) })
		{
			Engine.Run(until - Time.time);
			Assert.Equal(tag, floor.tag);
			Assert.Equal(alpha, sprite.color.a);
		}
	}

	[Fact]
	public void ATrapTouchedByThePlayerIsReplacedByItsFinalForm()
	{
		var trap = Hazard<trap>("trap");
		// The final form must appear at the trap's position between 0.95 and 1.05 s, and the trap
		// must be gone by 1.55 s.
		trap.trapFinal = Engine.Prefab("trapFinal");
		Engine.Frame();
		Engine.Trigger(trap.gameObject, player);
		Assert.True(trap.GetComponent<Animator>().GetBool("trap"));
		Engine.Run(0.95f);
		Assert.Null(GameObject.Find("trapFinal(Clone)"));
		Engine.Run(0.1f);
		Assert.Equal(trap.transform.position, GameObject.Find("trapFinal(Clone)").transform.position);
		Engine.Run(0.5f);
		Assert.True(trap == null);
	}

	[Fact]
	public void ASpikeTrapStaysAndTrapSomeGoesUnderADeadBody()
	{
		var spikes = Hazard<trap>("trap");
		// A trap tagged "spike" sets its flag but stays. A "trapSome" trap survives a player's
		// contact and is destroyed one frame after a dead body's.
		spikes.tag = "spike";
		Engine.Frame();
		Engine.Trigger(spikes.gameObject, player);
		Assert.True(spikes.GetComponent<Animator>().GetBool("trap"));
		var some = MainLevel.Solid("trapSome", "Untagged", 5, 1).AddComponent<trap>();
		Engine.Collide(some.gameObject, player);
		Engine.Run(2);
		Assert.True(spikes != null && some != null);

		Engine.Collide(some.gameObject, MainLevel.Solid("normalPlayer", "deadBody", 5, 2));
		Engine.Frame();
		Assert.True(some == null);
	}

	[Fact]
	public void ADestroyBlockGoesTwoSecondsAfterThePlayerEnters()
	{
		var block = Hazard<destroyScript>("destroyBlock");
		Engine.Frame();
		// A dead body entering does not set the "destroy" flag, but the player does. The block
		// then goes between 1.95 and 2.05 s.
		Engine.Trigger(block.gameObject, MainLevel.Solid("body", "deadBody", 3, 2));
		Assert.False(block.GetComponent<Animator>().GetBool("destroy"));
		Engine.Trigger(block.gameObject, player);
		Assert.True(block.GetComponent<Animator>().GetBool("destroy"));
		Engine.Run(1.95f);
		Assert.True(block != null);
		Engine.Run(0.1f);
		Assert.True(block == null);
	}

	[Theory]
	[InlineData(false, 1)]
	[InlineData(true, -1)]
	public void AMovingBlockSlidesOneWayForTwoSecondsThenBack(bool reverse, float way)
	{
		// From x 3, after 2.2 s the block is about 3.3 to the right, or 3.3 to the left when
		// reversed. After another 2.2 s it is back within 0.1 of 3.
		var block = Hazard<movingBlock>("movingBlock");
		block.reverse = reverse;
		Engine.Run(2.2f);
		Assert.Equal(3 + way * 3.3f, block.transform.position.x, 1);
		Engine.Run(2.2f);
		Assert.InRange(block.transform.position.x, 2.9f, 3.1f);
	}

	[Fact]
	public void MoversPingPongAndTurn()
	{
		// From x 3 the mover reaches x -1 at 3 s and x 5 at 8 s, with y staying 1. The turner
		// spins about y at 7° per second of scene time.
		var mover = Hazard<TranslateObject>("mover");
		var turner = mover.gameObject.AddComponent<RotateObject>();
		Engine.Run(3);
		Assert.Equal(-1, mover.transform.position.x, 3);
		Assert.Equal(1, mover.transform.position.y);
		Engine.Run(5);
		Assert.Equal(5, mover.transform.position.x, 3);
		Level.Near(Quaternion.Euler(0, 7 * Time.time, 0) * new Vector3(1, 0, 0), turner.transform.rotation * new Vector3(1, 0, 0), 1e-3f);
	}
}
