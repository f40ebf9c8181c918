/*
 * Raises a spike upAmount above its parent's position and lowers it back to its own starting
 * height, on a repeating iTween timer. Its x and z stay pinned to the parent position read in
 * Start.
 */
using UnityEngine;
using System;

[Serializable]
public class ThrowUp : MonoBehaviour 
{
	public Vector3 motherPos;
	public int upHitPower;
	public float upAmount;
	public float spikeOutTime;
	public int spikeInTime;
	public int startTime;

	private float originalY;
	private float timer;

	private bool isActivated;

	public ThrowUp()
	{
		upHitPower = 250000;
		
		upAmount = 10;
      
		spikeOutTime = 0.25f;
		spikeInTime = 2;
		startTime = 2;
	}
	
	public virtual void Start()
	{
		originalY = transform.position.y;

		motherPos = transform.parent.gameObject.transform.position;

	}
	
	public virtual void Update()
	{
		Vector3 position = transform.position;
		position.x = motherPos.x;
		position.z = motherPos.z;
		transform.position = position;
		
		timer += Time.deltaTime;
		
		// With the defaults, the spike rises at 2 s over 0.25 s and lowers from 2.25 s over 2 s.
		// The cycle then restarts after 2 + 2 + 0.25 = 4.25 s.
		if (timer > startTime && !isActivated)
		{
			activate();
			isActivated = true;
		}
		if (timer > startTime + spikeOutTime && isActivated)
		{
			deActivate();
		}
		if (timer > (startTime + spikeInTime  + spikeOutTime))
		{
			timer = 0;
			isActivated = false;
		}
	}
	
	public virtual void activate()
	{	
		iTween.MoveTo(gameObject, new Vector3(motherPos.x, motherPos.y + upAmount, motherPos.z), spikeOutTime);
	}
	
	
	public virtual void deActivate()
	{
		iTween.MoveTo(gameObject, new Vector3(motherPos.x, originalY, motherPos.z), spikeInTime);
	}	
}
