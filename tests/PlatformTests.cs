/*
 * Checks the platforms that rise when touched. ativaPlataforma raises its platform, moves the
 * spawner and disappears even for a dead body. PLATAFORMA1 rises only for the player and starts
 * the robot's poison line once. Platform places a platform at y -8 with a tutoScript tied to the
 * level's robot.
 */
using UnityEngine;
using Xunit;

public class PlatformTests
{
	static GameObject Platform(MainLevel level, string name, float x)
	{
		var platform = MainLevel.Solid(name, "Untagged", x, -8);
		platform.AddComponent<tutoScript>().soundSystem = level.robot;
		return platform;
	}

	[Fact]
	public void ATriggerRaisesItsPlatformAndMovesTheSpawnerForThreeSeconds()
	{
		var level = Level.Load(4);
		var platform = new GameObject("plataforma");
		platform.transform.position = new Vector3(128.86f, 2);
		var trigger = MainLevel.Solid("ativaPlataforma", "Untagged", 128, 3);
		trigger.AddComponent<Animator>();
		MainLevel.Sound(trigger, "bip", 0.3f);
		var lift = trigger.AddComponent<ativaPlataforma>();
		lift.plataforma = platform;
		lift.spawner = level.spawner;
		Engine.Frame();
		// Even a "deadBody" touch sets the trigger's flag and plays its sound. On the next frame
		// the spawner is past (135.44, 6.66). The trigger is gone by 3 s, and the platform has
		// risen to between 4 and 10 with x unchanged. It does not move over the next second.
		Engine.Trigger(trigger, MainLevel.Solid("normalPlayer", "deadBody", 128, 3));
		Assert.True(trigger.GetComponent<Animator>().GetBool("levantaPlataforma"));
		Assert.True(trigger.GetComponent<AudioSource>().isPlaying);
		Engine.Frame();
		Assert.True(level.spawner.transform.position.x > 135.44f && level.spawner.transform.position.y > 6.66f);
		Engine.Run(3);
		Assert.True(trigger == null);
		float height = platform.transform.position.y;
		Assert.InRange(height, 4, 10);
		Assert.Equal(128.86f, platform.transform.position.x, 3);
		Engine.Run(1);
		Assert.Equal(height, platform.transform.position.y);
	}

	[Fact]
	public void PlatformOneRisesForThePlayerAndStartsThePoisonLineOnce()
	{
		var level = Level.Landed(2);
		var first = Platform(level, "PLATAFORMA1", 64.28f);
		var third = Platform(level, "PLATAFORMA3", 182.026f);
		Engine.Frame();
		// A dead body does not raise PLATAFORMA1.
		Engine.Trigger(first, MainLevel.Solid("normalPlayer", "deadBody", 64, -7));
		Engine.Frame();
		Assert.Equal(new Vector3(64.28f, -8), first.transform.position);

		var player = MainLevel.Character().gameObject;
		// A second touch at 1 s must not restart the line. The line plays at 2.1 s and has stopped
		// by 6.1 s. By then PLATAFORMA1 has risen 5.75 to -2.25 and PLATAFORMA3 is near -0.12.
		Engine.Trigger(first, player);
		Engine.Trigger(third, player);
		Engine.Run(1);
		Engine.Trigger(first, player);
		var line = level.robot.GetComponent<robotSoundSystem>().speechsUnicos[2];
		Engine.Run(1.1f);
		Assert.True(line.isPlaying);
		Engine.Run(4);
		Assert.False(line.isPlaying);
		Level.Near(new Vector3(64.28f, -2.25f), first.transform.position);
		Level.Near(new Vector3(182.026f, -0.12f), third.transform.position);
	}
}
