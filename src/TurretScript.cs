/*
 * Turret that turns smoothly toward the object named "Ball" and fires a bullet every
 * timeBetweenShots seconds. Start finds the target once. Update turns the turret and fires when
 * the timer runs out. Shoot pushes the bullet along the turret's current forward direction at a
 * fixed force.
 */
using UnityEngine;

[System.Serializable]
public class TurretScript : MonoBehaviour
{
	public float bulletSpeed;
	public Transform bulletPrefab;
	public Transform bulletPivot;
	public Transform LookAtTarget;
	public float nextShotTime;
	public float timeBetweenShots;
	public float damp;
	public AudioClip gunShot;
		
	public TurretScript()
	{
		bulletSpeed = 10000;
		timeBetweenShots = 2;
		damp = 6;
	}
	
	public virtual void Start ()
	{
		LookAtTarget = GameObject.Find("Ball").transform;
	}
	
	public virtual void Update()
	{
		// This check skips turning once the ball is destroyed, but firing continues.
		if(LookAtTarget)
		{
			Quaternion rotation = Quaternion.LookRotation(LookAtTarget.position - transform.position);
			// The turn covers a fraction of Time.deltaTime × damp of the remaining angle each
			// frame; at 60 fps with damp 6, that is 0.1 per frame.
			transform.rotation = Quaternion.Slerp(transform.rotation , rotation , Time.deltaTime * damp);
		}
		
		if (Time.time > nextShotTime)
		{
			Shoot();
			nextShotTime = Time.time + timeBetweenShots;
		}
	}
	
	public virtual void Shoot ()
	{
		Transform newSpawn =  (Transform)Instantiate(bulletPrefab, bulletPivot.position, bulletPivot.rotation);
		newSpawn.rigidbody.AddForce(transform.forward * bulletSpeed);
	}
}
