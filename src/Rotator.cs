/*
 * Spins its object every frame while isActive, at the set degrees per second on each axis, which
 * is 200 about y by default.
 */
using UnityEngine;
using System;

[Serializable]
public class Rotator : MonoBehaviour {

	public bool isActive;

	public float speedX;
	public float speedY;
	public float speedZ;

	public Rotator()
	{
		isActive = true;

		speedX = 0;
		
		speedY = 200;
		
		speedZ = 0;
		
	}

	public virtual void Update()
	{
		if (isActive)
		{
			transform.Rotate(Time.deltaTime * speedX, Time.deltaTime * speedY, Time.deltaTime * speedZ);
		}
	}
}
