/*
 * Rolls the ball by device tilt each physics step, turning accelerometer x and y into force along
 * world x and z. Tiny readings are zeroed and no tilt stops the ball dead, while at height 5 or
 * above tilt adds no force. In the Windows editor arrow keys also push it, and each hit plays a
 * sound scaled by speed.
 */
using UnityEngine;

[System.Serializable]
public class Ball : MonoBehaviour {
	public float speed = 2000f;
	private Vector3 tilt = Vector3.zero;
	private float  circ;
	private bool  stopPositiveX;
	private bool  stopPositiveZ;
	private bool  stopNegativeX;
	private bool  stopNegativeZ;
	private float stopRange = 0.005f;

	public virtual void  Start (){
		rigidbody.collisionDetectionMode = CollisionDetectionMode.Continuous;
		circ = 2.0f * Mathf.PI * collider.bounds.extents.x;
	}

	public virtual void FixedUpdate (){
		rigidbody.WakeUp();
		tilt.z = Input.acceleration.y;
		tilt.x = Input.acceleration.x;
		tilt.y = 0;
		
		transform.eulerAngles = Vector3.zero;
		
		// These four checks zero any axis whose reading lies strictly between -stopRange and
		// stopRange; e.g. x = 0.003 fails this test and becomes 0, and x = -0.003 passes here but
		// is zeroed by the third check.
		if( tilt.x >= stopRange  || tilt.x <= 0  )
		{
			// positive x and/or negative z
		}
		else 
			tilt.x = 0;
		if( tilt.z >= stopRange || tilt.z <= 0 )		
		{	
			// positive z and/or positive x
		} else 
			tilt.z = 0;
		if( tilt.x <= -stopRange  || tilt.x >= 0  )
		{
			// negative z and/or positive x
		} else 
			tilt.x = 0;
		if( tilt.z <= -stopRange  || tilt.z >= 0  )
		{
			//  negative x and/or negative z
		} else 
			tilt.z = 0;
		if( transform.position.y >= 5 ) {
			
		} else {
			if( tilt.x == 0 && tilt.z == 0 )
			{
				// Clearing velocity, not just withholding force, makes the ball halt as soon as
				// the device is level.
				rigidbody.velocity = Vector3.zero;

			} else {
				rigidbody.AddForce(tilt * speed * Time.deltaTime);

			}
		}
		
		// keyboard control if on PC
		if( Application.platform == RuntimePlatform.WindowsEditor )
		{
			int keySpeed = 200;
			if( transform.position.y >= 5 ) {
				
			} else {
				if (Input.GetKey ("left")){
					// The negated vectors work out as: -right is left, -left is right, -back is
					// forward, -forward is back; key force is not scaled by deltaTime.
					rigidbody.AddForce (-Vector3.right * keySpeed);  
				 }
				 if (Input.GetKey ("right")){
					rigidbody.AddForce (-Vector3.left * keySpeed); 
				 }
				 if (Input.GetKey ("up")){
					rigidbody.AddForce (-Vector3.back * keySpeed);
				 }
				 if (Input.GetKey ("down")){
					rigidbody.AddForce (-Vector3.forward * keySpeed); 
				 }
			}
		}
	}

	public virtual void OnCollisionEnter (Collision collision) 
	{
		if (GlobalData.IS_SOUNDFX_ON == 1 && collision.transform.tag != GlobalData.TAG_MAZE_BOTTOM)
		{		
			if ( audio != null ) 
			{
				// Volume is set before Play so it matches the impact speed; e.g. speed 27 gives
				// 0.04.
				setVolume();
				audio.Play();
			} 
			else
				Debug.Log("Audio Null!");
		}
	}

	public virtual void setVolume (){
		if (rigidbody.velocity.magnitude < 20 )
			audio.volume = 0;
		else if (rigidbody.velocity.magnitude < 25 )
			audio.volume = 0.02f;
		else if (rigidbody.velocity.magnitude < 30 )
			audio.volume = 0.04f;
		else if (rigidbody.velocity.magnitude < 40 )
			audio.volume = 0.06f;
		else if (rigidbody.velocity.magnitude < 55 )
			audio.volume = 0.08f;
		else if (rigidbody.velocity.magnitude >= 55 )
			audio.volume = 0.1f;
		else
			audio.volume = 0;
	}
}
