/*
 * Logs analytics events to the console. A singleton is created on first need, and static methods
 * each write one line, with the result code when one is passed in.
 */
using UnityEngine;

namespace CRPC
{
	public class AnalyticsManager
	{
		public static AnalyticsManager ANALYTICS_MANAGER = null;

		public static void LoadIfNotExists ()
		{
			// Creates the instance only once. Later calls keep the existing one and log nothing.
			if (ANALYTICS_MANAGER == null) {
				Debug.Log ("Initialise AnalyticsManager");
				ANALYTICS_MANAGER = new AnalyticsManager ();
			}
		}

		public static void RewardedVideoWatched ()
		{
			Debug.Log ("Analytics: RewardedVideoWatched");
		}

		public static void NormalVideoWatched ()
		{
			Debug.Log ("Analytics: NormalVideoWatched");
		}

		// result: 0 watched and closed, 1 not shown, 2 ads disabled, 3 failed to load
		public static void WatchingRewardedVideoResult (int result)
		{
			// The code is logged as given with no range check, so any int prints.
			Debug.Log ("Analytics: WatchingRewardedVideoResult " + result);
		}

		public static void WatchingNormalVideoResult (int result)
		{
			Debug.Log ("Analytics: WatchingNormalVideoResult " + result);
		}

		public static void WatchingInterstitialResult (int result)
		{
			Debug.Log ("Analytics: WatchingInterstitialResult " + result);
		}
	}
}
