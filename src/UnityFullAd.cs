/*
 * Runs a rewarded video ad behind a continue button. Each frame the button is enabled only while
 * an ad is ready and Globals.AdWatched is 0. PlayUnityVideoAd shows the ad in the zone named by
 * the rewardedVideoZone player pref and stores the result in Globals.AdWatched.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class UnityFullAd : MonoBehaviour {
	public GameObject RePlayButtonADS;
	public GameObject ContinueButtonADS;
	public GameObject FaceBookButtonADS;
	public GameObject TagsButtonADS;

	public void Update(){
		if (Advertisement.isReady () && Globals.AdWatched==0) {
			ContinueButtonADS.GetComponent<Button> ().interactable = true;
				}
		else{
			ContinueButtonADS.GetComponent<Button>().interactable = false;
		}

	}

	public void PlayUnityVideoAd() {
		string Zone = PlayerPrefs.GetString("rewardedVideoZone");
		
		if(Advertisement.isReady(Zone)) {
			
			// pause stops the game while the ad plays.
			var options = new ShowOptions
			{
				pause = true,
				resultCallback = result =>
				{
					switch(result)
				{

					case ShowResult.Finished: 


							// Once the ad finishes, AdWatched becomes 1, so Update also keeps the
							// continue button disabled on later frames.
							ContinueButtonADS.GetComponent<Button>().interactable = false;
							FaceBookButtonADS.GetComponent<Button>().interactable = false;
							TagsButtonADS.GetComponent<Button>().interactable = false;
							Globals.AdWatched=1;
							break;

					case ShowResult.Failed: 

							// Failed and skipped ads store 2 and 3, which also stop Update from
							// enabling continue.
							Globals.AdWatched=2;
							break;

					case ShowResult.Skipped: 

							Globals.AdWatched=3;
							break;
				}
					
				}
			};
			Advertisement.Show(Zone,options);
		}
	}

}
