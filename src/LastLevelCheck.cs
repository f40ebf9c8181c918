/*
 * At scene start, tests whether the current level in play modes 1 to 3 has reached 300.
 */
using UnityEngine;
 
[System.Serializable]
public class LastLevelCheck : MonoBehaviour {
 
 public virtual void Start () {
  if(GlobalData.CURRENT_PLAY_MODE == 1 ||
    GlobalData.CURRENT_PLAY_MODE == 2 || 
    GlobalData.CURRENT_PLAY_MODE == 3)
  {
   if(GlobalData.CURRENT_LEVEL + 1 >= 300)
   {
   }
  }
 }
 
 public virtual void Update () {
 }
}
