/*
 * Blinks objectOnOff in a repeating cycle. activate hides it after startTime seconds, deActivate
 * shows it again offTime seconds later, and onTime after that the timer restarts. With the
 * defaults it is hidden for 2 seconds out of every 4.25.
 */
using UnityEngine;
 
[System.Serializable]
public class TimerOnOff : MonoBehaviour {
 public GameObject objectOnOff; // Game object
 public float onTime = 0.25f;
 public int offTime = 2;
 public int startTime = 2;
 private float timer = 0.0f;
 private bool isActivated = false;
 
 public virtual void  Update ()
 {
  
  timer = timer + Time.deltaTime;
  if ((timer > startTime) && !isActivated)
  {
   activate();
   isActivated = true;
  }
  
  if ((timer > (startTime+offTime)) && isActivated)
   deActivate();
  
  if ((timer > (startTime+offTime+onTime)))
  {
   timer = 0;
   isActivated = false;
  }
 }

 public virtual void activate () {
  objectOnOff.SetActive(false);
 }

 public virtual void deActivate () {
  objectOnOff.SetActive(true);
 }
}
