/*
 * Tests the ads flow through AdsManager, checking the pause text, the logged Appodeal callbacks
 * and the videos-left count. Saved cash is read back through a new ConfigSaver, so expected totals
 * must have reached the save file.
 */
using CRPC;
using UnityEngine;
using Xunit;

public class AdsTests : GameTest
{
	string Shown {
		get { return InputManager.INPUT_MANAGER.specialPauseInformationText; }
	}

	/// <summary>
	/// CONFIG_SAVER is null until game's Awake loads it, so the reward and the count can only be
	/// set after that Awake.
	/// </summary>
	ConfigParameters StartGame ()
	{
		Send ("Awake", game);
		ConfigParameters parameters = ConfigSaver.CONFIG_SAVER.parameters;
		parameters.cashToGiveForEveryVideo = 50;
		parameters.leftVideosToSee = 2;
		return parameters;
	}

	[Fact]
	public void DebugModePaysAtOnce ()
	{
		// With ads disabled, the video counts as watched at once: no videos are left, and the 50
		// is paid and saved.
		SuperConfigurator.ADDS_ENABLED = false;
		ConfigParameters parameters = StartGame ();

		AdsManager.ADS_MANAGER.ShowVideo (true, "test");

		Assert.Equal ("Debug mode!", Shown);
		Assert.Equal (0, parameters.leftVideosToSee);
		Assert.Equal (50, new ConfigSaver ().parameters.actualTotalCash);
	}

	[Fact]
	public void WatchedVideosPayWhenClosed ()
	{
		StartGame ();

		AdsManager.ADS_MANAGER.ShowVideo (true, "test");
		// Appodeal.show calls Shown, Finished and Closed in a row, so the reward and the pause
		// text are already set when ShowVideo returns.
		Assert.Contains ("onRewardedVideoClosed", log.ToString ());
		Assert.Contains ("1 videos left!", log.ToString ());
		Assert.Equal ("Watching\nvideo!", Shown);

		AdsManager.ADS_MANAGER.ShowVideo (false, "test");
		Assert.Contains ("onVideoClosed", log.ToString ());

		log.GetStringBuilder ().Clear ();
		AdsManager.ADS_MANAGER.ShowVideoOnMissionFinished ();
		Assert.Contains ("onRewardedVideoClosed", log.ToString ());
		// 150 is three paid videos of 50 each: rewarded, normal and mission-finished.
		Assert.Equal (150, new ConfigSaver ().parameters.actualTotalCash);
	}

	[Fact]
	public void NoVideoToShowPaysNothing ()
	{
		// With an empty key no video plays. Each call is expected only to count down the videos
		// left, pay nothing and set weCanSeeVideosNow back to true.
		SuperConfigurator.APPODEAL_KEY = "";
		ConfigParameters parameters = StartGame ();
		parameters.weCanSeeVideosNow = false;

		AdsManager.ADS_MANAGER.ShowVideo (true, "test");
		Assert.Equal ("Video\ndisabled!", Shown);
		Assert.Equal (1, parameters.leftVideosToSee);
		Assert.True (parameters.weCanSeeVideosNow);

		AdsManager.ADS_MANAGER.ShowVideo (false, "test");
		AdsManager.ADS_MANAGER.ShowVideo (false, "test");
		// The count stops at zero: two more calls starting from 1 leave 0.
		Assert.Equal (0, parameters.leftVideosToSee);
		Assert.Equal (0, parameters.actualTotalCash);
	}

	[Fact]
	public void FailedLoadCountsDown ()
	{
		ConfigParameters parameters = StartGame ();

		// The failed-load callbacks are called directly, because Appodeal.show never makes them;
		// each one takes a video off the count.
		AdsManager.ADS_MANAGER.onRewardedVideoFailedToLoad ();
		Assert.Contains ("Problem\nloading\nvideos!", log.ToString ());
		Assert.Equal ("1 videos left!", Shown);

		AdsManager.ADS_MANAGER.onVideoFailedToLoad ();
		AdsManager.ADS_MANAGER.onVideoFailedToLoad ();
		Assert.Equal ("Problem\nloading\nvideos!", Shown);
		Assert.Equal (0, parameters.leftVideosToSee);
	}

	[Fact]
	public void AutomaticVideosEveryPeriodFromMainManager ()
	{
		SuperConfigurator.TIME_BETWEEN_AUTOMATIC_ADDS = 1;
		Time.deltaTime = 0.25f;
		ConfigParameters parameters = StartGame ();

		// With a 1 s period and 0.25 s frames, the first four Updates pay nothing, the fifth pays,
		// and then every fourth one after it pays.
		Send ("Update", game, game, game, game);
		Assert.Equal (0, parameters.actualTotalCash);
		Send ("Update", game);
		Assert.Equal (50, parameters.actualTotalCash);
		Send ("Update", game, game, game);
		Assert.Equal (50, parameters.actualTotalCash);
		Send ("Update", game);
		Assert.Equal (100, parameters.actualTotalCash);

		SuperConfigurator.TIME_BETWEEN_AUTOMATIC_ADDS = 0;
		Send ("Update", game, game, game, game, game, game, game, game, game);
		Assert.Equal (100, parameters.actualTotalCash);
	}
}
