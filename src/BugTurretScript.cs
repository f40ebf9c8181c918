/*
 * Fires a bullet prefab from a pivot at fixed intervals with a random force. Update calls Shoot
 * once Time.time passes nextShotTime, then schedules the next shot timeBetweenShots seconds later.
 */
using UnityEngine;

[System.Serializable]
public class BugTurretScript : MonoBehaviour
{
	public float bulletSpeed;
	public int bulletMinSpeed;
	public int bulletMaxSpeed;
	public Transform bulletPrefab;
	public Transform bulletPivot;
	public Transform LookAtTarget;
	public float nextShotTime;
	public float timeBetweenShots;
	public float damp;
	public AudioClip gunShot;
		
	public BugTurretScript()
	{
		bulletSpeed = 10000;
		bulletMinSpeed = 1000;
		bulletMaxSpeed = 7000;
		timeBetweenShots = 2;
		damp = 6;
	}
	
	public virtual void Start ()
	{
	}
	
	public virtual void Update()
	{
		if (Time.time > nextShotTime)
		{
			Shoot();
			nextShotTime = Time.time + timeBetweenShots;
		}
	}
	
	public virtual void Shoot ()
	{
		// Unity's integer Random.Range excludes the max, so with the defaults the force is 1000 to
		// 6999.
		bulletSpeed = Random.Range(bulletMinSpeed, bulletMaxSpeed);
		Transform newSpawn =  (Transform)Instantiate(bulletPrefab, bulletPivot.position, bulletPivot.rotation);
		// The force follows this turret's forward direction, not the pivot's rotation.
		newSpawn.rigidbody.AddForce(transform.forward * bulletSpeed);
	}
}
