using UnityEngine;
 
[System.Serializable]
public class btnPauseResume : MonoBehaviour {
 public Modes mode = Modes.PAUSE;
 public GameObject dialogBox;
 
 // To set Default Action
 public virtual void OnClick ()
 {
  switch(mode) {
  case Modes.PAUSE:
   // Set game status
   GlobalData.CURRENT_GAME_STATUS = 0; // Paused
   // Stop game time
   Time.timeScale = 0;
   // Set dialogBox state
   dialogBox.SetActive(true);
      break;
  case Modes.RESUME:
   // Set game status
   GlobalData.CURRENT_GAME_STATUS = 1; // Start
   // Set normal game time
   Time.timeScale = 1.0f;
   // Set dialogBox state
   dialogBox.SetActive(false);
   break;
  default :
      Debug.Log("No Action!");
      break;
  }
 }
}
