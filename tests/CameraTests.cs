/*
 * Checks the main camera. It starts at a fixed point for each saved checkpoint and follows a
 * landed character to a set viewport point. When no character is alive, it eases back to the
 * checkpoint point. On the boss level only x follows, and cameraScript sets the camera's depth.
 * SettledOnPlayer lands the first character and lets the camera settle.
 */
using UnityEngine;
using Xunit;

public class CameraTests
{
	/// <summary>Runs until the camera has settled on a landed character and gives the character's viewport point.</summary>
	static Vector3 SettledOnPlayer(MainLevel level)
	{
		Engine.Run(1.1f);
		Engine.Collide(MainLevel.Character().gameObject, level.ground);
		Engine.Run(10);
		return level.camera.GetComponent<Camera>().WorldToViewportPoint(MainLevel.Character().transform.position);
	}

	[Fact]
	public void TheCameraSnapsToItsCheckpointThenKeepsTheLandedPlayerAtALowerLeftPoint()
	{
		var level = Level.Load(3);
		// The camera must not move during the first 0.5 s, before any character has landed.
		Assert.Equal(new Vector3(100.8f, -0.6f, -10), level.camera.transform.position);
		Engine.Run(0.5f);
		Assert.Equal(new Vector3(100.8f, -0.6f, -10), level.camera.transform.position);
		Level.Near(new Vector3(0.3f, 0.28f, 10), SettledOnPlayer(level));
	}

	[Theory]
	[InlineData(5, 195.95f, 1f)]
	[InlineData(6, -0.9f, 1f)]
	public void WithNoPlayerTheCameraEasesBackToTheCheckpointPoint(int checkpoint, float x, float y)
	{
		var level = Level.Load(checkpoint);
		Assert.Equal(new Vector3(x, y, -10), level.camera.transform.position);
		SettledOnPlayer(level);
		// After the spike there is no living character. At 0.5 s the camera is still away from the
		// checkpoint point, and after another 8 s it is back within 0.01 of it.
		Engine.Collide(MainLevel.Character().gameObject, level.spike);
		Engine.Run(0.5f);
		Assert.NotEqual(new Vector3(x, y, -10), level.camera.transform.position);
		Engine.Run(8);
		Level.Near(new Vector3(x, y, -10), level.camera.transform.position);
	}

	[Fact]
	public void OnABossLevelOnlyXFollowsAndTheHeightStaysAtPointEight()
	{
		var level = Level.Load(3, boss: true);
		Assert.Equal(0.3f, SettledOnPlayer(level).x, 2);
		Assert.Equal(0.8f, level.camera.transform.position.y, 4);
	}

	[Fact]
	public void CameraScriptSetsTheDistanceForNineUnitsAcrossTheScreen()
	{
		// This test builds its own scene without MainLevel. One frame lets cameraScript's start-up
		// set z, which must be -4.384 to three decimals.
		Engine.Reset();
		var camera = new GameObject("Main Camera") { tag = "MainCamera" };
		camera.AddComponent<Camera>();
		camera.AddComponent<cameraScript>();
		Engine.Frame();
		Assert.Equal(-4.384f, camera.transform.position.z, 3);
	}
}
