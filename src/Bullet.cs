/*
 * Projectile that destroys itself on any collision or trigger contact, or after
 * selfDestructionTime seconds (10 by default), whichever happens first.
 */
using UnityEngine;

[System.Serializable]
public class Bullet : MonoBehaviour
{
	public float selfDestructionTime;
	private float timer;
	private bool isSelfDestroyed;
		
	public Bullet()
	{
		selfDestructionTime = 10;
	}
	
	public virtual void Update()
	{
		timer += Time.deltaTime;
		
		if (!isSelfDestroyed && timer > selfDestructionTime)
		{
			isSelfDestroyed = true;
			Destroy(this.gameObject);
		}
	}
	
	public virtual void OnCollisionEnter(Collision collision)
	{
		Destroy(this.gameObject);
	}
	
	public virtual void OnTriggerEnter(Collider other)
	{
		Destroy(this.gameObject);
	}
}
