/*
 * Checks the menu scenes: first-start defaults and their reload, the secret button and code, the
 * ad banner flag, the rate and exit dialogs, where each btnGo target leads, and the choice of play
 * mode and level. Each case loads a scene and then clicks named objects with text commands or
 * calls OnClick on buttons made on the spot. It reads the loaded scene name, ES2 saves and
 * GlobalData. Log captures what the game prints, which is how ads, opened links and the banner are
 * seen.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class MainMenuTests : GameTest
{
	[Fact]
	public void FirstStartSavesTheDefaultsAndASecondStartLoadsThem()
	{
		Load("MainMenuScene");
		// A first start is expected to save 1 for the three progress keys, the four settings and
		// the tutorial flag, and 0 for scores, counters and play time.
		foreach (string key in new[] { GlobalData.KEY_LAST_REACHED_LEVEL, GlobalData.KEY_LAST_REACHED_LEVEL_KIDS, GlobalData.KEY_LAST_REACHED_LEVEL_MAD_RANK,
			GlobalData.KEY_SETTINGS_MUSIC, GlobalData.KEY_SETTINGS_SOUNDFX, GlobalData.KEY_SETTINGS_QUALITY_GALAXY, GlobalData.KEY_SETTINGS_QUALITY_FENCE, GlobalData.KEY_TUTORIAL })
			Assert.Equal(1, ES2.Load<int>(key));
		foreach (string key in new[] { GlobalData.KEY_GRAND_TOTAL_SCORE, GlobalData.KEY_NUMBER_OF_FAILURES, GlobalData.KEY_TOTAL_GAME_PLAY_TIME, GlobalData.KEY_BEST_SCORE, GlobalData.KEY_BEST_CHALLENGE_NUMBER })
			Assert.Equal(0, ES2.Load<int>(key));
		string code = ES2.Load<string>(GlobalData.KEY_SECRET_CODE);
		// The secret code is nine digits, with 1, 9 and 5 in the first, fourth and seventh places.
		Assert.Matches("^1[0-9]{2}9[0-9]{2}5[0-9]{2}$", code);
		Assert.Equal("Grand Total Score: 0", Text("lblGrandTotalScore"));
		// The secret button stays hidden until the last reached level is 300, as the second start
		// below shows.
		Assert.Null(GameObject.Find("btnSecret"));

		// These saves stand for an earlier session. The second start must load them, and it must
		// keep the same code rather than make a new one.
		ES2.Save(300, GlobalData.KEY_LAST_REACHED_LEVEL);
		ES2.Save(5, GlobalData.KEY_GRAND_TOTAL_SCORE);
		Load("MainMenuScene");
		Assert.Equal("Grand Total Score: 5", Text("lblGrandTotalScore"));
		Assert.NotNull(GameObject.Find("btnSecret"));
		Assert.Equal(code, GlobalData.SECRET_CODE);
	}

	[Fact]
	public void AMenuLoadedByTheBackKeyHidesTheSecretButtonBeforeTheNextTap()
	{
		Load("MainMenuScene");
		// Back from the credits reloads the main menu. The btnSecret click right after must find
		// no button and must leave the scene as it is.
		Run("click btnCredits;back;click btnSecret");
		Assert.Equal("MainMenuScene", Application.loadedLevelName);
		Assert.Null(GameObject.Find("btnSecret"));
	}

	[Fact]
	public void BannerIsEnabledOnceAndTheMenusClearIt()
	{
		// LoadLevel runs no frame here, so the first frame runs inside Log and its banner message
		// is caught.
		Application.LoadLevel("LevelsScene_Challenge");
		Assert.Contains("banner shown", Log("wait 0"));
		Assert.Equal(1, GlobalData.IS_AD_BOTTOM_BANNER_ENABLED);
		// A later click in the same scene is not expected to show the banner again.
		Assert.DoesNotContain("banner shown", Log("click btnStart"));
		// A btnGo click is expected to clear the banner flag.
		Make<btnGo>("go").OnClick();
		Assert.Equal(0, GlobalData.IS_AD_BOTTOM_BANNER_ENABLED);
		// Loading PlayScene or MainMenuScene also clears a flag that is set.
		foreach (string scene in new[] { "PlayScene", "MainMenuScene" })
		{
			GlobalData.IS_AD_BOTTOM_BANNER_ENABLED = 1;
			Load(scene);
			Assert.Equal(0, GlobalData.IS_AD_BOTTOM_BANNER_ENABLED);
		}
	}

	[Fact]
	public void RatePromptShowsFromLevelTwenty()
	{
		// Last reached level 19 shows neither the rate dialog nor btnRate; 20 shows both.
		foreach (int level in new[] { 19, 20 })
		{
			ES2.Save(level, GlobalData.KEY_LAST_REACHED_LEVEL);
			Load("MainMenuScene");
			Assert.Equal(level == 20, GameObject.Find("RateDialog") != null);
			Assert.Equal(level == 20, GameObject.Find("btnRate") != null);
		}
	}

	[Fact]
	public void ExitDialogOpensClosesAndQuits()
	{
		Load("MainMenuScene");
		// No closes the dialog, and Yes is expected to set Application.isQuitting.
		Run("click btnExit;click btnNo");
		Assert.Null(GameObject.Find("ExitDialog"));
		Run("click btnExit");
		Assert.NotNull(GameObject.Find("ExitDialog"));
		Run("click btnYes");
		Assert.True(Application.isQuitting);
	}

	[Fact]
	public void MenuButtonsLoadTheirScenesOpenTheLinksAndQuit()
	{
		// RATE_US, TWITTER, FACEBOOK and EXIT load no scene, so TutorialScene stays loaded. They
		// are checked by the URLs printed and the quitting flag below.
		var scenes = new Dictionary<GoScenes, string> { { GoScenes.MAINMENUSCREEN, "MainMenuScene" }, { GoScenes.PLAYSCREEN, "PlayScene" },
			{ GoScenes.GAME_RESTART, "GameScene" }, { GoScenes.CREDITS, "CreditsScene" }, { GoScenes.GAME_SCENE, "GameScene" },
			{ GoScenes.SETTINGSSCREEN, "SettingsScene" }, { GoScenes.STATS, "StatisticsScene" }, { GoScenes.SECRETSCENE, "SecretScene" },
			{ GoScenes.RATE_US, "TutorialScene" }, { GoScenes.TWITTER, "TutorialScene" }, { GoScenes.FACEBOOK, "TutorialScene" }, { GoScenes.EXIT, "TutorialScene" } };
		string log = "";
		foreach (var scene in scenes)
		{
			// Each target starts from a fresh TutorialScene, so the loaded name shows only the
			// effect of that click.
			Load("TutorialScene");
			Make<btnGo>("go").goScene = scene.Key;
			log += Log("click go");
			Assert.Equal(scene.Value, Application.loadedLevelName);
		}
		// A restart is expected to undo a pause, putting game status and timeScale back to 1.
		GlobalData.CURRENT_GAME_STATUS = 0;
		Time.timeScale = 0;
		btnGo restart = Make<btnGo>("restart");
		restart.goScene = GoScenes.GAME_RESTART;
		restart.OnClick();
		Assert.Equal(new[] { 1, 1f }, new[] { GlobalData.CURRENT_GAME_STATUS, Time.timeScale });
		Assert.Contains("Open URL: https://play.google.com/store/apps/details?id=com.example.mazegame", log);
		Assert.Contains("Open URL: https://twitter.com/ExampleGameStudio", log);
		Assert.Contains("Open URL: https://www.facebook.com/ExampleMazeGame", log);
		Assert.True(Application.isQuitting);
	}

	[Fact]
	public void SecretScreenShowsTheCodeTheMainMenuMade()
	{
		Load("MainMenuScene");
		Load("SecretScene");
		// Loading MainMenuScene first makes and saves the code that the secret screen must show.
		Assert.Equal(ES2.Load<string>(GlobalData.KEY_SECRET_CODE), Text("lblSecret"));
	}

	[Fact]
	public void ChoosingAPlayModeSavesItAndOpensItsLevels()
	{
		Load("PlayScene");
		// The first mode choice is expected to go through TutorialScene; later choices open the
		// mode's level list.
		Run("click btnEasy");
		Assert.Equal("TutorialScene", Application.loadedLevelName);
		string[] buttons = { "btnEasy", "btnMedium", "btnHard", "btnChallenge", "btnLegend", "btnKids" };
		string[] scenes = { "LevelsScene_1_100", "LevelsScene_101_200", "LevelsScene_201_300", "LevelsScene_Challenge", "LevelsScene_Legend_20", "LevelsScene_Kids" };
		// Modes 1 to 6 match the buttons and scenes above in order, and each choice is both saved
		// and set.
		for (int mode = 1; mode <= 6; mode++)
		{
			Load("PlayScene");
			Run("click " + buttons[mode - 1]);
			Assert.Equal(scenes[mode - 1], Application.loadedLevelName);
			Assert.Equal(mode, ES2.Load<int>(GlobalData.KEY_PLAY_MODE));
			Assert.Equal(mode, GlobalData.CURRENT_PLAY_MODE);
		}
	}

	[Fact]
	public void ALevelButtonOpensAnUnlockedLevelOfItsMode()
	{
		GlobalData.LAST_REACHED_LEVEL = 150;
		GlobalData.LAST_REACHED_LEVEL_MAD_RANK = 2;
		GlobalData.LAST_REACHED_LEVEL_KIDS = 3;
		// Mode 2 reads the normal progress, 150 here, although its list covers 101 to 200; modes 5
		// and 6 read their own progress.
		foreach (var (mode, scene, open) in new[] { (2, "LevelsScene_101_200", 150), (5, "LevelsScene_Legend_20", 2), (6, "LevelsScene_Kids", 3) })
		{
			GlobalData.CURRENT_PLAY_MODE = mode;
			Load(scene);
			// The level after the last reached one is locked, so its button leaves the level list
			// open.
			Run("click " + (open + 1));
			Assert.Equal(scene, Application.loadedLevelName);
			Run("click " + open);
			Assert.Equal("GameScene", Application.loadedLevelName);
			// Opening a level sets the current level of that mode only.
			Assert.Equal(open, mode == 2 ? GlobalData.CURRENT_LEVEL : mode == 5 ? GlobalData.CURRENT_LEVEL_MAD_RANK : GlobalData.CURRENT_LEVEL_KIDS);
		}
	}
}
