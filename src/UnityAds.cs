/*
 * Initializes Unity Ads at Awake when the platform supports them, and otherwise logs a message.
 */
using UnityEngine;
using UnityEngine.Advertisements;



public class UnityAds : MonoBehaviour {

	void Awake() {
		if (Advertisement.isSupported){
			Advertisement.allowPrecache = true;
			// The second argument turns test mode off.
			Advertisement.Initialize ("YOUR_UNITY_ADS_GAME_ID", false);
			
		}else {
			Debug.Log("Platform not supported");
		}
	}
}
