// Stand-in for the ads plug-in (UnityEngine.Advertisements): no ad service is reached. Initialize
// marks it initialized; Show plays the ad to its end, on the log, and hands Finished to the callback.
using System;

namespace UnityEngine.Advertisements
{
	public enum ShowResult
	{
		Failed,
		Skipped,
		Finished
	}

	public class ShowOptions
	{
		public Action<ShowResult> resultCallback;
	}

	public static class Advertisement
	{
		public static bool isSupported = true;
		public static bool isInitialized;

		public static void Initialize(string appId, bool testMode)
		{
			isInitialized = true;
			Debug.Log("Ads: initialized");
		}

		public static void Show(string zoneId, ShowOptions options)
		{
			ShowResult result = isInitialized ? ShowResult.Finished : ShowResult.Failed;
			Debug.Log("Ads: shown, " + result);
			if (options != null && options.resultCallback != null) options.resultCallback(result);
		}
	}
}
