/*
 * At scene start, shows or hides the galaxy and fence objects, each shown when its GlobalData flag
 * is nonzero.
 */
using UnityEngine;
 
[System.Serializable]
public class QualitySettings : MonoBehaviour {
 // In Unity editor
 public Transform objGalaxy;
 public Transform objFence;
 
 public virtual void Start () {
  // Set Galaxy
  if(GlobalData.IS_GALAXY_ON != 0)
   objGalaxy.gameObject.SetActive(true);
  else
   objGalaxy.gameObject.SetActive(false);
  
  // Set Fence
  if(GlobalData.IS_FENCE_ON != 0)
   objFence.gameObject.SetActive(true);
  else
   objFence.gameObject.SetActive(false);
 }
}
