/*
 * Loads the scene named in Globals.NextLevelName in the background but holds it back from
 * activating. It swaps the message for a tap prompt once loading is nearly done, and a press then
 * lets the scene activate.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class Asynco : MonoBehaviour {

	// Use this for initialization
	void Start () {
		async = Application.LoadLevelAsync (Globals.NextLevelName);
		async.allowSceneActivation = false;
		StartCoroutine(LoadLevelProgress(async));
	}

		public int Loadyet;
		public Text messageSays;
		private AsyncOperation async;
		IEnumerator LoadLevelProgress(AsyncOperation async){
			while (!async.isDone) {
				Debug.Log ("Loading " + async.progress);
				// While allowSceneActivation is false, Unity stops progress at 0.9 and isDone
				// stays false, so this break is what ends the loop.
				if(async.progress >= 0.9f) {
					break;
				}
				yield return null;
			}
			Loadyet = 1;
			Debug.Log ("Loading complete");
		}
		public void Update(){
		// Loadyet goes from 0 to 1 when the coroutine ends and then to 2 here, so the text is set
		// only once.
		if (Loadyet == 1) {
			messageSays.text = "Tap to start";
			Loadyet=2;
		
		}
		if (Input.GetMouseButton (0) && Loadyet == 2) {
			async.allowSceneActivation = true;
		
			}
		}





}
