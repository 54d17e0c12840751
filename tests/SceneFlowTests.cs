/*
 * Checks the pause screen, the main-menu buttons and the music that lasts across loads. Each
 * button loads its scene after one frame, and both quit buttons set Engine.hasQuit. Starting or
 * continuing a game rewrites the "spawner" and "poison" saves as the rows show.
 */
using UnityEngine;
using Xunit;

public class SceneFlowTests
{
	[Fact]
	public void POrCancelPausesTheLevelAndItsMenuButtonsLeave()
	{
		Level.Load(3);
		var screen = new GameObject("telaPause");
		screen.SetActive(false);
		var pause = new GameObject("pause").AddComponent<scriptPause>();
		pause.telaPause = screen;
		Engine.Frame();
		// P pauses only at a time scale of 1. It sets the scale to 0 and shows the screen, and
		// Cancel restores 1 and hides it.
		Input.Press(KeyCode.P);
		Engine.Frame();
		Assert.Equal(0, Time.timeScale);
		Assert.True(screen.activeSelf);

		Input.Press("Cancel");
		Engine.Frame();
		Assert.Equal(1, Time.timeScale);
		Assert.False(screen.activeSelf);

		// Another time scale (a slow motion) ignores the key.
		Time.timeScale = 0.5f;
		Input.Press(KeyCode.P);
		Engine.Frame();
		Assert.Equal(0.5f, Time.timeScale);
		Assert.False(screen.activeSelf);

		Time.timeScale = 0;
		// Leaving for the menu from a pause must also restore a time scale of 1.
		pause.MainMenu();
		Engine.Frame();
		Assert.Equal(1, Time.timeScale);
		Assert.Equal("menu", Application.loadedLevelName);
		pause.Quit();
		Assert.True(Engine.hasQuit);
	}

	[Fact]
	public void MenuButtonsLoadTheirScenesAndANewGameStartsAFreshSave()
	{
		Level.Load(4);
		PlayerPrefs.SetInt("poison", 3);
		var menu = new GameObject("menu").AddComponent<mainMenu>();
		// A new game loads "intro" and resets the save to step 1 with no poison, even from step 4
		// with a stock of 3.
		menu.StartGame();
		Engine.Frame();
		Assert.Equal("intro", Application.loadedLevelName);
		Assert.Equal(1, PlayerPrefs.GetInt("spawner"));
		Assert.Equal(0, PlayerPrefs.GetInt("poison"));
		foreach (var (button, scene) in new (System.Action, string)[] { (menu.GameSettings, "settings"), (menu.BackMenu, "menu"), (menu.SkipIntro, "introControls") })
		{
			button();
			Engine.Frame();
			Assert.Equal(scene, Application.loadedLevelName);
		}
		menu.ExitGame();
		Assert.True(Engine.hasQuit);
	}

	/// <summary>
	/// Each row gives the saved step (-1 means none), the scene expected, and the step and poison
	/// after. With no save, the intro loads with step 1 and poison 0. A save of 6 becomes 5 in
	/// "main" and keeps a stock of 3, and a save of 3 is left as it is.
	/// </summary>
	[Theory]
	[InlineData(-1, "intro", 1, 0)]
	[InlineData(6, "main", 5, 3)]
	[InlineData(3, "main", 3, 3)]
	public void ContinueGameGoesOnFromTheSaveOrStartsTheIntro(int saved, string scene, int checkpoint, int poison)
	{
		Engine.Reset();
		PlayerPrefs.DeleteAll();
		if (saved > 0)
		{
			PlayerPrefs.SetInt("spawner", saved);
			PlayerPrefs.SetInt("poison", 3);
		}
		new GameObject("menu").AddComponent<mainMenu>().ContinueGame();
		Engine.Frame();
		Assert.Equal(scene, Application.loadedLevelName);
		Assert.Equal(checkpoint, PlayerPrefs.GetInt("spawner"));
		Assert.Equal(poison, PlayerPrefs.GetInt("poison"));
	}

	[Fact]
	public void TheMusicOutlivesALevelLoadAndTheRestGoes()
	{
		Engine.Reset();
		var music = new GameObject("music");
		MainLevel.Sound(music, "music", 120).Play();
		music.AddComponent<dontDestroy>();
		var other = new GameObject("esteiras");
		// A scene load destroys "esteiras", but "music", which carries dontDestroy, survives and
		// keeps playing.
		Application.LoadLevel("introControls");
		Engine.Frame();
		Assert.True(other == null);
		Assert.True(music != null);
		Assert.True(music.GetComponent<AudioSource>().isPlaying);
	}
}
