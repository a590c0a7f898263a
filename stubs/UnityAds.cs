// Stand-in for the Unity Ads SDK: no ad network is asked. A placement is ready once initialized
// while the host has fill on; each show is printed as one line with its result.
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
		// The host's settings, not SDK API: whether placements fill and whether the user skips.
		public static bool Fill = true;
		public static bool UserSkips;
		static bool initialized;

		public static void Initialize(string gameId)
		{
			initialized = true;
			Console.WriteLine("Unity Ads: initialized " + gameId);
		}

		public static bool IsReady(string placementId)
		{
			return initialized && Fill;
		}

		public static void Show(string placementId)
		{
			Show(placementId, null);
		}

		public static void Show(string placementId, ShowOptions options)
		{
			ShowResult result = !IsReady(placementId) ? ShowResult.Failed : UserSkips ? ShowResult.Skipped : ShowResult.Finished;
			Console.WriteLine("Unity Ads " + placementId + ": shown, " + result);
			if (options != null && options.resultCallback != null)
				options.resultCallback(result);
		}
	}
}
