using UnityEngine;
 
[System.Serializable]
public class BallSetUp : MonoBehaviour {
 public Transform ball;
 
 private Ball ballScript;
 private float chosenRatioValue = 0.5f;
 private float speedConstant = 2000.0f;
 private float speedConstantValue = 0.5f;
 
 
 public virtual void  Start ()
 {
  
  // Check saved data
  if(ES2.Exists(GlobalData.KEY_BALL_SENSITIVITY))
  {
   // Reads the same key BallSensitivity writes, so the settings slider sets the in-game speed.
   chosenRatioValue = ES2.Load<float>(GlobalData.KEY_BALL_SENSITIVITY);
    
  }
  // If not, save slider value
  else
  {
   // With no saved value, 0.5 is stored, which gives the default speed of 2000.
   ES2.Save(chosenRatioValue, GlobalData.KEY_BALL_SENSITIVITY);
  }

  // Start set up
  //
  ballScript = ball.GetComponent<Ball>(); // Ball script component
  ballScript.speed = speedConstant; // Init default value
  
  // Slider custom value calculation
  // Same formula as BallSensitivity: ratio*4000, so the default ratio 0.5 gives 2000.
  ballScript.speed = (chosenRatioValue*speedConstant)/speedConstantValue;
  
  Debug.Log("Initial Ball Sensitivity: "+ballScript.speed);
 }
}
