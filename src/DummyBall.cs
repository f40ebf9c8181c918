/*
 * Rolls a physics ball from device tilt on each physics step, and adds arrow-key forces when
 * running in the Windows editor. Accelerometer x and y drive world x and z, small readings are
 * zeroed, and input is applied only while the ball is below a height of 5. When the ball touches
 * another object tagged as the ball, that object is destroyed and GameScene is reloaded.
 */
using UnityEngine;
using System;

[Serializable]
public class DummyBall : MonoBehaviour 
{
	public float speed;
	
	private Vector3 tilt;
	private float circ;
	private bool stopPositiveX;
	private bool stopPositiveZ;
	private bool stopNegativeX;
	private bool stopNegativeZ;
	private float stopRange;
	
	public DummyBall()
	{
		speed = 2000.0f;
		tilt = Vector3.zero;
		stopRange = 0.005f;
	}
	
	public virtual void Start()
	{
		rigidbody.collisionDetectionMode = CollisionDetectionMode.Continuous;
		// Circumference 2πr, taking r as half the collider's world bounds width on x.
		circ = 2.0f * Mathf.PI * collider.bounds.extents.x;
	}
	
	public virtual void OnCollisionEnter(Collision collision) 
	{
		if (collision.transform.tag == GlobalData.TAG_BALL) 
		{
			Debug.Log("Ball died");
			Destroy(collision.gameObject);
			Application.LoadLevel("GameScene");
		}
	}

	public virtual void FixedUpdate()
	{
		tilt.z = Input.acceleration.y;
		tilt.x = Input.acceleration.x;
		
		
		
		// This check and the negative-side check below together zero any reading whose magnitude
		// is under stopRange: 0.003 or -0.004 become 0, while 0.006 is kept.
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
				// Inside FixedUpdate, Time.deltaTime is the fixed step, so with a 0.02 s step a
				// 0.1 tilt on x gives 0.1 × 2000 × 0.02 = 4 units of force.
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
			
			// The direction vectors are negated, so left pushes toward -x, right toward +x, up
			// toward +z and down toward -z.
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
		
		
		rigidbody.WakeUp();
	}
}
