/*
 * Handles the ball reaching a level's exit: it stops the game, freezes time, saves progress and
 * stars with ES2, then branches on play mode. Modes 1 to 3 show the main dialog and may show an
 * ad. Challenge mode saves play time and reloads GameScene at once, and modes 5 and 6 show their
 * own dialogs. saveLevel and saveStars run before the branch, and in modes 1 to 3 before the mode
 * is worked out again from the level number.
 */
using UnityEngine;
using System;
using System.Xml;	// For XML
using System.Collections.Generic;

[Serializable]
public class LevelEnd : MonoBehaviour 
{
	public LevelEndDialogBox levelEndDialogBox;
	public LevelEndDialogBox levelEndDialogBox_Challenge;
	public LevelEndDialogBox levelEndDialogBox_Legend_20;
	public LevelEndDialogBox levelEndDialogBox_Kids;

	public virtual void OnTriggerEnter(Collider other)
	{

		if (other.transform.tag == GlobalData.TAG_BALL) 
		{
			GlobalData.CURRENT_GAME_STATUS = 0;

			// A time scale of zero halts physics steps and makes Time.deltaTime zero, so
			// TimeScript's counter stops at the finish time.
			Time.timeScale = 0;

				// Save progress
			saveLevel();
			saveStars();

			if (GlobalData.CURRENT_PLAY_MODE == 1 || 
				GlobalData.CURRENT_PLAY_MODE == 2 || 
				GlobalData.CURRENT_PLAY_MODE == 3
				)
			{
				// Works out the tier from the level: 0 to 100 is easy, 101 to 200 medium and 201
				// to 299 hard, while level 300 or above keeps the current mode.
				if (GlobalData.CURRENT_LEVEL >= 0 && GlobalData.CURRENT_LEVEL < 101) 
				{
					GlobalData.CURRENT_PLAY_MODE = 1;   //Easy
				} 
				else if (GlobalData.CURRENT_LEVEL >= 101 && GlobalData.CURRENT_LEVEL < 201) 
				{
					GlobalData.CURRENT_PLAY_MODE = 2;   //Medium
				}
				else if (GlobalData.CURRENT_LEVEL >= 201 && GlobalData.CURRENT_LEVEL < 300) 
				{
					GlobalData.CURRENT_PLAY_MODE = 3;   //Hard
				}

				levelEndDialogBox.gameObject.SetActive(true);
				//Show advertisement
				showAds();
			}
			else if (GlobalData.CURRENT_PLAY_MODE == 4)
			{
				// Challenge mode has no dialog: the scene reloads at once, with this flag left set
				// in GlobalData.
				GlobalData.IS_LEVEL_ENDED_FROM_EXIT_ARROW = 1;
				//Save total gameplayTime
				saveGamePlayTime();
				Application.LoadLevel("GameScene");
	
			}
			else if (GlobalData.CURRENT_PLAY_MODE == 5)
			{
			   levelEndDialogBox_Legend_20.gameObject.SetActive(true);
			}
			else if (GlobalData.CURRENT_PLAY_MODE == 6)
			{
				levelEndDialogBox_Kids.gameObject.SetActive(true);
			}
		}		
	}


	public virtual void saveLevel()
	{
		if (GlobalData.CURRENT_PLAY_MODE == 1 || 
			GlobalData.CURRENT_PLAY_MODE == 2 || 
			GlobalData.CURRENT_PLAY_MODE == 3
			) 
		{
			// Only finishing the furthest level unlocks a new one. Finishing 12 with 12 reached
			// stores 13, while replaying 5 changes nothing.
			if (GlobalData.CURRENT_LEVEL >= GlobalData.LAST_REACHED_LEVEL) 
			{
				GlobalData.LAST_REACHED_LEVEL = GlobalData.CURRENT_LEVEL + 1 ;

				// The in-memory value is raised even when the key is missing and nothing is
				// written.
				if (ES2.Exists(GlobalData.KEY_LAST_REACHED_LEVEL)) 
				{
					ES2.Save(GlobalData.LAST_REACHED_LEVEL,GlobalData.KEY_LAST_REACHED_LEVEL);	
					Debug.Log("Saved last reached level: " + GlobalData.LAST_REACHED_LEVEL);
				} 
				else 
				{
					Debug.Log("Cannot saved last reached level");
				}
			}	
			else
			{
				Debug.Log("No need save last reached level");
			}

		}	


		if (GlobalData.CURRENT_PLAY_MODE == 4) 
		{
			// Each finished challenge adds one to the running count, which becomes the best only
			// when it exceeds the current best.
			GlobalData.CURRENT_BEST_CHALLENGE_NUMBER++;
			
			if (GlobalData.CURRENT_BEST_CHALLENGE_NUMBER > GlobalData.BEST_CHALLENGE_NUMBER) {
				GlobalData.BEST_CHALLENGE_NUMBER = GlobalData.CURRENT_BEST_CHALLENGE_NUMBER;
				
				if (ES2.Exists(GlobalData.KEY_BEST_CHALLENGE_NUMBER)) 
				{
					ES2.Save(GlobalData.BEST_CHALLENGE_NUMBER, GlobalData.KEY_BEST_CHALLENGE_NUMBER);	
					Debug.Log("Saved new best challenge number: " + GlobalData.BEST_CHALLENGE_NUMBER);
				} 
				else 
				{
					Debug.Log("Cannot saved new best challenge number");
				}
			}	
			else
			{
				Debug.Log("No need save current best challenge number");
			}
		
		}

		//MAD LEVELS
		if (GlobalData.CURRENT_PLAY_MODE == 5) 
		{
			if (GlobalData.CURRENT_LEVEL_MAD_RANK >= GlobalData.LAST_REACHED_LEVEL_MAD_RANK) 
			{
				GlobalData.LAST_REACHED_LEVEL_MAD_RANK = GlobalData.CURRENT_LEVEL_MAD_RANK + 1 ;
				
				if (ES2.Exists(GlobalData.KEY_LAST_REACHED_LEVEL_MAD_RANK)) 
				{
					ES2.Save(GlobalData.LAST_REACHED_LEVEL_MAD_RANK,GlobalData.KEY_LAST_REACHED_LEVEL_MAD_RANK);	
					Debug.Log("Saved last reached legend level: " + GlobalData.LAST_REACHED_LEVEL_MAD_RANK);
				} 
				else 
				{
					Debug.Log("Cannot saved last reached level legend level");
				}
			}	
			else
			{
				Debug.Log("No need save last reached level legend level");
			}
			
		}	


		//Kids
		if (GlobalData.CURRENT_PLAY_MODE == 6) 
		{
			if (GlobalData.CURRENT_LEVEL_KIDS >= GlobalData.LAST_REACHED_LEVEL_KIDS) 
			{
				GlobalData.LAST_REACHED_LEVEL_KIDS = GlobalData.CURRENT_LEVEL_KIDS + 1 ;
				
				if (ES2.Exists(GlobalData.KEY_LAST_REACHED_LEVEL_KIDS)) 
				{
					ES2.Save(GlobalData.LAST_REACHED_LEVEL_KIDS,GlobalData.KEY_LAST_REACHED_LEVEL_KIDS);	
					Debug.Log("Saved last reached level kids: " + GlobalData.LAST_REACHED_LEVEL_KIDS);
				} 
				else 
				{
					Debug.Log("Cannot saved last reached level kids");
				}
			}	
			else
			{
				Debug.Log("No need save last reached level kids");
			}
		}
	}
//============================================================

	public virtual void saveStars()
	{


		if (GlobalData.CURRENT_PLAY_MODE == 1 || 
			GlobalData.CURRENT_PLAY_MODE == 2 || 
			GlobalData.CURRENT_PLAY_MODE == 3
			) 
		{
	       
	        const string dictFile = "AllLevelsData.txt?tag=myList";
	        Dictionary<int, int> levelStars = ES2.LoadDictionary<int, int>(dictFile);




			// The dictionary indexer throws when CURRENT_LEVEL has no entry, so the saved data
			// must already hold this level. For example, a stored 2 with 3 collected saves 3,
			// while 1 collected keeps 2.
			if (levelStars [GlobalData.CURRENT_LEVEL] < GlobalData.COLLECTED_STARS) 
			{
				levelStars [GlobalData.CURRENT_LEVEL] = GlobalData.COLLECTED_STARS;
			}



			// The whole dictionary is written back even when no entry changed.
			ES2.Save(levelStars,dictFile);
			Debug.Log ("Saved level stars: " + GlobalData.COLLECTED_STARS);
	
		}	
		else
		{
			Debug.Log("No need to save stars");
		}
	}

	//============================================================
	public virtual void saveGamePlayTime()
	{
		// Unlike KillBall, no minimum time applies here, and the sum is truncated to whole seconds
		// before saving.
		GlobalData.TOTAL_GAME_PLAY_TIME = ES2.Load<int>(GlobalData.KEY_TOTAL_GAME_PLAY_TIME);
		GlobalData.TOTAL_GAME_PLAY_TIME = (int)(GlobalData.TOTAL_GAME_PLAY_TIME + GlobalData.LEVEL_FINISH_TIME);
		
		ES2.Save(GlobalData.TOTAL_GAME_PLAY_TIME,GlobalData.KEY_TOTAL_GAME_PLAY_TIME);	
		Debug.Log("Saved total gameplay time: " + GlobalData.TOTAL_GAME_PLAY_TIME);
	}
	//============================================================
	public virtual void showAds()
	{
		// Ads show on levels 5, 10, 15 and so on, where the level is the one just finished.
		if ( GlobalData.CURRENT_LEVEL % 5 == 0)
		{
			AdBuddizBinding.showAd();
		}


	}
	//============================================================
}
