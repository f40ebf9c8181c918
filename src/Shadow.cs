/*
 * Resets this object's rotation to 90 degrees about x every frame.
 */
using UnityEngine;

[System.Serializable]
public class Shadow : MonoBehaviour {
	public virtual void  Update (){
		transform.rotation = Quaternion.Euler(90, 0, 0);
	}
}
