/*
 * Opens a level on click. It parses the number from the label, checks it against the unlocked
 * level for the current play mode, stores it as that mode's current level and loads GameScene.
 */
using UnityEngine;

[System.Serializable]
public class LevelButton : MonoBehaviour {
	public UILabel uiLabelText;
	public UISprite uiSpriteLock;
	private int levelNumber = 1;

	public virtual void OnClick() {
		
		// int.Parse throws if the label is not a whole number.
		levelNumber = int.Parse(uiLabelText.text);
		
		if( Application.platform == RuntimePlatform.WindowsEditor ) {
			// In the Windows editor this unlocks levels up to 500 for modes 1 to 3 only; modes 5
			// and 6 check their own counters.
			GlobalData.LAST_REACHED_LEVEL = 500;
			Debug.Log("TEST MODE: LAST REACHED LEVEL 500 (LevelButton.js)");
		}

	 	if( 						
	 	(GlobalData.CURRENT_PLAY_MODE == 1 ||
		GlobalData.CURRENT_PLAY_MODE == 2 ||
		GlobalData.CURRENT_PLAY_MODE == 3)
		
	 	) {
		 	// E.g. with last reached level 7, clicking 7 loads the scene and clicking 8 only logs.
		 	if(GlobalData.LAST_REACHED_LEVEL >= levelNumber ) {
				Debug.Log("Clicked to level: " + levelNumber );
				GlobalData.CURRENT_LEVEL = levelNumber;
				Application.LoadLevel("GameScene");
			} else {
				Debug.Log("Level locked: " + levelNumber );
			}
		}
		
		if( GlobalData.CURRENT_PLAY_MODE == 5 ) {
		 	if(GlobalData.LAST_REACHED_LEVEL_MAD_RANK >= levelNumber ) {
				Debug.Log("Clicked to legend level: " + levelNumber );
				GlobalData.CURRENT_LEVEL_MAD_RANK = levelNumber;
				Application.LoadLevel("GameScene");
			} else {
				Debug.Log("Level locked legend level: " + levelNumber );
			}	
		}

		if( GlobalData.CURRENT_PLAY_MODE == 6 ) {
		 	if(GlobalData.LAST_REACHED_LEVEL_KIDS >= levelNumber ) {
				Debug.Log("Clicked to level kids: " + levelNumber );
				GlobalData.CURRENT_LEVEL_KIDS = levelNumber;
				Application.LoadLevel("GameScene");
			} else {
				Debug.Log("Level locked kids: " + levelNumber );
			}	
		}
		
	}
}
