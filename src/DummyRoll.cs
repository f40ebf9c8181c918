/*
 * Drives a rigidbody from device tilt the same way DummyBall does. Readings under 0.005 in
 * magnitude are zeroed, the body is stopped when both axes are zero, tilt force is applied only
 * below a height of 5, and in the Windows editor the arrow keys add 200-unit pushes. Unlike
 * DummyBall, it handles no collisions.
 */
using UnityEngine;
using System;

[Serializable]
public class DummyRoll : MonoBehaviour 
{
	public float speed;
	public bool isVertical;
	
	private Vector3 tilt;
	private float circ;
	private bool stopPositiveX;
	private bool stopPositiveZ;
	private bool stopNegativeX;
	private bool stopNegativeZ;
	private float stopRange;
	
	public DummyRoll()
	{
		speed = 2000.0f;
		tilt = Vector3.zero;
		stopRange = 0.005f;
	}
	
	public virtual void Start()
	{
		rigidbody.collisionDetectionMode = CollisionDetectionMode.Continuous;
		circ = 2.0f * Mathf.PI * collider.bounds.extents.x;
	}
	
	public virtual void FixedUpdate()
	{
		tilt.z = Input.acceleration.y;
		tilt.x = Input.acceleration.x;
		
		
		
		// Together with the negative-side check, this keeps only readings whose magnitude is at
		// least stopRange.
		if(tilt.x >= stopRange || tilt.x <= 0)
		{
		}
		else
		{
			tilt.x = 0;
		}
		
		if(tilt.z >= stopRange || tilt.z <=0)
		{
		}
		else
		{
			tilt.z = 0;
		}
		
		if(tilt.x <= -stopRange || tilt.x >= 0)
		{
		}
		else
		{
			tilt.x = 0;
		}
		
		if(tilt.z <= -stopRange || tilt.z >= 0)
		{
		}
		else
		{
			tilt.z = 0;
		}
		
		
		// At a height of 5 or more, no tilt force is applied and velocity is left alone, so the
		// body moves under physics alone.
		if (transform.position.y >= 5)
		{
			
		}
		else
		{
			if (tilt.x == 0 && tilt.z == 0)
			{
				rigidbody.velocity = Vector3.zero;
			}else
			{
				rigidbody.AddForce( (tilt * speed * Time.deltaTime ) );
			}
		}
		


		int keyForce = 200;
		
		if (Application.platform == RuntimePlatform.WindowsEditor)
		{
			
			if (transform.position.y >= 5)
			{
				
			}
			else
			{
				
				if (Input.GetKey("left"))
				{
					rigidbody.AddForce(-Vector3.right * keyForce);
				}
				
				if (Input.GetKey("right"))
				{
					rigidbody.AddForce(-Vector3.left * keyForce);
				}
				
				if (Input.GetKey("up"))
				{
					rigidbody.AddForce(-Vector3.back * keyForce);
				}
				
				if (Input.GetKey("down"))
				{
					rigidbody.AddForce(-Vector3.forward * keyForce);
				}
			}
		}
		
		// Keeps the rigidbody from sleeping between inputs.
		rigidbody.WakeUp();
	}
}
