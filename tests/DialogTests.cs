/*
 * Loads a level with Play.Load and checks the pause, failure, time-up and game-over dialogs by
 * which scene objects are shown, the time display's text, Time.timeScale, PlayerPrefs and
 * Application.loadedLevel. Engine.Run advances the given seconds and Engine.Frame one frame.
 * Setting Input.nextKey to Escape just before a frame stands for the back key. Play.Load takes the
 * scene index and optionally a key and value that the tests later read back from PlayerPrefs.
 */
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

/// <summary>The pause, failure, time-up and game-over dialogs and their buttons.</summary>
public class DialogTests {

	[Fact]
	public void HittingTheRockFailsThreeSecondsLaterAndTheBackKeyNoLongerPauses () {
		Play.Load(2);
		Engine.Run(5);
		Scenes.buttons["left"](true);
		Play.Press("GasPad");
		Engine.Run(2);
		Assert.True(Play.Shown("truck/smoke"));
		Assert.False(Play.Shown("failed"));
		Engine.Run(3);
		Assert.True(Play.Shown("failed"));
		Assert.True(Play.Shown("allBG"));
		Assert.False(Play.Shown("GasPad"));
		// With the failure dialog up, a back key on the next frame must not open the pause dialog.
		Input.nextKey = KeyCode.Escape;
		Engine.Frame();
		Assert.False(Play.Shown("paused"));
	}

	[Fact]
	public void TimeUpOpensOnceWhenTheCountdownPassesZero () {
		Play.Load(4);
		// 102 seconds runs past the 100-second limit; the display must stop at 0/100 and the
		// captured log must hold showAd exactly once, so passing zero does not reopen the dialog.
		var log = Play.Log(() => Engine.Run(102));
		Assert.True(Play.Shown("timesup"));
		Assert.Equal(0f, Time.timeScale);
		Assert.Equal("0/100", GameObject.Find("time").GetComponent<TextMesh>().text);
		Assert.Single(Regex.Matches(log, "showAd"));
		Input.nextKey = KeyCode.Escape;
		Engine.Frame();
		Assert.False(Play.Shown("paused"));
	}

	[Fact]
	public void SuccessOnAnEarlierLevelKeepsTheLaterOnesUnlocked () {
		Play.Load(2, "LevelOpen", 4);
		// LevelOpen starts at 4, and success on scene 2 must not lower it.
		Camera.main.GetComponent<GameDialogs>().Dia_Success();
		Assert.Equal(4, PlayerPrefs.GetInt("LevelOpen"));
	}

	[Fact]
	public void BackKeyAndPauseButtonPauseAndResumeRestores () {
		Play.Load(2);
		Engine.Run(5);
		Input.nextKey = KeyCode.Escape;
		Engine.Frame();
		Assert.True(Play.Shown("paused"));
		// Pausing hides the controls, disables the truck's Rotation and sets Time.timeScale to 0;
		// resume must undo all three.
		Assert.False(Play.Shown("Controls"));
		Assert.False(Play.Truck.GetComponent<Rotation>().enabled);
		Assert.Equal(0f, Time.timeScale);
		Scenes.Click("resume");
		Assert.False(Play.Shown("paused"));
		Assert.True(Play.Shown("Controls"));
		Assert.True(Play.Truck.GetComponent<Rotation>().enabled);
		Assert.Equal(1f, Time.timeScale);
		Scenes.Click("pause");
		Assert.True(Play.Shown("paused"));
		Assert.True(TimeController.isGamePaused);
		// While paused, the timer text must not change over two seconds of run time.
		var time = GameObject.Find("time").GetComponent<TextMesh>().text;
		Engine.Run(2);
		Assert.Equal(time, GameObject.Find("time").GetComponent<TextMesh>().text);
	}

	[Fact]
	public void GameOverButtonsRestartGoOnOrReturnToTheMenu () {
		Play.Load(2);
		var dialogs = Camera.main.GetComponent<GameDialogs>();
		dialogs.Dia_GameOver();
		Engine.Frame();
		Assert.True(Play.Shown("gameover"));
		Assert.False(Play.Shown("BreakPad"));
		// Restart reloads scene 2 and closes the game-over dialog.
		Scenes.Click("restart");
		Assert.Equal(2, Application.loadedLevel);
		Assert.False(Play.Shown("gameover"));
		// The test expects a log containing "not in the build list" from this main button and the
		// level still at 2.
		Assert.Contains("not in the build list", Play.Log(() => {
			Camera.main.GetComponent<GameDialogs>().OnButtonMain();
			Engine.Frame();
		}));
		Assert.Equal(2, Application.loadedLevel);
		// The time-up dialog's main button loads scene 0, the menu.
		Camera.main.GetComponent<GameDialogs>().Dia_TimesUp();
		Scenes.Click("main");
		Assert.Equal(0, Application.loadedLevel);
		Play.Load(2);
		Camera.main.GetComponent<GameDialogs>().Dia_TimesUp();
		// Next from the time-up dialog loads the following scene, 3, and puts Time.timeScale back
		// to 1.
		Camera.main.GetComponent<GameDialogs>().Btn_Next();
		Engine.Frame();
		Assert.Equal(3, Application.loadedLevel);
		Assert.Equal(1f, Time.timeScale);
	}
}
