/*
 * Swings a target object like a pendulum with iTween, rotating it to +25 and then -25 degrees
 * about z, or about x when isAxisZ is off. Each swing takes moveTime, and a new one starts every
 * moveTime + waitTime.
 */
using UnityEngine;
using System;

[Serializable]
public class KillerMomentum : MonoBehaviour 
{
	public Transform momentumObject;
	public float moveTime;
	public float waitTime;
	public bool isAxisZ;
	
	private float timer;
	private bool isMoving;
	private bool isReachedDestination;
	
	
	private Vector3 rotLeft;
	private Vector3 rotRight;
	
	public KillerMomentum()
	{
		moveTime = 0.5f;
		isAxisZ = true;
	}
	
	public virtual void Start()
	{
		rotLeft = Vector3.zero;
		rotRight = Vector3.zero;
		
		if (isAxisZ)
		{
			rotLeft.z = 25;
			rotRight.z = -25;
		}
		else
		{
			rotLeft.x = 25;
			rotRight.x = -25;
		}
		
		momentumLeft();
	}
	
	public virtual void Update()
	{
		timer += Time.deltaTime;
		
		if (timer >= moveTime + waitTime)
		{
			if (isReachedDestination)
			{
				momentumRight();
			}
			else
			{
				momentumLeft();
			}
			
			timer = 0;
		}
	}
	
	public virtual void momentumLeft()
	{
		iTween.RotateTo(momentumObject.gameObject, rotLeft, moveTime);
		// The flag is set when the swing starts, not when it ends, so Update next picks the
		// opposite side.
		isReachedDestination = true;
	}
	
	public virtual void momentumRight()
	{
		iTween.RotateTo(momentumObject.gameObject, rotRight, moveTime);
		isReachedDestination = false;
	}	
}
