using UnityEngine;
using Xunit;

// The stand-in engine holds one scene, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public static class Level
{
	/// <summary>A fresh start of the main level at a saved checkpoint (0: no save) and poison stock, after its first frame; boss: with the boss level's flags.</summary>
	public static MainLevel Load(int checkpoint, bool boss = false, int poison = 0)
	{
		Engine.Reset();
		PlayerPrefs.DeleteAll();
		if (checkpoint > 0)
			PlayerPrefs.SetInt("spawner", checkpoint);
		if (poison > 0)
			PlayerPrefs.SetInt("poison", poison);
		var level = new MainLevel();
		level.spawner.GetComponent<spawner>().bossLevel = level.camera.GetComponent<SmoothCamera2D>().bossLevel = boss;
		Engine.Frame();
		return level;
	}

	/// <summary>The main level at a checkpoint, its first character past its pause and landed, so tagged "player".</summary>
	public static MainLevel Landed(int checkpoint)
	{
		var level = Load(checkpoint);
		Engine.Run(7.1f);
		Engine.Collide(MainLevel.Character().gameObject, level.ground);
		Engine.Frame();
		return level;
	}

	/// <summary>Unity compares vectors to within 1e-5; eases are checked to within a tolerance.</summary>
	public static void Near(Vector3 expected, Vector3 actual, float tolerance = 0.01f)
	{
		Assert.True((expected - actual).magnitude <= tolerance, "expected " + expected + ", got " + actual);
	}
}
