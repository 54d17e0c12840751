using UnityEngine;
using Xunit;

// The stand-in engine holds one scene, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public static class Level
{
	/// <summary>A fresh start of the main level at a saved checkpoint (0: no save), after its first frame.</summary>
	public static MainLevel Load(int checkpoint)
	{
		Engine.Reset();
		PlayerPrefs.DeleteAll();
		if (checkpoint > 0)
			PlayerPrefs.SetInt("spawner", checkpoint);
		var level = new MainLevel();
		Engine.Frame();
		return level;
	}
}
