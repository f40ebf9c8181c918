/*
 * Handles the short-lived projectile fired at the ball. Update counts its lifetime and removes it
 * after selfDestructionTime seconds. When it strikes an object tagged as the ball, it raises and
 * saves the failure count, adds the level time to the stored total play time, destroys the ball
 * and reloads GameScene.
 */
using UnityEngine;

[System.Serializable]
public class BugBullet : MonoBehaviour
{
	public float selfDestructionTime;
	private float timer;
	/// <summary>
	/// Makes sure Destroy is requested once, because the object stays alive until the end of the
	/// frame and Update may run again first.
	/// </summary>
	private bool isSelfDestroyed;
		
	public BugBullet()
	{
		selfDestructionTime = 3;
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
		// Both saves run before the scene reloads, so the failure count and play time are written
		// before the level restarts.
		if (collision.transform.tag == GlobalData.TAG_BALL)
		{
			Debug.Log("Ball died");
			updateFailures();
			saveGamePlayTime();
			Destroy(collision.gameObject);
			Application.LoadLevel("GameScene");
		}
	}

	public virtual void updateFailures ()
	{
		// The count is raised only if the key exists; InitialSetUp creates that key on launch.
		if(ES2.Exists(GlobalData.KEY_NUMBER_OF_FAILURES))	
		{
			GlobalData.NUMBER_OF_FAILURES++;
			ES2.Save(GlobalData.NUMBER_OF_FAILURES, GlobalData.KEY_NUMBER_OF_FAILURES);
			Debug.Log("Saved number of failures: " + GlobalData.NUMBER_OF_FAILURES);
		}
		else
			Debug.Log("Number of failures does NOT exist!");
	}

	public virtual void saveGamePlayTime ()
	{
		// Level times under 3 are not added. Otherwise the stored total is reloaded and the level
		// time is added; a fractional time is truncated by the int cast (100 + 4.7 gives 104).
		if (GlobalData.LEVEL_FINISH_TIME >= 3)
		{
			GlobalData.TOTAL_GAME_PLAY_TIME = ES2.Load<int>(GlobalData.KEY_TOTAL_GAME_PLAY_TIME);
			GlobalData.TOTAL_GAME_PLAY_TIME = (int)(GlobalData.TOTAL_GAME_PLAY_TIME + GlobalData.LEVEL_FINISH_TIME);
			ES2.Save(GlobalData.TOTAL_GAME_PLAY_TIME, GlobalData.KEY_TOTAL_GAME_PLAY_TIME);
			Debug.Log("Saved total gameplay time (Bug Bullet): " + GlobalData.TOTAL_GAME_PLAY_TIME);
		}
	}
}
