/*
 * Each test builds a fresh menu scene over emptied prefs, runs frames with or without the back
 * key, calls GameManager's button methods directly and checks which objects show, the loop and tap
 * sounds, and what was asked of Application and PlayerPrefs. No frame runs in the constructor, so
 * GameManager's Start runs only at a test's first Engine.RunFrame.
 */
using UnityEngine;
using Xunit;

// Drives GameManager in the example's menu scene as Unity and its buttons do. The engine's state is
// shared, so all tests stand in this one class, whose tests xunit runs one at a time.
public class MenuTests
{
	readonly GameManager game;
	readonly AudioSource audio;

	public MenuTests ()
	{
		// This rewrites PlayerPrefs.txt empty, so every test opens as a first run with no saved
		// keys.
		PlayerPrefs.DeleteAll ();
		// Load goes through Engine.NewScene, which empties the scene and clears the quit, URL and
		// level requests left by the previous test.
		game = MenuScene.Load ();
		audio = game.GetComponent<AudioSource> ();
	}

	/// <summary>
	/// Shown lists names in the order of MenuScene's object table, not the order of activation, so
	/// the expected string must follow that order, Help last.
	/// </summary>
	static void Shows (string objects)
	{
		Assert.Equal (objects, MenuScene.Shown ());
	}

	[Fact]
	public void FirstOpeningSeedsSettingsAndShowsTheMenu ()
	{
		// Time.timeScale and AudioListener.volume survive NewScene, so they are zeroed first to
		// prove the first frame sets them back to 1.
		Time.timeScale = 0;
		AudioListener.volume = 0;
		Engine.RunFrame ();
		Assert.Equal (1, PlayerPrefs.GetInt ("Sound"));
		Assert.Equal (1, PlayerPrefs.GetInt ("Music"));
		Assert.Equal (1, Time.timeScale);
		Assert.Equal (1, AudioListener.volume);
		Shows ("MenuPanel SoundOn MusicOn");
		Assert.True (audio.isPlaying);
	}

	[Fact]
	public void OpeningShowsSavedSettingsAndLevelSelectAfterALevel ()
	{
		PlayerPrefs.SetInt ("Sound", 0);
		PlayerPrefs.SetInt ("Music", 0);
		PlayerPrefs.SetInt ("BackFromLevel", 1);
		// The loop is started beforehand so that the isPlaying check below shows that opening with
		// Sound at 0 stops it.
		audio.Play ();
		Engine.RunFrame ();
		Shows ("LevelPanel SoundOff MusicOff");
		Assert.False (audio.isPlaying);
		Engine.RunFrame (KeyCode.Escape);
		Shows ("MenuPanel SoundOff MusicOff");
	}

	[Fact]
	public void BackKeyStepsBackOneScreen ()
	{
		Engine.RunFrame ();
		Engine.RunFrame (KeyCode.Escape);
		Shows ("QuitPanel SoundOn MusicOn");
		Engine.RunFrame (KeyCode.Escape);
		Shows ("MenuPanel SoundOn MusicOn");
		game.OnPlay ();
		// The flag is set after OnPlay; the back key on the level screen is expected to clear it
		// as well as return to the menu.
		PlayerPrefs.SetInt ("BackFromLevel", 1);
		Engine.RunFrame (KeyCode.Escape);
		Shows ("MenuPanel SoundOn MusicOn");
		Assert.Equal (0, PlayerPrefs.GetInt ("BackFromLevel"));
		game.OnHelp ();
		Engine.RunFrame (KeyCode.Escape);
		Shows ("MenuPanel SoundOn MusicOn");
	}

	[Fact]
	public void PlayOpensLevelSelectAndBackReturns ()
	{
		Engine.RunFrame ();
		game.OnPlay ();
		Shows ("LevelPanel SoundOn MusicOn");
		Assert.Same (game.TapSound, audio.lastOneShot);
		PlayerPrefs.SetInt ("BackFromLevel", 1);
		game.OnBack ();
		Shows ("MenuPanel SoundOn MusicOn");
		Assert.Equal (0, PlayerPrefs.GetInt ("BackFromLevel"));
	}

	[Fact]
	public void QuitDialogAsksBeforeQuitting ()
	{
		Engine.RunFrame ();
		game.OnQuit ();
		Shows ("QuitPanel SoundOn MusicOn");
		game.No ();
		Shows ("MenuPanel SoundOn MusicOn");
		Assert.False (Application.quitRequested);
		game.OnQuit ();
		game.Yes ();
		Assert.True (Application.quitRequested);
	}

	[Fact]
	public void HelpOpensAndCloses ()
	{
		Engine.RunFrame ();
		game.OnHelp ();
		Shows ("MenuPanel SoundOn MusicOn Help");
		game.HelpExit ();
		Shows ("MenuPanel SoundOn MusicOn");
	}

	[Fact]
	public void MoreGamesAndRateUsOpenStorePages ()
	{
		Engine.RunFrame ();
		game.MoreGames ();
		Assert.Contains ("/store/apps/developer?id=", Application.openedURL);
		game.RateUs ();
		Assert.Contains ("/store/apps/details?id=", Application.openedURL);
	}

	[Fact]
	public void SoundToggleStopsAndPlaysTheLoop ()
	{
		Engine.RunFrame ();
		game.SoundOn ();
		Shows ("MenuPanel SoundOff MusicOn");
		Assert.False (audio.isPlaying);
		Assert.Equal (0, PlayerPrefs.GetInt ("Sound"));
		game.SoundOff ();
		Shows ("MenuPanel SoundOn MusicOn");
		Assert.True (audio.isPlaying);
		Assert.Equal (1, PlayerPrefs.GetInt ("Sound"));
	}

	[Fact]
	public void MusicToggleMutesTapsFromTheNextFrame ()
	{
		Engine.RunFrame ();
		game.MusicOn ();
		Shows ("MenuPanel SoundOn MusicOff");
		Assert.Equal (0, PlayerPrefs.GetInt ("Music"));
		// The frame must run before OnPlay; the test expects the Music setting to take effect for
		// taps only from the next frame.
		Engine.RunFrame ();
		game.OnPlay ();
		Assert.Null (audio.lastOneShot);
		game.MusicOff ();
		Shows ("LevelPanel SoundOn MusicOn");
		Assert.Equal (1, PlayerPrefs.GetInt ("Music"));
		Engine.RunFrame ();
		game.OnBack ();
		Assert.Same (game.TapSound, audio.lastOneShot);
		// The pref is changed directly, not through a button, so the next frame alone must show
		// MusicOff.
		PlayerPrefs.SetInt ("Music", 0);
		Engine.RunFrame ();
		Shows ("MenuPanel SoundOn MusicOff");
	}

	[Theory]
	[InlineData (1, 10, "TapSound")]
	[InlineData (2, 12, "TapSound")]
	[InlineData (3, 13, "TapSound2")]
	[InlineData (4, 14, "TapSound2")]
	[InlineData (5, 15, "TapSound2")]
	public void LevelButtonsLoadTheLevelWithItsSettings (int level, int rivals, string tap)
	{
		Engine.RunFrame ();
		// For level 3 this calls Level3, which is expected to load scene Level1 with 13 rivals and
		// tap with TapSound2.
		typeof (GameManager).GetMethod ("Level" + level).Invoke (game, null);
		Assert.Equal ("Level1", Application.loadedLevel);
		Assert.Equal (tap, audio.lastOneShot.name);
		Assert.Equal (rivals, PlayerPrefs.GetInt ("TotalRivals"));
		Assert.Equal (0.1f, PlayerPrefs.GetFloat ("HealthBarDamage"));
		Assert.Equal (10, PlayerPrefs.GetInt ("HealthDamage"));
		Assert.Equal (100, PlayerPrefs.GetInt ("TotalHealth"));
		Assert.Equal (level, PlayerPrefs.GetInt ("Ali"));
	}
}
