/*
 * Trigger volume that ends an attempt when the ball enters. It destroys the ball, saves the
 * failure count and total play time with ES2, and then reloads GameScene.
 */
using UnityEngine;
using System;

[Serializable]
public class KillBall : MonoBehaviour 
{

	public virtual void OnTriggerEnter(Collider other)
	{

		if (other.transform.tag == GlobalData.TAG_BALL) 
		{
			Debug.Log("Ball died");
			Destroy(other.gameObject);
			updateFailures();
			saveGamePlayTime();
			reLoad();
		}		
	}


	public virtual void updateFailures()
	{
		// When the key has never been saved, the in-memory count is not incremented either.
		if (ES2.Exists(GlobalData.KEY_NUMBER_OF_FAILURES)) 
		{
			GlobalData.NUMBER_OF_FAILURES++;

			ES2.Save(GlobalData.NUMBER_OF_FAILURES, GlobalData.KEY_NUMBER_OF_FAILURES);	
			Debug.Log("Saved number of failures: " + GlobalData.NUMBER_OF_FAILURES);
		} 
		else 
		{
			Debug.Log("Number of failures does NOT exist!");
		}
	}
	
	//============================================================
	public virtual void saveGamePlayTime()
	{

		// Attempts shorter than 3 seconds are not added. For example, a stored 120 plus 7.8
		// seconds saves (int)127.8 = 127, dropping the fraction.
		if (GlobalData.LEVEL_FINISH_TIME >= 3 )
		{
			GlobalData.TOTAL_GAME_PLAY_TIME = ES2.Load<int>(GlobalData.KEY_TOTAL_GAME_PLAY_TIME);
			GlobalData.TOTAL_GAME_PLAY_TIME = (int)(GlobalData.TOTAL_GAME_PLAY_TIME + GlobalData.LEVEL_FINISH_TIME);
			
			ES2.Save(GlobalData.TOTAL_GAME_PLAY_TIME,GlobalData.KEY_TOTAL_GAME_PLAY_TIME);	
			Debug.Log("Saved total gameplay time (Kill Ball): " + GlobalData.TOTAL_GAME_PLAY_TIME);
		}
	}
	//============================================================

	public virtual void reLoad()
	{
		Application.LoadLevel("GameScene");
	}
}
