/*
 * Checks the main menu scene (build index 0) and the level selection scene (index 1) by loading
 * them with Play.Load, clicking objects by name, and then reading the loaded level, the
 * PlayerPrefs values, the captured log text and which objects can be found. Each test starts with
 * Play.Load, which clears the static engine state, so the tests do not depend on the order they
 * run in.
 */
using UnityEngine;
using Xunit;

/// <summary>The main menu, the level selection and the other play handlers.</summary>
public class MenuTests {

	[Fact]
	public void PlayLoadsTheLevelSelectionAndMarksTheReturn () {
		Play.Load(0);
		// Clearing the flag first proves that the click is what sets it.
		mainmenu.isBackToMainMenu = false;
		Scenes.Click("play");
		Assert.Equal(1, Application.loadedLevel);
		Assert.True(mainmenu.isBackToMainMenu);
	}

	[Fact]
	public void LinksOpenThroughOpenUrlAndThePressedTintResets () {
		Play.Load(0);
		var log = Play.Log(() => {
			Scenes.Click("moreapps");
			Scenes.Click("feedback");
		});
		Assert.Contains("Application.OpenURL market://search?q=pub:DefaultCompany", log);
		Assert.Contains("Application.OpenURL mailto:?subject=Excavator%20feedback", log);
		var tint = GameObject.Find("feedback").GetComponent<SpriteRenderer>();
		Assert.Equal(Color.gray, tint.color);
		// The pressed button stays gray until 0.2 seconds of engine time have passed.
		Engine.Run(0.2f);
		Assert.Equal(Color.white, tint.color);
	}

	[Fact]
	public void ExitDialogHidesTheMenuNoRestoresItYesQuits () {
		var log = Play.Log(() => Play.Load(0));
		Assert.Contains("MoPubAds.initBanner", log);
		Assert.Contains("MoPubAds.showBanner", log);
		log = Play.Log(() => Scenes.Click("exit"));
		Assert.Contains("MoPubAds.showAd " + MoPubAds._interstitialOnGpExitId, log);
		Assert.True(Play.Shown("dialogexit"));
		// Play.Shown uses GameObject.Find, which does not return inactive objects, so hidden
		// buttons count as not shown.
		foreach (var name in new[] { "play", "moreapps", "feedback", "exit" })
			Assert.False(Play.Shown(name));
		Scenes.Click("no");
		Assert.False(Play.Shown("dialogexit"));
		foreach (var name in new[] { "play", "moreapps", "feedback", "exit" })
			Assert.True(Play.Shown(name));
		// Escape, read on the next frame, opens the same dialog as the exit button.
		Input.nextKey = KeyCode.Escape;
		Engine.Frame();
		Assert.True(Play.Shown("dialogexit"));
		Assert.False(Play.Shown("play"));
		Assert.Contains("Application.Quit", Play.Log(() => Scenes.Click("yes")));
	}

	[Fact]
	public void FirstRunUnlocksLevelOneWhoseClickStoresItAndLoadsGamePlay () {
		Play.Load(1);
		// With no saved prefs, loading the level selection stores LevelOpen as 1.
		Assert.Equal(1, PlayerPrefs.GetInt("LevelOpen"));
		Assert.True(Play.Shown("level2/lock"));
		Scenes.Click("level1");
		Assert.Equal(2, Application.loadedLevel);
		Assert.Equal(1, PlayerPrefs.GetInt("level"));
	}

	[Fact]
	public void UnlockedLevelsLoseTheirLocksAndALockedClickIsIgnored () {
		Play.Load(1, "LevelOpen", 3);
		Assert.False(Play.Shown("level2/lock"));
		Assert.False(Play.Shown("level3/lock"));
		Assert.True(Play.Shown("level4/lock"));
		Scenes.Click("level4");
		// A locked level keeps scene 1 loaded and leaves "level" at its default of 0.
		Assert.Equal(1, Application.loadedLevel);
		Assert.Equal(0, PlayerPrefs.GetInt("level"));
		Scenes.Click("level2");
		Engine.Frame();
		Assert.True(Play.Shown("level 2"));
		Assert.False(Play.Shown("level 3"));
	}

	[Fact]
	public void OtherPlayHandlersLoadTheLevelSelection () {
		Play.Load(0);
		new GameObject("buttons").AddComponent<MainButtons>().Btn_Play();
		Engine.Frame();
		Assert.Equal(1, Application.loadedLevel);
		// The reload resets the loaded level, so the next assertion checks only the second
		// handler.
		Play.Load(0);
		new GameObject("controller").AddComponent<MainMenuCONTROLLER>().OnPlayButton();
		Engine.Frame();
		Assert.Equal(1, Application.loadedLevel);
	}
}
