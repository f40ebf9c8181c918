/*
 * Handles the back key, read as Escape, on Android and in the Windows editor. backScene picks
 * whether the key loads a menu scene, opens an exit dialog, pauses the level or quits the app.
 */
using UnityEngine;
 
[System.Serializable]
public class btnBackKey : MonoBehaviour {
 public BackScenes backScene = BackScenes.MAINMENUSCREEN;
 public GameObject dialogBoxGameScreen;
 public GameObject dialogBoxMainMenuScreen;
 
 
 public virtual void  Update ()
 {
  if(Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.WindowsEditor )
  {
   if(Input.GetKeyDown(KeyCode.Escape))
   {
    switch(backScene) {
    case BackScenes.MAINMENUSCREEN:
        // Status 1 is set before loading, so the next scene starts in the running state rather
        // than the paused state 0.
        GlobalData.CURRENT_GAME_STATUS = 1;
     Debug.Log("Back Key (to Main Menu Screen)");
     Application.LoadLevel("MainMenuScene");
        break;
    case BackScenes.PLAYSCREEN:
        GlobalData.CURRENT_GAME_STATUS = 1;
     Debug.Log("Back Key (to Play Screen)");
     Application.LoadLevel("PlayScene");
        break;
    case BackScenes.EXIT_APP:
     Debug.Log("Show dialog box (App exit)");
     if(dialogBoxMainMenuScreen != null)
      dialogBoxMainMenuScreen.SetActive(true);
        break;
    case BackScenes.EXIT_LEVEL:
     Debug.Log("Show dialog box (Level exit)");
     // Acts only when the game is not already at status 0, so a second press while paused does
     // nothing. Setting timeScale to 0 freezes scaled time until something restores it.
     if(GlobalData.CURRENT_GAME_STATUS != 0)
     {
      // Set game status
      GlobalData.CURRENT_GAME_STATUS = 0; // Paused
      // Stop game time
      Time.timeScale = 0;
      // Set dialogBox state
      dialogBoxGameScreen.SetActive(true);
     }
        break;
    case BackScenes.EXIT_DIRECT:
     Debug.Log("Exit App");
     Application.Quit();
        break;
    default :
        Debug.Log("Back to Main Menu Screen");
     Application.LoadLevel("MainMenuScene");
        break;
    }
   }
  }
 }
}
