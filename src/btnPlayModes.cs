/*
 * Handles the main menu's mode buttons. Each button's playMode maps to a number from 1 to 6, which
 * savePlayMode stores in GlobalData and persists. The matching level-select scene then loads.
 */
using UnityEngine;

[System.Serializable]
public class btnPlayModes : MonoBehaviour
{
	public PlayModes playMode;
	
	public btnPlayModes()
	{
		playMode = PlayModes.LEVELS_1_100;
	}
	
	public virtual void OnClick ()
	{
		switch(playMode)
		{
			case PlayModes.LEVELS_1_100:
				savePlayMode(1);
				
				Debug.Log("Play Mode: Level 1 - 100");
				
				// The tutorial flag is cleared only in memory and the stored setting is not
				// written here. The tutorial is skipped for the rest of this session, and
				// InitialSetUp reloads the stored value on its next Start.
				if (GlobalData.IS_TUTORIAL_ON == 1)
				{
					Debug.Log ("Showing tuorial...");
					
					GlobalData.IS_TUTORIAL_ON = 0;
					Application.LoadLevel("TutorialScene");
				}
				else
				{
					Debug.Log ("Skipping tuorial...");
					
					Application.LoadLevel("LevelsScene_1_100");
				}
				
				break;
				
			case PlayModes.LEVELS_101_200:
				savePlayMode(2);
				
				Debug.Log("Play Mode: Level 101 - 200");
				
				Application.LoadLevel("LevelsScene_101_200");
				break;
				
			case PlayModes.LEVELS_201_300:
				savePlayMode(3);
				
				Debug.Log("Play Mode: Level 201 - 300");
				
				Application.LoadLevel("LevelsScene_201_300");
				break;
				
			case PlayModes.CHALLENGE:
				savePlayMode(4);
				
				Debug.Log("Play Mode: Challenge");
				
				Application.LoadLevel("LevelsScene_Challenge");
				break;
				
			case PlayModes.MAD_25:
				savePlayMode(5);
				
				Debug.Log("Play Mode: Legend 20");
				
				Application.LoadLevel("LevelsScene_Legend_20");
				break;
				
			case PlayModes.KIDS:
				savePlayMode(6);
				
				Debug.Log("Play Mode: Kids");
				
				Application.LoadLevel("LevelsScene_Kids");
				break;
				
			// Any mode without its own case saves nothing and returns to the main menu.
			default:
				Debug.Log("Go to Main Menu Screen");
				
				Application.LoadLevel("MainMenuScene");
				break;
		}
	}
	
	public virtual void savePlayMode (int modeNumber)
	{
		// The number is kept in GlobalData for the current session and saved so it outlasts it.
		GlobalData.CURRENT_PLAY_MODE = modeNumber;
		ES2.Save(modeNumber, GlobalData.KEY_PLAY_MODE);
		Debug.Log("Play mode saved: " + modeNumber);
	}
}
