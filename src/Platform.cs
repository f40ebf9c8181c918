/*
 * Pushes any rigidbody entering its trigger with forceX downward and backward along the platform's
 * own axes.
 */
using UnityEngine;
using System;

[Serializable]
public class Platform : MonoBehaviour 
{
	public float forceX;
	
	public Platform()
	{
		forceX = 10000;
	}
	
	public virtual void OnTriggerEnter(Collider other)
	{
		if (other.rigidbody != null)
		{
			other.rigidbody.AddForce(transform.TransformDirection(new Vector3(0, -forceX, -forceX)));
		}
	}
}
