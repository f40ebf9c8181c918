/*
 * Sets the caption of the next button and, on click, advances the level counter of the current
 * play mode and reloads the game scene. When the last level of the sequence is done, it leaves the
 * sequence instead. Each mode has its own counter and limit.
 */
using UnityEngine;
 
[System.Serializable]
public class btnNextLevel : MonoBehaviour {
 // In Unity editor
 public UILabel lblNextButton;
 
 public virtual void Start () {
  // Check last level of Normal sequence
  if(GlobalData.CURRENT_PLAY_MODE <= 3 && GlobalData.CURRENT_LEVEL >= 300)
  {
   lblNextButton.text = "Secret";
  }
  else
  {
   lblNextButton.text = "Next Level";
  }
 }
 
 public virtual void OnClick ()
 {
  if(GlobalData.CURRENT_PLAY_MODE == 1 ||
    GlobalData.CURRENT_PLAY_MODE == 2 ||
    GlobalData.CURRENT_PLAY_MODE == 3)
  {
   // Level 299 advances to 300 and reloads GameScene. At level 300 the sum reaches 301, so
   // SecretScene loads instead, matching the "Secret" caption Start set.
   if(GlobalData.CURRENT_LEVEL + 1 >= 301)
   {
    // Last level finished: Load special scene
    Debug.Log("GAME END: Load Screet Letter");
    Application.LoadLevel("SecretScene");
   }
   else
   {
    GlobalData.CURRENT_LEVEL++;
    Debug.Log("Loading next level: "+GlobalData.CURRENT_LEVEL);
    Application.LoadLevel("GameScene");
   }
  }
  else if(GlobalData.CURRENT_PLAY_MODE == 4)
  {
   // Clicks in mode 4 do nothing.
   return;
  }
  else if(GlobalData.CURRENT_PLAY_MODE == 5)
  {
   // Legend levels stop after rank 20 and kid levels after 100. Both then return to the main menu
   // without changing their counter.
   if(GlobalData.CURRENT_LEVEL_MAD_RANK + 1 >= 21)
   {
    // Last level finished:
    Debug.Log("GAME END: Legend Levels");
    Application.LoadLevel("MainMenuScene");
   }
   else
   {
    GlobalData.CURRENT_LEVEL_MAD_RANK++;
    Debug.Log("Loading next level mad rank: "+GlobalData.CURRENT_LEVEL_MAD_RANK);
    Application.LoadLevel("GameScene");
   }
  }
  else if(GlobalData.CURRENT_PLAY_MODE == 6)
  {
   if(GlobalData.CURRENT_LEVEL_KIDS + 1 >= 101)
   {
    // Last level finished:
    Debug.Log("GAME END: Kid Levels");
    Application.LoadLevel("MainMenuScene");
   }
   else
   {
    GlobalData.CURRENT_LEVEL_KIDS++;
    Debug.Log("Loading next level kids: "+GlobalData.CURRENT_LEVEL_KIDS);
    Application.LoadLevel("GameScene");
   }
  }
 }
}
