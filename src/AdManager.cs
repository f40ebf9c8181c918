/*
 * Enables ads only once: the first Start that finds the global flag at 0 sets it to 1 and enables
 * ads, and later Starts just log.
 */
using UnityEngine;

[System.Serializable]
public class AdManager : MonoBehaviour {
	
	// Use this for initialization
	public virtual void  Start (){
        if (GlobalData.IS_AD_BOTTOM_BANNER_ENABLED == 0)
        {
            Debug.Log("ADS: Enabling bottom banner...");
            GlobalData.IS_AD_BOTTOM_BANNER_ENABLED = 1;

            AdvertisementHandler.EnableAds();

        }
        else
            Debug.Log("ADS: No need enabling bottom banner...");
	}
	
}
