/*
 * Turns off the banner ad when the play scene starts, by clearing the flag and then disabling ads.
 */
using UnityEngine;

[System.Serializable]
public class adManagerPlayScene : MonoBehaviour
{
	public virtual void Start()
	{
		GlobalData.IS_AD_BOTTOM_BANNER_ENABLED = 0;
		AdvertisementHandler.DisableAds();
	}
	
	public virtual void Update()
	{
		
	}
}
