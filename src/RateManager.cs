/*
 * Shows or hides the rate dialog and rate button based on the player's progress. Start loads the
 * last reached level, saving 1 if none exists, and compares it with activationLevel. Both objects
 * are activated when the level is at or above the threshold and deactivated otherwise. With the
 * default of 20, a stored level of 25 shows them and a fresh install at level 1 hides them.
 */
using UnityEngine;

[System.Serializable]
public class RateManager : MonoBehaviour
{
	public Transform rateDialog;
	public Transform rateButton;
	public int activationLevel;
	private int lastReachedLevel;
	
	public RateManager()
	{
		activationLevel = 20;
	}
	
	public virtual void Start()
	{
		if(ES2.Exists(GlobalData.KEY_LAST_REACHED_LEVEL))	
		{
			GlobalData.LAST_REACHED_LEVEL = ES2.Load<int>(GlobalData.KEY_LAST_REACHED_LEVEL);
			lastReachedLevel = GlobalData.LAST_REACHED_LEVEL;
			Debug.Log("Load last reached level (RateManager): " + GlobalData.LAST_REACHED_LEVEL);
		}
		else
		{
			ES2.Save(1, GlobalData.KEY_LAST_REACHED_LEVEL);
			GlobalData.LAST_REACHED_LEVEL = 1;
			// The chained assignment sets both the global and the local copy to 1.
			lastReachedLevel = GlobalData.LAST_REACHED_LEVEL = 1;
			Debug.Log("First launch - last reached level (RateManager): " + GlobalData.LAST_REACHED_LEVEL);
		}
		
		if (lastReachedLevel >= activationLevel)
		{
			Debug.Log("Rate features activated, last level:" + lastReachedLevel);
			rateDialog.gameObject.SetActive(true);
			rateButton.gameObject.SetActive(true);
		}
		else
		{
			Debug.Log("Rate features NOT activated, last level:" + lastReachedLevel);
			rateDialog.gameObject.SetActive(false);
			rateButton.gameObject.SetActive(false);
		}
	}
}
