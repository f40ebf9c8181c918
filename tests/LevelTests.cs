/*
 * Checks the game scene end to end: the level each play mode builds, how the challenge picks its
 * level, star pickup, scoring and saving at the exit, and the statistics screen. Each case sets
 * GlobalData fields, loads a scene through the base class, which runs one 0.02 s frame so start-up
 * code has run, and drives it with text commands. It then reads labels, object positions and ES2
 * saves. Cases that check saved values load MainMenuScene first, since that scene writes the
 * first-start defaults.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class LevelTests : GameTest
{
	[Fact]
	public void EachModeBuildsItsLevelFromTheShippedFiles()
	{
		// The same four walls and one exit are expected in each of these modes.
		foreach (int mode in new[] { 1, 4, 5, 6 })
		{
			GlobalData.CURRENT_PLAY_MODE = mode;
			GlobalData.CURRENT_LEVEL = 1;
			GlobalData.LAST_REACHED_LEVEL = 300;
			GlobalData.CURRENT_LEVEL_MAD_RANK = 20;
			GlobalData.CURRENT_LEVEL_KIDS = 100;
			Load("GameScene");
			// Named sorts the positions as text, so the expected arrays are listed in that order.
			Assert.Equal(new[] { "(3.0, 0.0, 2.0)", "(4.0, 0.0, 1.0)", "(5.0, 0.0, 2.0)", "(8.0, 0.0, 1.0)" }, Named("wall"));
			Assert.Equal(new[] { "(19.0, 15.0, 13.0)" }, Named("exit"));
			LevelEnd exit = Find<LevelEnd>("exit");
			LevelCreator creator = Find<LevelCreator>("LevelCreator");
			// The exit is expected to hold the same four dialog objects as the creator, one for
			// each kind of level end.
			Assert.Equal(new[] { creator.levelEndDialogBox, creator.levelEndDialogBox_Challenge, creator.levelEndDialogBox_Legend_20, creator.levelEndDialogBox_Kids },
				new[] { exit.levelEndDialogBox, exit.levelEndDialogBox_Challenge, exit.levelEndDialogBox_Legend_20, exit.levelEndDialogBox_Kids });
			// Only mode 1 is expected to place the level's three stars.
			Assert.Equal(mode == 1 ? 3 : 0, Named("star").Length);
			if (mode != 1)
			{
				// Level 1 of the first file has stars: only modes 1-3 place them.
				creator.loadLevel(1, "txtLevel1_20");
				Assert.Empty(Named("star"));
			}
		}
	}

	[Fact]
	public void ChallengePicksALevelOfTheSeventyAboveTheLastReachedOrOfTheLastSeventy()
	{
		GlobalData.CURRENT_PLAY_MODE = 4;
		foreach (int reached in new[] { 1, 150, 240, 301 })
		{
			GlobalData.LAST_REACHED_LEVEL = reached;
			// LoadLevel is called without running a frame, so the first frame runs inside Log and
			// its printout is captured.
			Application.LoadLevel("GameScene");
			// The level is read from the line printed on start; Substring(13) drops the 13
			// characters of "Level Start: ".
			int level = int.Parse(Log("wait 0").Split('\n').First(l => l.StartsWith("Level Start: ")).Substring(13));
			// Expected range: the seventy levels from the last reached one, or 230 to 299 once
			// reached + 70 reaches 300. Reached 1 gives 1 to 70, 150 gives 150 to 219, and both
			// 240 and 301 give 230 to 299.
			int min = reached + 70 >= 300 ? 230 : reached;
			Assert.InRange(level, min, reached + 70 >= 300 ? 299 : reached + 69);
		}
	}

	[Fact]
	public void CollectingAStarCountsItAndRemovesIt()
	{
		Load("GameScene");
		Run("enter star");
		Assert.Equal(1, GlobalData.COLLECTED_STARS);
		Assert.Equal(2, Named("star").Length);
		Assert.Equal("Stars: 1/3", Text("lblStars"));
	}

	[Fact]
	public void FinishingANormalLevelUnlocksTheNextAndScoresItOnce()
	{
		// The main menu writes the default saves that the finished level then updates.
		Load("MainMenuScene");
		Load("GameScene");
		// Two stars are taken before the exit, so level 1 is expected to store 2 under key 1 of
		// the level dictionary.
		string log = Log("enter star;enter star;wait 1;enter exit;wait 1");
		// Finishing a normal level is expected to stop the clock while its dialog shows.
		Assert.Equal(0, Time.timeScale);
		Assert.Equal(2, ES2.Load<int>(GlobalData.KEY_LAST_REACHED_LEVEL));
		Assert.Equal(2, ES2.LoadDictionary<int, int>("AllLevelsData.txt?tag=myList")[1]);
		// The expected scores fit 50 per star, 200 for time and 20 of legend bonus. Two stars give
		// 100 + 200 + 20 = 320, and no stars give 220, so the replay below raises the grand total
		// to 540.
		Assert.Equal(new[] { "Star Bonus: 100", "Time Bonus: 200", "Legend Level Bonus: 20", "Level Multiplier: x1", "Score: 320", "GT Score: 320", "Time: 1.1", "Next Level" },
			new[] { "lblStarBonus", "lblTimeBonus", "lblRankBonus", "lblLevelMultipler", "lblLevelScore", "lblGrandTotalScore", "lblTime", "lblNextButton" }.Select(Text));
		// Two star icons are expected for two stars: star2 is active and star3 is not found.
		Assert.True(GameObject.Find("star2").activeSelf);
		Assert.Null(GameObject.Find("star3"));
		Assert.Equal(320, ES2.Load<int>(GlobalData.KEY_BEST_SCORE));
		// Play time is saved in whole seconds, 1 here after about a second of play.
		Assert.Equal(1, ES2.Load<int>(GlobalData.KEY_TOTAL_GAME_PLAY_TIME));
		Assert.DoesNotContain("full-screen ad", log);

		// A replay of level 1 with fewer stars leaves the progress and the stars as they are.
		Load("GameScene");
		Run("enter exit");
		Assert.Equal(2, ES2.Load<int>(GlobalData.KEY_LAST_REACHED_LEVEL));
		Assert.Equal(2, ES2.LoadDictionary<int, int>("AllLevelsData.txt?tag=myList")[1]);
		// The best score keeps 320 because the replay's 220 is lower, while the grand total still
		// grows.
		Assert.Equal(320, ES2.Load<int>(GlobalData.KEY_BEST_SCORE));
		Assert.Equal("GT Score: 540", Text("lblGrandTotalScore"));

		// Finishing level 5 is expected to show a full-screen ad and unlock level 6.
		GlobalData.CURRENT_LEVEL = 5;
		Load("GameScene");
		Assert.Contains("full-screen ad", Log("enter exit"));
		Assert.Equal(6, GlobalData.LAST_REACHED_LEVEL);
	}

	[Fact]
	public void ChallengeCountsItsRunsAndLegendAndKidsShowTheirOwnDialog()
	{
		Load("MainMenuScene");
		GlobalData.CURRENT_PLAY_MODE = 4;
		Load("GameScene");
		// Two exits in a row with no reload: in challenge mode each exit counts a run and the
		// clock keeps going.
		Run("wait 4;enter exit;enter exit");
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(2, ES2.Load<int>(GlobalData.KEY_BEST_CHALLENGE_NUMBER));
		// The 4 seconds waited before the exits are saved as play time.
		Assert.Equal(4, ES2.Load<int>(GlobalData.KEY_TOTAL_GAME_PLAY_TIME));
		// In challenge mode the level label shows the current run count and the star label shows
		// the best.
		Assert.Equal("Current: 2", Text("lblLevel"));
		Assert.Equal("Your Best: 2", Text("lblStars"));
		Load("GameScene");
		// A new load starts the current run count again from 0, while the saved best stays 2.
		Assert.Equal(0, GlobalData.CURRENT_BEST_CHALLENGE_NUMBER);

		foreach (string dialog in new[] { "LegendDialog", "KidsDialog" })
		{
			// Mode 5 is expected to show LegendDialog and mode 6 KidsDialog, each without the
			// grand total label or the star holders.
			GlobalData.CURRENT_PLAY_MODE = dialog == "KidsDialog" ? 6 : 5;
			Load("GameScene");
			Run("enter exit");
			Assert.NotNull(GameObject.Find(dialog));
			Assert.Null(GameObject.Find("lblGrandTotalScore"));
			Assert.Null(GameObject.Find("starHolders"));
		}
		// Each of those finishes raises only its own mode's progress from 1 to 2, and the normal
		// progress stays 1.
		Assert.Equal(2, ES2.Load<int>(GlobalData.KEY_LAST_REACHED_LEVEL_MAD_RANK));
		Assert.Equal(2, ES2.Load<int>(GlobalData.KEY_LAST_REACHED_LEVEL_KIDS));
		Assert.Equal(1, ES2.Load<int>(GlobalData.KEY_LAST_REACHED_LEVEL));
	}

	[Fact]
	public void StatisticsShowTheProgressAndThePlayTime()
	{
		Load("MainMenuScene");
		Load("GameScene");
		Run("enter star;enter exit;click btnMenu;click btnStats");
		// One star and no waiting give 50 + 200 + 20 = 270 as both grand total and best score,
		// with 0 seconds of play.
		Assert.Equal(new[] { "Levels Completed:  1/300", "Legend Levels Completed:  0/20", "Grand Total Score:  270", "Best Score:  270", "Best Challenge:  0",
			"Stars Collected:  1/900", "Number of Failures:  0", "Game Play Time:  0 seconds" },
			new[] { "lbl_00_00", "lbl_00_01", "lbl_01", "lbl_02", "lbl_03", "lbl_04", "lbl_05", "lbl_06" }.Select(Text));
		// 60 still shows as seconds and 61 already as hh:mm:ss; 36125 = 10 × 3600 + 2 × 60 + 5
		// gives 10:02:05.
		foreach (var time in new Dictionary<int, string> { { 60, "60 seconds" }, { 61, "00:01:01  (hh/mm/ss)" }, { 36125, "10:02:05  (hh/mm/ss)" } })
		{
			GlobalData.TOTAL_GAME_PLAY_TIME = time.Key;
			Load("StatisticsScene");
			Assert.Equal("Game Play Time:  " + time.Value, Text("lbl_06"));
		}
	}
}
