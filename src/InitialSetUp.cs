/*
 * Prepares the menu scene. It resets the shared GlobalData values, then loads each persisted
 * progress, score, setting, tutorial and secret value, or writes a default on first launch. After
 * that it shows the grand total and toggles the secret button. The calls in Start run in order
 * because later steps read values that earlier steps load.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class InitialSetUp : MonoBehaviour
{
	public UILabel lblGrandTotalScore;
	public Transform btnSecret;
	
	public virtual void Start () 
	{
		GlobalData.IS_AD_BOTTOM_BANNER_ENABLED = 0;
		// Keeps the banner flag and the ad handler in agreement by clearing the flag before
		// disabling ads.
		AdvertisementHandler.DisableAds();
		
		// setUpInfo and setSecret read values loaded here, so this call must come first.
		setUpInitialData();
		setUpInfo();
		setUpSettings();
		
		setTutorial();
		setSecret();
		// Runs after setSecret, so in the Windows editor the level-500 override leaves this
		// Start's secret-button choice unchanged and affects only code that reads the level later.
		test();
	}
	
	public virtual void test ()
	{
		if (Application.platform == RuntimePlatform.WindowsEditor)
		{
			GlobalData.LAST_REACHED_LEVEL = 500;
			Debug.Log ("TEST MODE: LAST REACHED LEVEL 500");
		}
	}

	public virtual void setUpInitialData ()
	{
		// Resets the globals before loading, so any key missing from storage falls back to the
		// default written below and not to a leftover value.
		GlobalData.reset();
		
		if(ES2.Exists(GlobalData.KEY_LAST_REACHED_LEVEL))	
		{
			GlobalData.LAST_REACHED_LEVEL = ES2.Load<int>(GlobalData.KEY_LAST_REACHED_LEVEL);
			Debug.Log("Load last reached level: " + GlobalData.LAST_REACHED_LEVEL);
		}
		else
		{
			ES2.Save(1, GlobalData.KEY_LAST_REACHED_LEVEL);
			GlobalData.LAST_REACHED_LEVEL = 1;
			Debug.Log("First launch - last reached level: " + GlobalData.LAST_REACHED_LEVEL);
		}
		
		if(ES2.Exists(GlobalData.KEY_LAST_REACHED_LEVEL_KIDS))	
		{
			GlobalData.LAST_REACHED_LEVEL_KIDS = ES2.Load<int>(GlobalData.KEY_LAST_REACHED_LEVEL_KIDS);
			Debug.Log("Load last reached level kids: " + GlobalData.LAST_REACHED_LEVEL_KIDS);
		}
		else
		{
			ES2.Save(1, GlobalData.KEY_LAST_REACHED_LEVEL_KIDS);
			GlobalData.LAST_REACHED_LEVEL_KIDS = 1;
			Debug.Log("First launch - last reached level kids: " + GlobalData.LAST_REACHED_LEVEL_KIDS);
		}
		
		
		
		if(ES2.Exists(GlobalData.KEY_LAST_REACHED_LEVEL_MAD_RANK))	
		{
			GlobalData.LAST_REACHED_LEVEL_MAD_RANK = ES2.Load<int>(GlobalData.KEY_LAST_REACHED_LEVEL_MAD_RANK);
			Debug.Log("Load last reached legend level: " + GlobalData.LAST_REACHED_LEVEL_MAD_RANK);
			
			// A stored 0 is raised to 1 in memory only; the saved value stays 0.
			if (GlobalData.LAST_REACHED_LEVEL_MAD_RANK == 0)
				GlobalData.LAST_REACHED_LEVEL_MAD_RANK = 1;
		}
		else
		{
			ES2.Save(1, GlobalData.KEY_LAST_REACHED_LEVEL_MAD_RANK);
			GlobalData.LAST_REACHED_LEVEL_MAD_RANK = 1;
			Debug.Log("First launch - last reached legend level: " + GlobalData.LAST_REACHED_LEVEL_MAD_RANK);
		}
		
		
		if(ES2.Exists(GlobalData.KEY_GRAND_TOTAL_SCORE))	
		{
			GlobalData.GRAND_TOTAL_SCORE = ES2.Load<int>(GlobalData.KEY_GRAND_TOTAL_SCORE);
			Debug.Log("Load grand total score: " + GlobalData.GRAND_TOTAL_SCORE);
		}
		else
		{
			ES2.Save(0, GlobalData.KEY_GRAND_TOTAL_SCORE);
			GlobalData.GRAND_TOTAL_SCORE = 0;
			Debug.Log("First launch - grand total score: " + GlobalData.GRAND_TOTAL_SCORE);
		}
		
		
		if(ES2.Exists(GlobalData.KEY_NUMBER_OF_FAILURES))	
		{
			GlobalData.NUMBER_OF_FAILURES = ES2.Load<int>(GlobalData.KEY_NUMBER_OF_FAILURES);
			Debug.Log("Load number of failures: " + GlobalData.NUMBER_OF_FAILURES);
		}
		else
		{
			ES2.Save(0, GlobalData.KEY_NUMBER_OF_FAILURES);
			GlobalData.NUMBER_OF_FAILURES = 0;
			Debug.Log("First launch - number of failures: " + GlobalData.NUMBER_OF_FAILURES);
		}
		
		
		if(ES2.Exists(GlobalData.KEY_TOTAL_GAME_PLAY_TIME))	
		{
			GlobalData.TOTAL_GAME_PLAY_TIME = ES2.Load<int>(GlobalData.KEY_TOTAL_GAME_PLAY_TIME);
			Debug.Log("Load total game play time: " + GlobalData.TOTAL_GAME_PLAY_TIME);
		}
		else
		{
			ES2.Save(0, GlobalData.KEY_TOTAL_GAME_PLAY_TIME);
			GlobalData.TOTAL_GAME_PLAY_TIME = 0;
			Debug.Log("First launch - total game play time: " + GlobalData.TOTAL_GAME_PLAY_TIME);
		}
		
		
		if(ES2.Exists(GlobalData.KEY_BEST_SCORE))
		{
			GlobalData.BEST_SCORE = ES2.Load<int>(GlobalData.KEY_BEST_SCORE);
			Debug.Log("Load best score: "  + GlobalData.BEST_SCORE);
		}
		else
		{
			ES2.Save(0, GlobalData.KEY_BEST_SCORE);
			GlobalData.BEST_SCORE = 0;
			Debug.Log("First launch - best score: " + GlobalData.BEST_SCORE);
		}
		
		if(ES2.Exists(GlobalData.KEY_BEST_CHALLENGE_NUMBER))
		{
			GlobalData.BEST_CHALLENGE_NUMBER = ES2.Load<int>(GlobalData.KEY_BEST_CHALLENGE_NUMBER);
			Debug.Log("Load best challenge number: "  + GlobalData.BEST_CHALLENGE_NUMBER);
		}
		else
		{
			ES2.Save(0, GlobalData.KEY_BEST_CHALLENGE_NUMBER);
			GlobalData.BEST_CHALLENGE_NUMBER = 0;
			Debug.Log("First launch - best challenge number: " + GlobalData.BEST_CHALLENGE_NUMBER);
		}
		
		// On first launch this saves a dictionary with keys 1 through 300, each set to zero stars;
		// Stats sums these values later.
		if(!ES2.Exists("AllLevelsData.txt?tag=myList"))
		{
			Dictionary<int, int> levelStars = new Dictionary<int, int>();
			for (int level = 1; level <= 300; level++)
				levelStars[level] = 0;
			ES2.Save(levelStars, "AllLevelsData.txt?tag=myList");
			Debug.Log("First launch - stars of each level: 0");
		}
	}

	public virtual void setUpInfo()
	{
		// Uses the value that setUpInitialData has just loaded or defaulted.
		lblGrandTotalScore.text = "Grand Total Score: " + GlobalData.GRAND_TOTAL_SCORE;
	}

	public virtual void setUpSettings ()
	{
		// Each setting is stored as an int and defaults to 1 when it is missing.
		if(ES2.Exists(GlobalData.KEY_SETTINGS_MUSIC))
		{
			GlobalData.IS_MUSIC_ON = ES2.Load<int>(GlobalData.KEY_SETTINGS_MUSIC);
			Debug.Log("Load settings - Music: " + GlobalData.IS_MUSIC_ON);
		}
		else
		{
			ES2.Save(1, GlobalData.KEY_SETTINGS_MUSIC);
			GlobalData.IS_MUSIC_ON = 1;
			Debug.Log("First launch - Music: " + GlobalData.IS_MUSIC_ON);
		}
		
		if(ES2.Exists(GlobalData.KEY_SETTINGS_SOUNDFX))
		{
			GlobalData.IS_SOUNDFX_ON = ES2.Load<int>(GlobalData.KEY_SETTINGS_SOUNDFX);
			Debug.Log("Load settings - Sound Fx: " + GlobalData.IS_SOUNDFX_ON);
		}
		else
		{
			ES2.Save(1, GlobalData.KEY_SETTINGS_SOUNDFX);
			GlobalData.IS_SOUNDFX_ON = 1;
			Debug.Log("First launch - Sound Fx: " + GlobalData.IS_SOUNDFX_ON);
		}
		
		if(ES2.Exists(GlobalData.KEY_SETTINGS_QUALITY_GALAXY))
		{
			GlobalData.IS_GALAXY_ON = ES2.Load<int>(GlobalData.KEY_SETTINGS_QUALITY_GALAXY);
			Debug.Log("Load settings - Show Galaxy: " + GlobalData.IS_GALAXY_ON);
		}
		else
		{
			ES2.Save(1, GlobalData.KEY_SETTINGS_QUALITY_GALAXY);
			GlobalData.IS_GALAXY_ON = 1;
			Debug.Log("First launch - Show Galaxy: " + GlobalData.IS_GALAXY_ON);
		}
		
		if(ES2.Exists(GlobalData.KEY_SETTINGS_QUALITY_FENCE))
		{
			GlobalData.IS_FENCE_ON = ES2.Load<int>(GlobalData.KEY_SETTINGS_QUALITY_FENCE);
			Debug.Log("Load settings - Show Fence: " + GlobalData.IS_FENCE_ON);
		}
		else
		{
			ES2.Save(1, GlobalData.KEY_SETTINGS_QUALITY_FENCE);
			GlobalData.IS_FENCE_ON = 1;
			Debug.Log("First launch - Show Fence: " + GlobalData.IS_FENCE_ON);
		}
	}
	
	public virtual void setSecret ()
	{
		// The button is shown only at level 300 or above, based on the level loaded earlier in
		// Start.
		if (GlobalData.LAST_REACHED_LEVEL >= 300)
		{
			btnSecret.gameObject.SetActive(true);
			Debug.Log("Secret ACTIVATED!");
		}
		else
		{
			btnSecret.gameObject.SetActive(false);
			Debug.Log("Secret NOT ACTIVATED!");
		}
		
		// The code is created once and then reused. The existing-flag branch reads the stored code
		// directly.
		if(ES2.Exists(GlobalData.KEY_IS_SECRET_CREATED))
		{
			GlobalData.IS_SECRET_CREATED = ES2.Load<int>(GlobalData.KEY_IS_SECRET_CREATED);
			GlobalData.SECRET_CODE        = ES2.Load<string>(GlobalData.KEY_SECRET_CODE);
			Debug.Log("Secret created previously: " + GlobalData.SECRET_CODE);
		}
		else
		{
			ES2.Save(1, GlobalData.KEY_IS_SECRET_CREATED);
			GlobalData.IS_SECRET_CREATED = 1;
			
			int secret1     = 0;
			int secret2     = 0;
			int secret3     = 0;
			string sec1     = string.Empty;
			string sec2     = string.Empty;
			string sec3     = string.Empty;
			
			// Unity's integer Random.Range excludes the max, giving ranges of 100–199, 900–998 and
			// 500–599. Each part has three digits, so the joined code always has nine digits, for
			// example 123, 950 and 512 give "123950512".
			secret1         = Random.Range(100,200);
			secret2         = Random.Range(900,999);
			secret3         = Random.Range(500,600);
			
			sec1            = "" + secret1;
			sec2            = "" + secret2;
			sec3            = "" + secret3;
			
			string secret   = sec1 + sec2 + sec3;
			GlobalData.SECRET_CODE     = secret;
			
			ES2.Save(GlobalData.SECRET_CODE, GlobalData.KEY_SECRET_CODE);
			
			Debug.Log("First time secret being created: " + secret);
		}
	}
	
	public virtual void setTutorial ()
	{
		// The tutorial defaults to on (1). btnPlayModes clears the in-memory flag after showing it
		// once.
		if(ES2.Exists(GlobalData.KEY_TUTORIAL))
		{
			GlobalData.IS_TUTORIAL_ON = ES2.Load<int>(GlobalData.KEY_TUTORIAL);
			Debug.Log("Show tutorial: " + GlobalData.IS_TUTORIAL_ON);
		}
		else
		{
			ES2.Save(1, GlobalData.KEY_TUTORIAL);
			GlobalData.IS_TUTORIAL_ON = 1;
			Debug.Log("First launch - Show tutorial: " + GlobalData.IS_TUTORIAL_ON);
		}
	}
}
