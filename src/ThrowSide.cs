/*
 * Drives a spike with iTween that shoots sideways from its parent's position and slides back on a
 * repeating timer. The parent position is read once in Start. Update keeps the spike lined up with
 * that position while it steps through the cycle.
 */
using UnityEngine;
using System;

[Serializable]
public class ThrowSide : MonoBehaviour 
{
	public Vector3 motherPos;
	public int sideHitPower;
	public bool isX;
	private float originalX;
	private float originalZ;
	
	
	public float upAmount;
	
	private float timer;
	private int startTime;
	private float spikeOutTime;
	private int spikeInTime;
	
	private bool isActivated;
	
	public ThrowSide()
	{
		sideHitPower = 500000;
		
		isX = true;
		
		upAmount = 20;
		
		startTime = 1;
		spikeOutTime = 0.25f;
		spikeInTime = 2;
	}
	
	public virtual void Start()
	{
		
		originalX = transform.position.x;
		originalZ = transform.position.z;
		
		motherPos = transform.parent.gameObject.transform.position;
		
	}
	
	public virtual void Update()
	{
		// Pins Y to the anchor every frame, and Z too when the spike pushes along X.
		Vector3 position = transform.position;
		if (isX)
			position.z = motherPos.z;
		position.y = motherPos.y;
		transform.position = position;
	
		timer += Time.deltaTime;
		
		// With the defaults, the spike goes out at 1 s over 0.25 s and comes back from 1.25 s over
		// 2 s. The cycle then restarts after 1 + 2 + 0.25 = 3.25 s.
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
		if (isX)
		{
			iTween.MoveTo(gameObject, new Vector3(motherPos.x + upAmount, motherPos.y, motherPos.z), spikeOutTime);
		}
		else
		{
			iTween.MoveTo(gameObject, new Vector3( motherPos.x, motherPos.y, motherPos.z + upAmount), spikeOutTime);
		}
		

	}
	
	
	public virtual void deActivate()
	{
		if (isX)
		{
			// Returns to the spike's own starting x or z, read in Start, rather than to the
			// parent's.
			iTween.MoveTo(gameObject, new Vector3(originalX, motherPos.y, motherPos.z), spikeInTime);
		}
		else
		{
			iTween.MoveTo(gameObject, new Vector3(motherPos.x, motherPos.y, originalZ), spikeInTime);
		}
	}	
}
