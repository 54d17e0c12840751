/*
 * Tests when the robot's voice lines and the tutorial sign's audio start, and how the music volume
 * drops around them. RunUntilPlaying moves frames forward while checking a set of sources, so each
 * test reads the start time from Time.time. Engine.Run then moves past a line so the test can
 * check the volume afterwards. Final triggers are fired through Engine.Trigger to check the saved
 * checkpoint, the one-off line and the silence that follows.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class VoiceTests
{
	/// <summary>Runs frames until one of the sources plays, at most the given seconds; gives that source or null.</summary>
	static AudioSource RunUntilPlaying(AudioSource[] sources, float seconds)
	{
		// The loop checks the sources before each frame, so a source already playing on entry is
		// returned without running a frame.
		for (float end = Time.time + seconds; Time.time < end; Engine.Frame())
		{
			var playing = sources.FirstOrDefault(s => s.isPlaying);
			if (playing != null)
				return playing;
		}
		return null;
	}

	[Fact]
	public void AFreshSaveHearsTheOpeningLineAndTheSignAfterElevenQuietSeconds()
	{
		var level = Level.Load(0);
		var voice = level.robot.GetComponent<robotSoundSystem>();
		var music = level.music.GetComponent<AudioSource>();
		Assert.Same(voice.speechsUnicos[0], RunUntilPlaying(voice.speechsUnicos, 2));
		// The opening line starts about one second after loading.
		Assert.Equal(1, Time.time, 1);
		// Music stays at 0.025 while the line plays, and reads 0.11 after 4.1 more seconds.
		Assert.Equal(0.025f, music.volume);
		Engine.Run(4.1f);
		Assert.Equal(0.11f, music.volume);

		var sign = level.sign.GetComponent<tutoScript>();
		Assert.Same(sign.audio1, RunUntilPlaying(new[] { sign.audio1, sign.audio2 }, 6));
		// The sign's first clip starts near eleven seconds, ten seconds after the opening line.
		Assert.Equal(11, Time.time, 1);
		Assert.Equal(0.025f, music.volume);
		// The sign animation flag turns on between 4.9 and 5.1 seconds after the clip starts, at
		// the same time as the music returns to 0.1.
		Engine.Run(4.9f);
		Assert.False(level.sign.GetComponent<Animator>().GetBool("sign"));
		Engine.Run(0.2f);
		Assert.True(level.sign.GetComponent<Animator>().GetBool("sign"));
		Assert.Equal(0.1f, music.volume);
	}

	[Fact]
	public void FromCheckpointTwoARandomLinePlaysEveryTwentyFiveToThirtyNineSeconds()
	{
		var level = Level.Load(2);
		var voice = level.robot.GetComponent<robotSoundSystem>();
		var music = level.music.GetComponent<AudioSource>();
		Engine.Run(1.1f);
		Assert.False(voice.speechsUnicos[0].isPlaying);
		// from marks the start of the silence being measured: zero at first, then three seconds
		// after each line starts, so the measured gap leaves out the line itself.
		float from = 0;
		for (int line = 0; line < 2; line++)
		{
			Assert.NotNull(RunUntilPlaying(voice.speechs, 40));
			// Example: a line starting at 30 seconds sets from to 33, so the next line must start
			// between 58 and 72.1.
			Assert.InRange(Time.time - from, 25, 39.1f);
			Assert.Equal(0.025f, music.volume);
			from = Time.time + 3;
			Engine.Run(3.05f);
			Assert.Equal(0.1f, music.volume);
		}
	}

	[Theory]
	[InlineData("triggerSoundReturn", 3, 2)]
	[InlineData("triggerSoundDoNotGo", 4, 6)]
	public void AFinalTriggerPlaysItsLineOnceAndCancelsThePendingRandomLine(string name, int line, int saved)
	{
		var level = Level.Landed(2);
		var voice = level.robot.GetComponent<robotSoundSystem>();
		var player = MainLevel.Character().gameObject;
		var trigger = MainLevel.Solid(name, "Untagged", 0, 0);
		trigger.AddComponent<finalTriggers>();
		Engine.Trigger(trigger, player);
		// One touch saves the trigger's checkpoint: 2 for the return trigger, 6 for the other.
		Assert.Equal(saved, PlayerPrefs.GetInt("spawner"));
		Engine.Run(1);
		Engine.Trigger(trigger, player);
		Assert.Same(voice.speechsUnicos[line], RunUntilPlaying(voice.speechsUnicos, 1.1f));
		Engine.Run(4);
		Assert.False(voice.speechsUnicos[line].isPlaying);
		// After the line ends, no random line plays for 40 seconds, although from checkpoint 2 one
		// otherwise comes within 39.1.
		Assert.Null(RunUntilPlaying(voice.speechs, 40));
	}
}
