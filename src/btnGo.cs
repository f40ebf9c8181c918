/*
 * Runs one navigation action per click, chosen by goScene: loading a scene, quitting, or opening
 * an external page. Most cases first set CURRENT_GAME_STATUS to 1, while CREDITS, GAME_SCENE and
 * EXIT leave it unchanged. Only the main menu and play screen cases turn off banner ads, through
 * disableAds.
 */
using UnityEngine;
 
[System.Serializable]
public class btnGo : MonoBehaviour {
 public GoScenes goScene = GoScenes.MAINMENUSCREEN;
 
 
 public virtual void OnClick ()
 {
  switch(goScene) {
  case GoScenes.MAINMENUSCREEN:
   GlobalData.CURRENT_GAME_STATUS = 1;
   disableAds();
   Debug.Log("Go to Main Menu Screen");
   Application.LoadLevel("MainMenuScene");
      break;
  case GoScenes.PLAYSCREEN:
   GlobalData.CURRENT_GAME_STATUS = 1;
   disableAds();
   Debug.Log("Go to Play Screen");
   Application.LoadLevel("PlayScene");
      break;
  // Time.timeScale keeps its value across scene loads, so restarting from a pause must set it back
  // to 1 or the reloaded level would stay frozen.
  case GoScenes.GAME_RESTART:
   GlobalData.CURRENT_GAME_STATUS = 1;
   
   // Set normal game time
   Time.timeScale = 1.0f;
   
   Debug.Log("Restart Level");
   Application.LoadLevel("GameScene");
      break;
  case GoScenes.EXIT:
   Debug.Log("Exit App");
   Application.Quit();
      break;
  case GoScenes.CREDITS:
   Debug.Log("Go to Credits Scene");
   Application.LoadLevel("CreditsScene");
      break;
  case GoScenes.GAME_SCENE:
   Debug.Log("Go to Game Scene");
   Application.LoadLevel("GameScene");
      break;
  case GoScenes.SETTINGSSCREEN:
   GlobalData.CURRENT_GAME_STATUS = 1;
   Debug.Log("Go to Settings Screen");
   Application.LoadLevel("SettingsScene");
      break;
  case GoScenes.STATS:
   GlobalData.CURRENT_GAME_STATUS = 1;
   Debug.Log("Go to Stats Screen");
   Application.LoadLevel("StatisticsScene");
      break;
  case GoScenes.SECRETSCENE:
   GlobalData.CURRENT_GAME_STATUS = 1;
   Debug.Log("Go to Secret Screen");
   Application.LoadLevel("SecretScene");
      break;
  // These three link cases open a page outside the app and load no scene.
  case GoScenes.RATE_US:
   GlobalData.CURRENT_GAME_STATUS = 1;
   Debug.Log("Go to Rate URL");
   Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.mazegame");
      break;
  case GoScenes.TWITTER:
   GlobalData.CURRENT_GAME_STATUS = 1;
   Debug.Log("Go to Twitter URL");
   Application.OpenURL("https://twitter.com/ExampleGameStudio");
      break;
  case GoScenes.FACEBOOK:
   GlobalData.CURRENT_GAME_STATUS = 1;
   Debug.Log("Go to Facebook URL");
   Application.OpenURL("https://www.facebook.com/ExampleMazeGame");
      break;
  default :
      Debug.Log("Back to Main Menu Screen");
   Application.LoadLevel("MainMenuScene");
      break;
  }
 }
 
 /// <summary>
 /// Clears the global banner flag and also calls AdvertisementHandler.DisableAds, so both the flag
 /// and the handler are updated.
 /// </summary>
 public virtual void disableAds () {
  // Do not show ads for MainMenuScreenPlayScreen
  GlobalData.IS_AD_BOTTOM_BANNER_ENABLED = 0;
  AdvertisementHandler.DisableAds();
 }
}
