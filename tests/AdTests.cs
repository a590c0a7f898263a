/*
 * Exercises the ad layer through the shared SceneTest harness. Each test starts the scene either
 * against a one-shot local server that returns the ad config JSON, or against a free port where
 * nothing answers. It then drives AdmobScript's static calls and engine time, and checks printed
 * log lines, PlayerPrefs and the reward callback. The fill flags on MobileAds and Advertisement
 * switch each network's ad supply off for a test.
 */
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

public class AdTests : SceneTest
{
	/// <summary>
	/// Left open after "opAdMode": so a test appends the mode and the two closing braces, as in
	/// Config + "2}}".
	/// </summary>
	const string Config = "{\"code\":0,\"data\":{\"showAdBar\":100,\"showInterstitial\":100,\"noAdCount\":7,\"opAdMode\":";

	/// <summary>
	/// Null means the reward callback has not run; true or false is the value it was called with.
	/// </summary>
	bool? reward;

	void ShowVideo()
	{
		// Cleared before each show so a result from an earlier show cannot satisfy the next
		// assertion.
		reward = null;
		AdmobScript.s_ShowRewardVideo(r => reward = r);
	}

	[Fact]
	public void ServedConfigIsAppliedAndStoredAndUsedWhenTheServerIsDown()
	{
		// With opAdMode 2 the rewarded video comes from Unity Ads, and AdMob's rewarded video
		// never opens.
		Start(Serve(Config + "2}}"));
		Assert.Equal(1, Printed("AdMob banner YOUR_BANNER_AD_UNIT_ID: loaded"));
		Assert.Equal(7, AdmobScript.s_noAdCount);
		Assert.Equal(7, PlayerPrefs.GetInt("noAdCount"));
		Assert.Equal(2, PlayerPrefs.GetInt("opAdMode"));
		ShowVideo();
		Assert.Equal(1, Printed("Unity Ads rewardedVideo: shown, Finished"));
		Assert.Equal(0, Printed("AdMob rewarded video: opening"));

		// Reset keeps the data folder, and Start() without a server points at a port with no
		// listener. The stored values must therefore supply noAdCount 7 and the banner.
		Reset();
		Start();
		Assert.Equal(7, AdmobScript.s_noAdCount);
		Assert.Equal(100, PlayerPrefs.GetInt("showAdBar"));
		Assert.Equal(1, Printed("AdMob banner YOUR_BANNER_AD_UNIT_ID: loaded"));
	}

	[Fact]
	public void RewardedVideoRewardsOnlyAWatchedView()
	{
		Start();
		ShowVideo();
		Assert.True(reward);
		// Turns skipping on; the 11 seconds let a video become ready again before the next show.
		Run("skip on");
		Engine.Run(11);
		ShowVideo();
		Assert.False(reward);

		MobileAds.Fill = false;
		Advertisement.Fill = false;
		Engine.Run(11);
		Assert.False(AdmobScript.s_IsVideoReady());
		// With neither network filled, the callback never runs and a bubble reports the failure
		// for about two seconds.
		ShowVideo();
		Assert.Null(reward);
		Assert.Equal("VIDEO IS NOT READY!", scene.bubble.text.text);
		Assert.True(scene.bubble.text.gameObject.activeSelf);
		Engine.Run(2.1f);
		Assert.False(scene.bubble.text.gameObject.activeSelf);
	}

	[Fact]
	public void AdmobFirstFallsBackToUnityAdsWithoutAdmobFill()
	{
		MobileAds.Fill = false;
		Start();
		// Ready even with no AdMob fill, because Unity Ads still fills.
		Assert.True(AdmobScript.s_IsVideoReady());
		ShowVideo();
		Assert.True(reward);
		Assert.Equal(1, Printed("Unity Ads rewardedVideo: shown, Finished"));
	}

	[Fact]
	public void FailedInterstitialLoadIsRetriedAfter30Seconds()
	{
		MobileAds.Fill = false;
		Start();
		Assert.Equal(1, Printed("interstitial YOUR_INTERSTITIAL_AD_UNIT_ID: failed to load"));
		// No retry by 29.5 seconds; a second failure is printed by 30.5 seconds.
		Engine.Run(29.5f);
		Assert.Equal(1, Printed("interstitial YOUR_INTERSTITIAL_AD_UNIT_ID: failed to load"));
		Engine.Run(1);
		Assert.Equal(2, Printed("interstitial YOUR_INTERSTITIAL_AD_UNIT_ID: failed to load"));
	}

	[Fact]
	public void DelayedInterstitialShowsAfterItsDelay()
	{
		Start(Serve(Config + "0}}"));
		// A 2-second delay: still unopened at 1.5 seconds, opened by 2.5.
		AdmobScript.s_ShowInterstitial(2);
		Engine.Run(1.5f);
		Assert.Equal(0, Printed("interstitial YOUR_INTERSTITIAL_AD_UNIT_ID: opening"));
		Engine.Run(1);
		Assert.Equal(1, Printed("interstitial YOUR_INTERSTITIAL_AD_UNIT_ID: opening"));
	}
}
