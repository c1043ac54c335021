/*
 * Shares a plain-text message through an Android send intent, started either by a touch on the
 * attached GUITexture or by ShareButton. The coroutine waits for the end of the frame, then builds
 * an ACTION_SEND intent of type text/plain. It starts the intent from Unity's current activity,
 * clears the busy flag and shows the texture again.
 */
using UnityEngine;
using System.Collections;
using System;


public class Share : MonoBehaviour {
	/// <summary>
	/// Set while the share coroutine runs, so a second share cannot start until it finishes.
	/// </summary>
	private bool isProcessing;
	int Score =3; 

	// Update is called once per frame
	void Update () {
		if (Input.touches.Length > 0)
		{
			// Only the first touch is checked; a touch that begins on the texture hides it, and
			// one that ends on it starts sharing.
			if (GetComponent<GUITexture>().HitTest(Input.touches[0].position))
			{
				//Code when texture is touched
				if (Input.touches[0].phase == TouchPhase.Began)
				{
					GetComponent<GUITexture>().enabled = false;
				}
				
				else if (Input.touches[0].phase == TouchPhase.Ended && !isProcessing)
				{

				StartCoroutine(ShareScreenshot());
					
				}
				
			}
		}
	}
	public void ShareButton(){
		if (!isProcessing)
			StartCoroutine(ShareScreenshot());

	}
	public IEnumerator ShareScreenshot()
	{
		isProcessing = true;
		yield return new WaitForEndOfFrame();

		// In the editor the Android calls are skipped, and only the flag reset and the texture
		// re-show run.
		if(!Application.isEditor)
		{
			AndroidJavaClass intentClass = new AndroidJavaClass("android.content.Intent");
			AndroidJavaObject intentObject = new AndroidJavaObject("android.content.Intent");
			intentObject.Call<AndroidJavaObject>("setAction", intentClass.GetStatic<string>("ACTION_SEND"));
			AndroidJavaClass uriClass = new AndroidJavaClass("android.net.Uri");
			intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_TEXT"),"Check this game out, Its great fun https://apps.example/details?id=com.example.game");
			intentObject.Call<AndroidJavaObject>("setType", "text/plain");

			AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
			AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject>("currentActivity");
			currentActivity.Call("startActivity", intentObject);
		}
		
 
		isProcessing = false;
		// Shows the button again after a touch hid it.
		GetComponent<GUITexture>().enabled = true;
	} 
}
