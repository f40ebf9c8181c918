using UnityEngine;
 
[System.Serializable]
public class BallSensitivity : MonoBehaviour {
 // In Unity editor
 public UISlider slider;
 public Transform ball;
 
 private Ball ballScript;
 private float speedConstant = 2000.0f;
 private float speedConstantValue = 0.5f;
 
 
 public virtual void  Start ()
 {
  
  // Check saved data
  if(ES2.Exists(GlobalData.KEY_BALL_SENSITIVITY))
  {
   // A stored value overrides the slider's editor value, so the slider shows the last saved
   // sensitivity.
   slider.sliderValue = ES2.Load<float>(GlobalData.KEY_BALL_SENSITIVITY);
    
  }
  // If not, save slider value
  else
  {
   // First run stores the editor default so later loads and BallSetUp find the key.
   ES2.Save(slider.sliderValue, GlobalData.KEY_BALL_SENSITIVITY);
  }

  // Start set up
  //
  ballScript = ball.GetComponent<Ball>(); // Ball script component
  ballScript.speed = speedConstant; // Init default value
  
  // Slider custom value calculation
  // Speed is slider*2000/0.5, i.e. slider*4000: slider 0.5 gives 2000, slider 1 gives 4000.
  ballScript.speed = (slider.sliderValue*speedConstant)/speedConstantValue;
 }


 
 /// <summary>
 /// Press and click both recompute and save, so the value is kept even if only one event fires.
 /// </summary>
 public virtual void OnPress ()
 {
  // Slider custom value calculation
  ballScript.speed = (slider.sliderValue*speedConstant)/speedConstantValue;
  
  Debug.Log("Ball Sensitivity: "+ballScript.speed);
  
  // Assurance check and save
  assuranceCheckAndSave();
 }


 
 public virtual void OnClick ()
 {
  // Slider custom value calculation
  ballScript.speed = (slider.sliderValue*speedConstant)/speedConstantValue;
  
  Debug.Log("Ball Sensitivity: "+ballScript.speed);
  
  // Assurance check and save
  assuranceCheckAndSave();
 }


 
 /// <summary>
 /// Speeds at or above 4200 become 4000, and speeds at or below 0 become 200; only the slider value
 /// is saved, not the adjusted speed.
 /// </summary>
 public virtual void assuranceCheckAndSave () {
  // Assurance check
  if(ballScript.speed >= (speedConstant*2.1f))
  {
   ballScript.speed = 4000.0f;
   Debug.Log("Assurance Check Ball Sensitivity: "+ballScript.speed);
  }
  if(ballScript.speed <= 0)
  {
   ballScript.speed = 200.0f;
   Debug.Log("Assurance Check Ball Sensitivity: "+ballScript.speed);
  }
  
  // To save
  ES2.Save(slider.sliderValue, GlobalData.KEY_BALL_SENSITIVITY);
  Debug.Log("Saved ball sensitivity: "+"(Speed: "+ ballScript.speed + " Slider Val.: "+ slider.sliderValue +")");
 }
}
