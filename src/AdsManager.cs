/*
 * Wraps the Appodeal SDK in a lazily created singleton that shows normal or rewarded ads and turns
 * their outcome into saved game state. ShowVideo asks Appodeal to show an ad. Depending on whether
 * the request succeeded or ads are disabled, it reports an analytics result code, flashes a pause
 * message and adjusts the video counters and cash in ConfigSaver.CONFIG_SAVER.parameters. Appodeal
 * later calls back into the listener methods. Closes and load failures route through DoOnClosed
 * and DoOnFail, which both decrement the remaining-videos count; only closes credit cash and save.
 * The ConfigSaver and InputManager singletons must exist before any of these paths run.
 */
using UnityEngine;
using AppodealAds.Unity.Api;
using AppodealAds.Unity.Common;

namespace CRPC
{
	/// <summary>
	/// Implementing all three listener interfaces lets this one instance be registered for every
	/// callback set in LoadAppodealAdds.
	/// </summary>
	public class AdsManager : IInterstitialAdListener, IRewardedVideoAdListener, IVideoAdListener
	{
		/// <summary>
		/// Set inside the constructor itself, so it is non-null as soon as construction begins.
		/// </summary>
		public static AdsManager ADS_MANAGER = null;
		/// <summary>
		/// Static, so Appodeal.initialize runs at most once per process even if another AdsManager
		/// is constructed.
		/// </summary>
		public static bool ADDS_ALREADY_STARTED = false;

		/// <summary>
		/// Seconds left until Update requests the next automatic video; it starts at
		/// TIME_BETWEEN_AUTOMATIC_ADDS.
		/// </summary>
		private float timeBetweenAutomaticVideos;

		/// <summary>
		/// Private: instances come only from LoadIfNotExists.
		/// </summary>
		private AdsManager() {
			ADS_MANAGER = this;
			LoadAppodealAdds ();
			timeBetweenAutomaticVideos = SuperConfigurator.TIME_BETWEEN_AUTOMATIC_ADDS;
		}

		/// <summary>
		/// The counter drops by frame time. With a setting of 60, once it reaches 0 or below it
		/// resets to 60 and a rewarded video is requested. A setting of 0 or less turns the timer
		/// off entirely.
		/// </summary>
		public void Update(){
			if (SuperConfigurator.TIME_BETWEEN_AUTOMATIC_ADDS > 0) {
				if (timeBetweenAutomaticVideos <= 0) {
					timeBetweenAutomaticVideos = SuperConfigurator.TIME_BETWEEN_AUTOMATIC_ADDS;
					ShowVideo (true, "AdsManager:Update");
				}
				timeBetweenAutomaticVideos -= Time.deltaTime;
			}
		}

		public void ShowVideoOnMissionFinished(){
			ShowVideo (true, "ShowVideoOnMissionFinished");
		}

		public void ShowVideo(bool rewarded, string zone){
			Debug.Log ("ShowVideo -> " + zone);
			// Creates the singleton and registers the Appodeal callbacks on first use.
			LoadIfNotExists ();
			if (SuperConfigurator.ADDS_ENABLED) {
				if (ADS_MANAGER != null) {
					// True means Appodeal accepted the show request; the reward itself comes later
					// from the close callback.
					bool showedVideo = ShowAppodealVideo (rewarded);

					if (showedVideo) {
						if (rewarded) {
							AnalyticsManager.RewardedVideoWatched ();
						} else {
							AnalyticsManager.NormalVideoWatched ();
						}
						InputManager.INPUT_MANAGER.ShowSpecialPauseInformationText("Watching\nvideo!", 0.5f);
						// Cleared here and set back to true by DoOnFail or DoOnClosed once the SDK
						// reports the outcome.
						ConfigSaver.CONFIG_SAVER.parameters.weCanSeeVideosNow = false;
					} else {
						if (rewarded) {
							AnalyticsManager.WatchingRewardedVideoResult (1);
						} else {
							AnalyticsManager.WatchingNormalVideoResult (1);
						}
						InputManager.INPUT_MANAGER.ShowSpecialPauseInformationText("Video\ndisabled!", 0.5f);
						// A refused show still uses up one remaining video, clamped at 0 (0
						// becomes -1, then 0), and gives no cash.
						ConfigSaver.CONFIG_SAVER.parameters.leftVideosToSee--;
						if (ConfigSaver.CONFIG_SAVER.parameters.leftVideosToSee <= 0) {
							ConfigSaver.CONFIG_SAVER.parameters.leftVideosToSee = 0;
						}
						ConfigSaver.CONFIG_SAVER.parameters.weCanSeeVideosNow = true;
					}
				}
			} else {
				// With ads disabled nothing plays: the path reports code 2, zeroes the remaining
				// count, credits cashToGiveForEveryVideo at once and saves.
				if (rewarded) {
					AnalyticsManager.WatchingRewardedVideoResult (2);
				} else {
					AnalyticsManager.WatchingNormalVideoResult (2);
				}
				InputManager.INPUT_MANAGER.ShowSpecialPauseInformationText("Debug mode!", 0.5f);
				ConfigSaver.CONFIG_SAVER.parameters.leftVideosToSee=0;
				ConfigSaver.CONFIG_SAVER.parameters.actualTotalCash+=ConfigSaver.CONFIG_SAVER.parameters.cashToGiveForEveryVideo;
				ConfigSaver.CONFIG_SAVER.SaveConfig ();
			}
		}

		/// <summary>
		/// Shared by normal and rewarded load failures. It gives no cash and does not save, so the
		/// decrement reaches disk only at the next SaveConfig.
		/// </summary>
		public void DoOnFail(){
			InputManager.INPUT_MANAGER.ShowSpecialPauseInformationText("Problem\nloading\nvideos!", 0.5f);
			ConfigSaver.CONFIG_SAVER.parameters.leftVideosToSee--;
			if (ConfigSaver.CONFIG_SAVER.parameters.leftVideosToSee <= 0) {
				ConfigSaver.CONFIG_SAVER.parameters.leftVideosToSee = 0;
			} else {
				InputManager.INPUT_MANAGER.ShowSpecialPauseInformationText(ConfigSaver.CONFIG_SAVER.parameters.leftVideosToSee + " videos left!", 0.5f);
			}
			ConfigSaver.CONFIG_SAVER.parameters.weCanSeeVideosNow = true;
		}

		/// <summary>
		/// Same countdown as DoOnFail: 3 becomes 2 and shows "2 videos left!", while 1 becomes 0
		/// and shows nothing. After that it credits cash and saves.
		/// </summary>
		public void DoOnClosed(){
			ConfigSaver.CONFIG_SAVER.parameters.leftVideosToSee--;
			if (ConfigSaver.CONFIG_SAVER.parameters.leftVideosToSee <= 0) {
				ConfigSaver.CONFIG_SAVER.parameters.leftVideosToSee = 0;
			} else {
				InputManager.INPUT_MANAGER.ShowSpecialPauseInformationText(ConfigSaver.CONFIG_SAVER.parameters.leftVideosToSee + " videos left!", 0.5f);
			}
			ConfigSaver.CONFIG_SAVER.parameters.weCanSeeVideosNow = true;

			ConfigSaver.CONFIG_SAVER.parameters.actualTotalCash+=ConfigSaver.CONFIG_SAVER.parameters.cashToGiveForEveryVideo;
			ConfigSaver.CONFIG_SAVER.SaveConfig ();
		}

		public static void LoadIfNotExists(){
			if (ADS_MANAGER == null) {
				Debug.Log ("Initialise AdsManager");
				ADS_MANAGER = new AdsManager ();
			}
		}

		/// <summary>
		/// Callbacks are registered on every construction, whatever ADDS_ENABLED says, so they
		/// point at the newest instance.
		/// </summary>
		void LoadAppodealAdds(){
			Debug.Log ("initialize appodeal");
			if (SuperConfigurator.ADDS_ENABLED && !ADDS_ALREADY_STARTED) {
				Appodeal.initialize (SuperConfigurator.APPODEAL_KEY, 131);
				ADDS_ALREADY_STARTED = true;
			}

			Appodeal.setVideoCallbacks(this);
			Appodeal.setRewardedVideoCallbacks (this);
			Appodeal.setInterstitialCallbacks (this);
		}

		/// <summary>
		/// A rewarded request passes 128 and any other passes 2; ShowVideo treats a false result as
		/// a refused show.
		/// </summary>
		bool ShowAppodealVideo(bool rewarded){
			int wantedFormatToShow = 2;
			if (rewarded) {
				wantedFormatToShow = 128;
			}
			return Appodeal.show (wantedFormatToShow);
		}

		#region ADS_CALLBACKS

		#region video

		public void onVideoLoaded ()
		{
			Debug.Log ("onVideoLoaded");
		}

		/// <summary>
		/// Reports code 3, then runs the shared failure handling.
		/// </summary>
		public void onVideoFailedToLoad ()
		{
			Debug.Log ("onVideoFailedToLoad");
			AnalyticsManager.WatchingNormalVideoResult (3);
			DoOnFail ();
		}

		public void onVideoShown ()
		{
			Debug.Log ("onVideoShown");
		}

		public void onVideoFinished ()
		{
			Debug.Log ("onVideoFinished");
		}

		public void onVideoClosed ()
		{
			Debug.Log ("onVideoClosed");
			AnalyticsManager.WatchingNormalVideoResult (0);
			DoOnClosed ();
		}

		#endregion

		#region rewarded

		public void onRewardedVideoLoaded ()
		{
			Debug.Log ("onRewardedVideoLoaded");
		}

		public void onRewardedVideoFailedToLoad ()
		{
			Debug.Log ("onRewardedVideoFailedToLoad");
			AnalyticsManager.WatchingRewardedVideoResult (3);
			DoOnFail ();
		}

		public void onRewardedVideoShown ()
		{
			Debug.Log ("onRewardedVideoShown");
		}

		/// <summary>
		/// amount and name are ignored; the reward is credited in onRewardedVideoClosed through
		/// DoOnClosed.
		/// </summary>
		public void onRewardedVideoFinished (int amount, string name)
			{
			Debug.Log ("onRewardedVideoFinished");
		}

		public void onRewardedVideoClosed ()
		{
			Debug.Log ("onRewardedVideoClosed");
			AnalyticsManager.WatchingRewardedVideoResult (0);
			DoOnClosed ();
		}

		#endregion

		#region interstitial

		public void onInterstitialLoaded ()
		{
			Debug.Log ("onInterstitialLoaded");
		}

		/// <summary>
		/// Interstitial callbacks only report analytics; they touch no counters or cash and do not
		/// save.
		/// </summary>
		public void onInterstitialFailedToLoad ()
		{
			Debug.Log ("onInterstitialFailedToLoad");
			AnalyticsManager.WatchingInterstitialResult (3);
		}

		public void onInterstitialShown ()
		{
			Debug.Log ("onInterstitialShown");
		}

		public void onInterstitialClosed ()
		{
			Debug.Log ("onInterstitialClosed");
			AnalyticsManager.WatchingInterstitialResult (0);
		}

		public void onInterstitialClicked ()
		{
			Debug.Log ("onInterstitialClicked");
		}

		#endregion

		#endregion //ADS_CALLBACKS
	}
}
