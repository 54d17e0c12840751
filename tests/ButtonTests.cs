/*
 * Checks the main level's checkpoint pads. Touching a pad at its step saves a higher "spawner"
 * step, sets the pad's "button" Animator flag, plays its sound, lowers a tube and moves the
 * spawner. A pad touched at the wrong step does none of this. Each test resets the one shared
 * scene and PlayerPrefs through Level.Landed or Level.Load, then drives contacts with
 * Engine.Trigger and time with Engine.Run. Button builds the later pads that MainLevel does not
 * provide.
 */
using UnityEngine;
using Xunit;

public class ButtonTests
{
	/// <summary>
	/// Gives the pad an Animator, a "bip" sound and a button script whose tube fields all point at
	/// the given object. The tube gets a SpriteRenderer so a green marker can be shown on it. One
	/// frame runs so the script's start-up code has run before any trigger.
	/// </summary>
	static button Button(string name, GameObject tube)
	{
		var pad = MainLevel.Solid(name, "Untagged", 0, 0);
		pad.AddComponent<Animator>();
		MainLevel.Sound(pad, "bip", 0.3f);
		var script = pad.AddComponent<button>();
		script.tube4obj = script.tube5obj = tube;
		script.spawn3 = tube;
		script.spawn3green = new Sprite { name = "spawn3green" };
		tube.AddComponent<SpriteRenderer>();
		Engine.Frame();
		return script;
	}

	[Fact]
	public void Button1SavesCheckpointTwoAndLowersTheTube()
	{
		var level = Level.Landed(1);
		Engine.Trigger(level.button1, MainLevel.Character().gameObject);
		Assert.Equal(2, PlayerPrefs.GetInt("spawner"));
		Assert.True(level.robot.GetComponent<robotSoundSystem>().speechsUnicos[1].isPlaying);
		Assert.True(level.button1.GetComponent<Animator>().GetBool("button"));
		Assert.True(level.button1.GetComponent<AudioSource>().isPlaying);
		// Both checks sit at fixed times after the touch. At 1.15 s the tube is still at y 9. At
		// 2.45 s the spawner is at the checkpoint-two point and the tube is near y 2.25, which is
		// 6.75 below its start.
		Engine.Run(1.15f);
		Assert.Equal(new Vector3(40.77f, 9f), level.spawn2.transform.position);
		Engine.Run(1.3f);
		Assert.Equal(new Vector3(40.8f, 6.75f), level.spawner.transform.position);
		Level.Near(new Vector3(40.77f, 2.25f), level.spawn2.transform.position, 0.2f);
		Assert.True(level.button1 != null);
		// The pad must still exist at 2.45 s and be destroyed by 2.55 s.
		Engine.Run(0.1f);
		Assert.True(level.button1 == null);
	}

	[Fact]
	public void AButtonTouchedBeforeItsStepDoesNothing()
	{
		var level = Level.Landed(3);
		var player = MainLevel.Character().gameObject;
		Engine.Trigger(level.button1, player);
		// At step 3 the first pad and a fourth pad are both ignored. The save stays 3, neither
		// Animator flag is set and the checkpoint-two tube keeps its height.
		var late = Button("button4", new GameObject("spawn5"));
		Engine.Trigger(late.gameObject, player);
		Engine.Run(3);
		Assert.Equal(3, PlayerPrefs.GetInt("spawner"));
		Assert.False(level.button1.GetComponent<Animator>().GetBool("button"));
		Assert.False(late.GetComponent<Animator>().GetBool("button"));
		Assert.Equal(new Vector3(40.77f, 9f), level.spawn2.transform.position);
	}

	/// <summary>
	/// Each row gives the pad name, the saved step, the save expected after the touch, the tube
	/// name, the tube's lowered point and the spawner point. The last row shows that button4 leaves
	/// a save of 5 at 5.
	/// </summary>
	[Theory]
	[InlineData("button3", 3, 4, "spawn4", 135.41f, 4.12f, 135.44f, 6.66f)]
	[InlineData("button4", 4, 5, "spawn5", 190.68f, 4.17f, 190.65f, 6.66f)]
	[InlineData("button4", 5, 5, "spawn5", 190.68f, 4.17f, 190.65f, 6.66f)]
	public void LaterButtonsLowerTheirTubeAndMoveTheSpawner(string name, int step, int saved, string tube, float x, float y, float spawnerX, float spawnerY)
	{
		var level = Level.Landed(step);
		var lowered = new GameObject(tube);
		var pad = Button(name, lowered);
		// The tube starts 7 units above its end point. After 2.45 s it must have come down to (x,
		// y), within 0.2.
		lowered.transform.position = new Vector3(x, y + 7);
		Engine.Trigger(pad.gameObject, MainLevel.Character().gameObject);
		Assert.Equal(saved, PlayerPrefs.GetInt("spawner"));
		Engine.Run(2.45f);
		Level.Near(new Vector3(x, y), lowered.transform.position, 0.2f);
		Assert.Equal(new Vector3(spawnerX, spawnerY), level.spawner.transform.position);
	}

	/// <summary>
	/// At step 2 button2 saves 3, but at step 4 the save stays 4. The marker sprite is still empty
	/// at 1.1 s and is the green sprite by 1.3 s.
	/// </summary>
	[Theory]
	[InlineData(2, 3)]
	[InlineData(4, 4)]
	public void Button2ShowsTheGreenMarkerAfterASecondAndAHalfAndKeepsAHigherSave(int step, int saved)
	{
		Level.Landed(step);
		var pad = Button("button2", new GameObject("spawn3"));
		Engine.Trigger(pad.gameObject, MainLevel.Character().gameObject);
		Assert.Equal(saved, PlayerPrefs.GetInt("spawner"));
		Engine.Run(1.1f);
		Assert.Null(pad.spawn3.GetComponent<SpriteRenderer>().sprite);
		Engine.Run(0.2f);
		Assert.Same(pad.spawn3green, pad.spawn3.GetComponent<SpriteRenderer>().sprite);
	}

	[Fact]
	public void ALoadAtCheckpointTwoReplaysButton1()
	{
		// A load at checkpoint 2 replays button1's press on the first frame. The flag is already
		// set, the tube is below y 3 by 2.9 s, and the pad is gone by 3 s.
		var level = Level.Load(2);
		Assert.True(level.button1.GetComponent<Animator>().GetBool("button"));
		Engine.Run(2.9f);
		Assert.True(level.spawn2.transform.position.y < 3);
		Engine.Run(0.1f);
		Assert.True(level.button1 == null);
	}
}
