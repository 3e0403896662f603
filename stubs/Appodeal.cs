// A plain stand-in for the Appodeal ads SDK, which is not rebuilt: no ad is fetched or loaded.
// show plays a video (2) or a rewarded video (128) at once, calling its listener's Shown, Finished and Closed,
// when initialize was given a non-empty key and that type's bit; otherwise it shows nothing.
// It never shows interstitials; the SDK's other callbacks, such as failed to load, are the caller's to make.
namespace AppodealAds.Unity.Common
{
	public interface IInterstitialAdListener
	{
		void onInterstitialLoaded ();
		void onInterstitialFailedToLoad ();
		void onInterstitialShown ();
		void onInterstitialClosed ();
		void onInterstitialClicked ();
	}

	public interface IVideoAdListener
	{
		void onVideoLoaded ();
		void onVideoFailedToLoad ();
		void onVideoShown ();
		void onVideoFinished ();
		void onVideoClosed ();
	}

	public interface IRewardedVideoAdListener
	{
		void onRewardedVideoLoaded ();
		void onRewardedVideoFailedToLoad ();
		void onRewardedVideoShown ();
		void onRewardedVideoFinished (int amount, string name);
		void onRewardedVideoClosed ();
	}
}

namespace AppodealAds.Unity.Api
{
	using AppodealAds.Unity.Common;

	public class Appodeal
	{
		static string key;
		static int types;
		static IVideoAdListener videoListener;
		static IRewardedVideoAdListener rewardedVideoListener;

		public static void initialize (string appKey, int adTypes)
		{
			key = appKey;
			types = adTypes;
		}

		public static void setVideoCallbacks (IVideoAdListener listener)
		{
			videoListener = listener;
		}

		public static void setRewardedVideoCallbacks (IRewardedVideoAdListener listener)
		{
			rewardedVideoListener = listener;
		}

		/// <summary>
		/// The listener is dropped, unlike the SDK, which keeps it for interstitial events.
		/// </summary>
		public static void setInterstitialCallbacks (IInterstitialAdListener listener)
		{
		}

		public static bool show (int adType)
		{
			if (string.IsNullOrEmpty (key) || (types & adType) == 0)
				return false;
			if (adType == 2) {
				videoListener.onVideoShown ();
				videoListener.onVideoFinished ();
				videoListener.onVideoClosed ();
				return true;
			}
			if (adType == 128) {
				rewardedVideoListener.onRewardedVideoShown ();
				rewardedVideoListener.onRewardedVideoFinished (1, "reward");
				rewardedVideoListener.onRewardedVideoClosed ();
				return true;
			}
			return false;
		}
	}
}
