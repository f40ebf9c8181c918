/*
 * Holds game state in static fields so it lasts across scene reloads: current mode and level,
 * progress counters, settings flags, tag names, and the string keys under which values are stored
 * with ES2. Other scripts read and write these fields directly; KillBall and LevelEnd, for
 * example, update counters here and then save them. reset clears only the per-attempt values,
 * namely the running status, collected stars and elapsed time.
 */
using UnityEngine;
using System;

[Serializable]
public class GlobalData : MonoBehaviour 
{
//////////////////////// IS_APP_LAUNCHED_FOR_SOUND_CHECK
	
	public static int IS_APP_LAUNCHED_FOR_SOUND_CHECK;

//////////////////////// CURRENT_BEST_CHALLENGE_NUMBER
	
	public static int CURRENT_BEST_CHALLENGE_NUMBER;

//////////////////////// COLLECTED_STARS
	
	public static int COLLECTED_STARS;
	
//////////////////////// TOTAL_COLLECTED_STARS
	
	public static int TOTAL_COLLECTED_STARS;
	
//////////////////////// LEVEL_FINISH_TIME
	
	public static float LEVEL_FINISH_TIME;

//////////////////////// LEVEL_FINISH_SCORE
	
	public static int LEVEL_FINISH_SCORE;

//////////////////////// IS_LEVEL_ENDED_FROM_EXIT_ARROW
	
	public static int IS_LEVEL_ENDED_FROM_EXIT_ARROW;
//////////////////////// BEST_SCORE
	
	public static int BEST_SCORE;

//////////////////////// BEST_CHALLENGE_NUMBER
	
	public static int BEST_CHALLENGE_NUMBER;
	
//////////////////////// GRAND_TOTAL_SCORE
	
	public static int GRAND_TOTAL_SCORE;
	
//////////////////////// NUMBER_OF_FAILURES
	
	public static int NUMBER_OF_FAILURES;
	
//////////////////////// TOTAL_GAME_PLAY_TIME
	
	public static int TOTAL_GAME_PLAY_TIME;
	
//////////////////////// IS_AD_BOTTOM_BANNER_ENABLED

	public static int IS_AD_BOTTOM_BANNER_ENABLED;


//////////////////////// IS_SECRET_CREATED

	public static int IS_SECRET_CREATED;
	
	

	//************************************************************************************
	public static String TAG_BALL = "Ball";
	public static String TAG_MAZE_BOTTOM = "MazeBottom";
	
	/// <summary>
	/// LevelEnd sets this to 0 when the ball reaches the exit, and reset puts it back to 1.
	/// </summary>
	public static int CURRENT_GAME_STATUS = 1; //0-Stop	1-Start
	/// <summary>
	/// LevelEnd treats 1 to 3 as one group and works out which of the three applies from
	/// CURRENT_LEVEL.
	/// </summary>
	public static int CURRENT_PLAY_MODE = 1; //1-Easy	2-Medium	3-Hard	4-Challenge	5-Legend(Mad)	6-Kids
	public static int CURRENT_LEVEL = 1;
	public static int CURRENT_LEVEL_KIDS = 1;
	public static int CURRENT_LEVEL_MAD_RANK = 1;

	/// <summary>
	/// Holds the next level to unlock: finishing level N, when N is at or beyond this value, stores
	/// N + 1.
	/// </summary>
	public static int LAST_REACHED_LEVEL = 1;
	public static int LAST_REACHED_LEVEL_KIDS = 1;
	public static int LAST_REACHED_LEVEL_MAD_RANK = 1;

	//Save Data KEYS
	public static String KEY_LAST_REACHED_LEVEL = "KeyLastReachedLevel";
	/// <summary>
	/// These strings are the names the values are stored under in ES2, so changing one leaves
	/// earlier saves under the old name unread.
	/// </summary>
	public static String KEY_LAST_REACHED_LEVEL_KIDS = "KeyLastReachedLevelKids";	
	public static String KEY_LAST_REACHED_LEVEL_MAD_RANK = "KeyLastReachedLevelMadRank";
	public static String KEY_RANK = "KeyRank";
	public static String KEY_GRAND_TOTAL_SCORE = "KeyGrandTotalScore"; 
	public static String KEY_PLAY_MODE = "KeyPlayMode"; 
	public static String KEY_BEST_CHALLENGE_NUMBER = "KeyBestChallengeNumber";

	public static String KEY_BEST_SCORE = "KeyBestScore"; 
	public static String KEY_NUMBER_OF_FAILURES = "KeyNumberOfFailures";

	public static String KEY_TOTAL_GAME_PLAY_TIME = "KeyTotalGamePlayTime";


	public static String KEY_BALL_SENSITIVITY = "KeyBallSensitiviy"; 
	public static String KEY_SETTINGS_MUSIC = "KeySettingsMusic"; 
	public static String KEY_SETTINGS_SOUNDFX = "KeySettingsSoundFx"; 
	public static String KEY_SETTINGS_QUALITY_GALAXY = "KeySettingsGalaxy"; 
	public static String KEY_SETTINGS_QUALITY_FENCE = "KeySettingsFence"; 
	public static String KEY_TUTORIAL = "KeyTutorial";
	
	public static int IS_MUSIC_ON = 1;  //0-OFF	1-ON
	public static int IS_SOUNDFX_ON = 1;  //0-OFF	1-ON
	public static int IS_GALAXY_ON = 1; //0-OFF	1-ON
	public static int IS_FENCE_ON = 1;  	//0-OFF	1-ON
	public static int IS_TUTORIAL_ON = 1; //0-OFF	1-ON
	
	public static String KEY_IS_SECRET_CREATED = "KeyIsSecretCreated";

	public static String KEY_SECRET_CODE = "KeySecretCode";
	public static String SECRET_CODE = "000";

	//************************************************************************************
	
	public static void reset()
	{

		CURRENT_GAME_STATUS = 1;
		
		// Stars and elapsed time belong to a single attempt, so they go back to zero here while
		// reached levels and totals stay.
		COLLECTED_STARS = 0;
		LEVEL_FINISH_TIME = 0;
		
		Debug.Log("Global data reset!");
	}
	
	
}
