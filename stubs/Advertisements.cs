// Stand-in for the Unity Ads service: no network and no real ads. It plays a supported phone, and
// an ad shown ends with `result`, Finished unless a test sets another.
using System;

namespace UnityEngine.Advertisements
{
	public enum ShowResult { Failed, Skipped, Finished }

	public class ShowOptions
	{
		public bool pause;
		public Action<ShowResult> resultCallback;
	}

	public static class Advertisement
	{
		public static bool isSupported = true;
		public static bool allowPrecache;
		public static bool isInitialized;
		public static ShowResult result = ShowResult.Finished;

		public static void Initialize(string appId, bool testMode) => isInitialized = true;

		// Every zone, the default one ("") included, has an ad once the service is started.
		public static bool isReady(string zoneId = "") => isInitialized;

		public static void Show(string zoneId, ShowOptions options) => options.resultCallback(result);
	}
}
