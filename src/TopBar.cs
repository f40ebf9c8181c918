/*
 * Counts time since the scene started, shows it, and each frame copies it to
 * GlobalData.LEVEL_FINISH_TIME, which the results dialog reads. Each frame it also fills the stars
 * and level labels according to the play mode.
 */
using UnityEngine;
 
[System.Serializable]
public class TopBar : MonoBehaviour {
 // In Unity editor
 public UILabel lblTime;
 public UILabel lblStars;
 public UILabel lblLevel;
 private float timeCounter;
 
 
 public virtual void Start () {
  timeCounter = 0; // Initial counter value
 }
 
 
 public virtual void Update () {
  // Uses scaled frame time, so a pause that sets Time.timeScale to 0 freezes the counter.
  timeCounter += Time.deltaTime;
  lblTime.text = "Time: " + timeCounter.ToString("F1");
  
  GlobalData.LEVEL_FINISH_TIME = timeCounter; // Update time counter
  
  // Set up stars label text
  if(GlobalData.CURRENT_PLAY_MODE == 1 ||
    GlobalData.CURRENT_PLAY_MODE == 2 ||
    GlobalData.CURRENT_PLAY_MODE == 3)
  {
   // Modes 1 to 3 share these labels. A mode outside 1 to 6 matches no branch, so both labels keep
   // whatever text they already had.
   lblStars.text = "Stars: " + GlobalData.COLLECTED_STARS+"/3";
  }
  else if(GlobalData.CURRENT_PLAY_MODE == 4)
  {
   lblStars.text = "Your Best: " + GlobalData.BEST_CHALLENGE_NUMBER;
  }
  else if(GlobalData.CURRENT_PLAY_MODE == 5)
  {
   lblStars.text = "You are a Legend!";
  }
  else if(GlobalData.CURRENT_PLAY_MODE == 6)
  {
   lblStars.text = "Hello Kids!";
  }
  
  // Set up level label text
  if(GlobalData.CURRENT_PLAY_MODE == 1 ||
    GlobalData.CURRENT_PLAY_MODE == 2 ||
    GlobalData.CURRENT_PLAY_MODE == 3)
  {
   lblLevel.text = "Level: " + GlobalData.CURRENT_LEVEL;
  }
  else if(GlobalData.CURRENT_PLAY_MODE == 4)
  {
   lblLevel.text = "Current: " + GlobalData.CURRENT_BEST_CHALLENGE_NUMBER;
  }
  else if(GlobalData.CURRENT_PLAY_MODE == 5)
  {
   lblLevel.text = "Level: " + GlobalData.CURRENT_LEVEL_MAD_RANK;
  }
  else if(GlobalData.CURRENT_PLAY_MODE == 6)
  {
   lblLevel.text = "Level: " + GlobalData.CURRENT_LEVEL_KIDS;
  }
 }
}
