using UnityEngine;

// Attach to an object with a rigidbody and set max velocity
[System.Serializable]
[RequireComponent(typeof(Rigidbody))]
public class VelocityLimiter : MonoBehaviour {
	private Rigidbody rb;
	public float maxVelocity;
	private float sqrMaxVelocity;

	public virtual void  Awake (){
		// Grab rigidbody on awake
		rb = rigidbody;
		// Change the limit through this method, or the squared limit goes stale.
		SetMaxVelocity(maxVelocity);
	}

	public virtual void SetMaxVelocity ( float maxVelocity ){
		// You can change max velocity using this function
		this.maxVelocity = maxVelocity;
		// Squared once here so FixedUpdate avoids a square root; a limit of 10 stores 100.
		sqrMaxVelocity = maxVelocity * maxVelocity;
	}
	 
	public virtual void  FixedUpdate (){
		// Get the current velocity
		Vector3 v = rb.velocity;
		
		// If we've extended our maximum then reign in
		if (v.sqrMagnitude > sqrMaxVelocity)
			rb.velocity = v.normalized * maxVelocity;
	}
}
