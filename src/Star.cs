/*
 * Pickup that adds one to GlobalData.COLLECTED_STARS and destroys itself when the ball touches it.
 */
using UnityEngine;
using System;

[Serializable]
public class Star : MonoBehaviour 
{

	public virtual void OnTriggerEnter(Collider other)
	{
		
		if (other.transform.tag == GlobalData.TAG_BALL) 
		{
			GlobalData.COLLECTED_STARS++;
			Debug.Log("Collected Stars: " + GlobalData.COLLECTED_STARS);

			Destroy(gameObject);
		}		
	}
}
