// Stand-in for Unity Ads (an ad service, not rebuilt): no ad is shown; Show answers at once,
// Finished once Initialize has run and Failed before.
using System;

namespace UnityEngine.Advertisements
{
	public enum ShowResult { Failed, Skipped, Finished }

	public class ShowOptions
	{
		public Action<ShowResult> resultCallback;
	}

	public static class Advertisement
	{
		public static bool isSupported { get { return true; } }
		public static bool isInitialized;

		public static void Initialize(string gameId, bool testMode)
		{
			isInitialized = true;
			Debug.Log("[ads] initialized for " + gameId);
		}

		public static void Show(string placementId, ShowOptions options)
		{
			ShowResult result = isInitialized ? ShowResult.Finished : ShowResult.Failed;
			Debug.Log("[ads] rewarded ad " + result);
			if (options != null && options.resultCallback != null)
				options.resultCallback(result);
		}
	}
}
