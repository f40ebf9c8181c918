/*
 * Moves an object back and forth between two marker transforms with iTween. Each leg takes
 * moveTime, and a new leg starts every moveTime + waitTime (6 s with the defaults). Marker
 * positions are read at the start of each leg.
 */
using UnityEngine;
using System;

[Serializable]
public class LazerWayKiller : MonoBehaviour 
{
	public Transform startObject;
	public Transform endObject;
	public Transform lazerObject;

	public float moveTime;
	public float waitTime;

	private float timer;
	private bool isMoving;
	private bool isReachedDestination;

	public LazerWayKiller()
	{
		moveTime = 4;
		waitTime = 2;
	}

	public virtual void Start()
	{
		moveToDestination();
	}

	public virtual void Update()
	{
		timer += Time.deltaTime;

		if (timer >= moveTime + waitTime)
		{
			if (isReachedDestination)
			{
				moveToBeginning();
			}
			else
			{
				moveToDestination();
			}

			timer = 0;
		}
	}

	public virtual void moveToDestination()
	{
		iTween.MoveTo(lazerObject.gameObject, endObject.position, moveTime);
		// The flag flips when the leg begins, so Update sends the next leg the other way.
		isReachedDestination = true;
	}

	public virtual void moveToBeginning()
	{
		iTween.MoveTo(lazerObject.gameObject, startObject.position, moveTime);
		isReachedDestination = false;
	}	
}
