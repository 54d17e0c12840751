/*
 * Checks the screen fader and each scene script that hands off to it. The fader fades its image to
 * clear at start. Once goBlack is set, it fades to white and loads its scene. Every other test
 * asserts the moment a script sets goBlack, or another event, through At. Scene resets the shared
 * scene and stores the new fader in a static field, so each test must call Scene first.
 */
using System;
using UnityEngine;
using Xunit;

public class FadeTests
{
	/// <summary>
	/// Shared by Scene and FadesAt. Scene replaces it each time.
	/// </summary>
	static screenFader fader;

	/// <summary>An empty scene with its ScreenFade, set to load "next", and one object.</summary>
	static GameObject Scene(string name)
	{
		Engine.Reset();
		fader = MainLevel.ScreenFade("next").GetComponent<screenFader>();
		return new GameObject(name);
	}

	/// <summary>Checks that a thing happens at the given scene time, within a frame or so.</summary>
	static void At(float seconds, Func<bool> happened)
	{
		// Stops 0.05 s before the target and asserts the event has not happened, then runs 0.1 s
		// more and asserts it has. The event is thus pinned to a window of 0.1 s around the
		// target.
		Engine.Run(seconds - Time.time - 0.05f);
		Assert.False(happened());
		Engine.Run(0.1f);
		Assert.True(happened());
	}

	static void FadesAt(float seconds)
	{
		At(seconds, () => fader.goBlack);
	}

	[Fact]
	public void TheImageFadesToClearAtStartThenToWhiteAndLoadsItsSceneOnce()
	{
		Scene("level");
		var image = fader.FadeImg;
		// The image is scaled to cover a 1920×1080 screen.
		Assert.Equal(new Vector3(1920, 1080, 0), image.rectTransform.localScale);
		// The opening fade ends near 1.98 s, when the image is disabled with alpha 0.
		At(1.98f, () => !image.enabled);
		Assert.Equal(0, image.color.a);

		// After goBlack is set, the image is enabled again within 1.9 s. The scene "next" loads
		// only between 1.9 and 2.1 s. By then the fader has cleared goBlack and its object has
		// been destroyed by the load.
		fader.goBlack = true;
		Engine.Run(1.9f);
		Assert.True(image.enabled);
		Assert.Equal("", Application.loadedLevelName);
		Engine.Run(0.2f);
		Assert.Equal("next", Application.loadedLevelName);
		Assert.False(fader.goBlack);
		Assert.True(fader == null);
	}

	[Fact]
	public void TheSplashFadesAtTwoSeconds()
	{
		Scene("splash").AddComponent<scriptFadeCall>();
		FadesAt(2);
	}

	[Fact]
	public void TheIntroCameraMovesInSpeaksAtTwoSecondsAndFadesAtTwentySeven()
	{
		var camera = Scene("Main Camera");
		// The camera starts at z -13 and must end within 0.5 of (0, 2, -3) by the time of the fade
		// at 27 s.
		camera.transform.position = new Vector3(0, 0, -13);
		var intro = camera.AddComponent<cameraIntro>();
		intro.fader = fader.gameObject;
		intro.voz = MainLevel.Sound(camera, "voz", 5);
		At(2, () => intro.voz.isPlaying);
		FadesAt(27);
		Level.Near(new Vector3(0, 2, -3), camera.transform.position, 0.5f);
	}

	[Fact]
	public void TheBossIntroPlaysItsStepsThenFadesAtTenAndAHalf()
	{
		// Each of the four parts gets its own sound. The expected order is voz at 2 s, the
		// "pressButton" flag at 7 s, bip at 9.3 s, sirene at 9.5 s and the fade at 10.5 s.
		var script = Scene("introBoss").AddComponent<introBossScript>();
		var parts = new GameObject[4];
		for (int i = 0; i < 4; i++)
		{
			parts[i] = new GameObject("part" + i);
			MainLevel.Sound(parts[i], "part" + i, 1);
		}
		script.voz = parts[0];
		(script.animacao = parts[1]).AddComponent<Animator>();
		script.bip = parts[2];
		script.sirene = parts[3];
		At(2, () => parts[0].GetComponent<AudioSource>().isPlaying);
		At(7, () => parts[1].GetComponent<Animator>().GetBool("pressButton"));
		At(9.3f, () => parts[2].GetComponent<AudioSource>().isPlaying);
		At(9.5f, () => parts[3].GetComponent<AudioSource>().isPlaying);
		FadesAt(10.5f);
	}

	[Fact]
	public void TheVikingSoundsGlidesWithSmokeAndFades()
	{
		var viking = Scene("viking");
		var sound = MainLevel.Sound(viking, "viking", 1);
		var end = new GameObject("endPoint");
		end.transform.position = new Vector3(10, 0);
		var move = viking.AddComponent<moveViking>();
		move.smoke = Engine.Prefab("smoke");
		move.endPoint = end;
		Engine.Frame();
		Assert.True(sound.isPlaying);
		// The smoke appears near 2.2 s at (-0.8, 0.1), and the viking has reached the end point by
		// the fade at 4.2 s.
		At(2.2f, () => GameObject.Find("smoke(Clone)") != null);
		Assert.Equal(new Vector3(-0.8f, 0.1f), GameObject.Find("smoke(Clone)").transform.position);
		FadesAt(4.2f);
		Level.Near(end.transform.position, viking.transform.position);
	}

	[Fact]
	public void RetrySoundsAtOneSecondAndFadesAtTwoAndAHalfWithoutSirenOrMusic()
	{
		var screen = Scene("retry");
		var sound = MainLevel.Sound(screen, "retry", 1);
		screen.AddComponent<retry>();
		// The objects named "sirene" and "music" must be destroyed by the fade.
		var left = new[] { new GameObject("sirene"), new GameObject("music") };
		At(1, () => sound.isPlaying);
		FadesAt(2.5f);
		Assert.True(left[0] == null && left[1] == null);
	}

	[Fact]
	public void TheBossDoorFadesWhenThePlayerEnters()
	{
		var door = Scene("goBoss");
		door.AddComponent<Collider2D>();
		door.AddComponent<scriptGoBoss>();
		var left = new[] { new GameObject("sirene"), new GameObject("music") };
		Engine.Frame();
		// A normalPlayer tagged "deadBody" does not start the fade and leaves "sirene" in place.
		// The same name tagged "player" starts it and removes both objects.
		Engine.Trigger(door, MainLevel.Solid("normalPlayer", "deadBody", 0, 0));
		Engine.Frame();
		Assert.False(fader.goBlack);
		Assert.True(left[0] != null);
		Engine.Trigger(door, MainLevel.Solid("normalPlayer", "player", 0, 0));
		Engine.Frame();
		Assert.True(fader.goBlack);
		Assert.True(left[0] == null && left[1] == null);
	}

	[Fact]
	public void TheBossReachingItsTargetEndsInGameOver()
	{
		var target = Scene("target");
		target.transform.position = new Vector3(6, 0);
		var walk = new GameObject("boss").AddComponent<makeBossWalk>();
		walk.target = target.transform;
		// The target is 6 units away and the speed is 2, so the fade comes at 6 / 2 = 3 s with the
		// bossLevel flag set. "gameOver" then loads within 2.1 s.
		walk.speed = 2;
		FadesAt(3);
		Assert.True(fader.bossLevel);
		Engine.Run(2.1f);
		Assert.Equal("gameOver", Application.loadedLevelName);
	}
}
