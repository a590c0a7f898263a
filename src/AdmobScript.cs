/*
 * Runs a single persistent ad manager that loads AdMob banner, interstitial and rewarded-video
 * ads, and uses an OpUnityAds component as a second source chosen by s_mode. Start keeps only the
 * first instance, starts the one-time remote config download, and begins loading the interstitial
 * and the rewarded video. The banner is requested only once RequireConfig finishes. Ad event
 * handlers only set flags and counters, and Update turns those flags into timestamps, timed
 * retries and the delayed interstitial. Static wrappers route game calls through Instance and
 * install per-call closures that report, when the video closes, whether a reward was earned.
 */
using System;
using UnityEngine;
using GoogleMobileAds;
using GoogleMobileAds.Api;
using System.Collections;
using LitJson;

public class AdmobScript : MonoBehaviour
{
	/// <summary>
	/// The show wrappers overwrite both hooks on every call, so only the latest caller's closures
	/// run.
	/// </summary>
	public delegate void CallbackFunc ();
	public CallbackFunc onRewardFunc;
	public CallbackFunc onCloseFunc;
	
	string appId = "YOUR_ADMOB_APP_ID";

	string adBarUnitId          = "YOUR_BANNER_AD_UNIT_ID";
	string adInterstitialUnitId = "YOUR_INTERSTITIAL_AD_UNIT_ID";
	string adRewardVideoUnitId  = "YOUR_REWARDED_VIDEO_AD_UNIT_ID";

	// 横幅广告
	BannerView bannerView;

	// 插屏广告
	InterstitialAd interstitial;

	// 视屏广告	
	RewardBasedVideoAd rewardBasedVideo;
	
	/// <summary>
	/// Percent thresholds compared against Random.Range(0,100), which returns 0..99. The banner
	/// passes on rolls below s_showAdBar, so 0 turns it off; an interstitial rate of 50 passes 51 of
	/// 100 rolls.
	/// </summary>
	static int s_showAdBar         = 50;
	/// <summary>
	/// Interstitial show rate, checked with &lt;=, so 90 passes rolls 0 to 90, which is 91 of 100.
	/// s_ShowInterstitialOrVideo scales the same value by 0.6 to set the video share.
	/// </summary>
	static int s_showInterstitial  = 90;
	public static int s_noAdCount  = 3;  //间隔

	/// <summary>
	/// When true, Awake passes the paid flag to Sys.InitLine. Start separately reads the
	/// PlayerPrefs key "isPaidVersion" to lower the rates.
	/// </summary>
	bool isPaidVersion = false;
	
	/// <summary>
	/// Static, so the config download starts at most once per run, even if a second AdmobScript
	/// reaches Start.
	/// </summary>
	private static bool requireConfig = false;

	private OpUnityAds m_OpUnityAds;
	/// <summary>
	/// Set by the static show wrappers; it receives the success flag that OpUnityAds reports when
	/// its rewarded video ends.
	/// </summary>
	private OnCloseAdCallback m_OnCloseAdCallback;
	
	void Awake()
	{
		if( isPaidVersion )
		{
			Sys.InitLine( "isPaidVersion", "1", 0 );
		}
	}
	
	// Use this for initialization
	void Start ()
	{
		// Later copies destroy their own GameObject before touching the SDK, so they do not
		// subscribe a second set of handlers to the shared RewardBasedVideoAd.
		if( Instance != null)
		{
			Destroy( gameObject );
		}
		else
		{
			Instance = this;
			DontDestroyOnLoad( gameObject );
			
			// Initialize the Google Mobile Ads SDK.
			MobileAds.Initialize(appId);
			m_OpUnityAds = gameObject.AddComponent<OpUnityAds>();
			
			// Get singleton reward based video ad reference.
			this.rewardBasedVideo = RewardBasedVideoAd.Instance;

			// Called when an ad request has successfully loaded.
			this.rewardBasedVideo.OnAdLoaded += this.HandleRewardBasedVideoLoaded;
			// Called when an ad request failed to load.
			this.rewardBasedVideo.OnAdFailedToLoad += this.HandleRewardBasedVideoFailedToLoad;
			// Called when an ad is shown.
			this.rewardBasedVideo.OnAdOpening += this.HandleRewardBasedVideoOpened;
			// Called when the ad starts to play.
			this.rewardBasedVideo.OnAdStarted += this.HandleRewardBasedVideoStarted;
			// Called when the user should be rewarded for watching a video.
			this.rewardBasedVideo.OnAdRewarded += this.HandleRewardBasedVideoRewarded;
			// Called when the ad is closed.
			this.rewardBasedVideo.OnAdClosed += this.HandleRewardBasedVideoClosed;
			// Called when the ad click caused the user to leave the application.
			this.rewardBasedVideo.OnAdLeavingApplication += this.HandleRewardBasedVideoLeftApplication;

			if( false == requireConfig )
			{
				requireConfig = true;

				if( PlayerPrefs.GetInt("isPaidVersion",0) != 0 )
				{
					// Paid version drops the banner to 5 and interstitials to 6 of 100 rolls, unless
					// the remote config later overwrites them.
					s_showAdBar = 5;
					s_showInterstitial = 5;
				}
				// RequireConfig ends by calling RequestBanner, so the first banner roll uses the
				// remote or cached s_showAdBar.
				StartCoroutine( RequireConfig() );
			}

			//强制开始广告倒数，避免一开始就不能发现有广告
			RequestInterstitial();
			RequestRewardedVideo();
		}
	}
	
	/// <summary>
	/// Each ad type keeps four pieces of state. A flag lets a handler ask Update to stamp the time,
	/// a field holds the last stamp, an error flag arms a retry, and a failure count goes back to 0
	/// on a successful load.
	/// </summary>
	private bool updateLastLoadBarTime    = false;
	private float lastLoadBarTime         = 0;
	private bool isBarLoadError           = false;
	private int barFailedCount            = 0;

	private bool updateLastLoadVideoTime = false;
	private float lastLoadVideoTime      = 0;
	private bool isVideoLoadError        = false;
	private int videoFailedCount         = 0;

	private bool isVideoClosed       = false;
	private bool updateVideoCloseTime = false;
	private float lastVideoCloseTime     = 0;

	private bool updateLastLoadSpotTime    = false;
	private float lastLoadSpotTime          = 0;
	private bool isSpotoLoadError          = false;
	private int spotFailedCount            = 0;
	
	void Update()
	{
		// The timestamp is taken here rather than in the handler, so the 30- and 10-second waits
		// below start from the frame after the event.
		if( updateLastLoadBarTime )
		{
			lastLoadBarTime = Time.realtimeSinceStartup;
			updateLastLoadBarTime = false;
		}
		if( updateLastLoadVideoTime )
		{
			lastLoadVideoTime = Time.realtimeSinceStartup;
			updateLastLoadVideoTime = false;
		}
		if( updateLastLoadSpotTime )
		{
			lastLoadSpotTime = Time.realtimeSinceStartup;
			updateLastLoadSpotTime = false;
		}
		if( updateVideoCloseTime )
		{
			updateVideoCloseTime = false;
			lastVideoCloseTime = Time.realtimeSinceStartup;
		}
		
		//只有加载失败才赏试重新加载
		if( isBarLoadError  ) 
		{
			// Retries every 30 seconds while the failure count is at most 10. Failures 1 to 10
			// each get a retry, and the 11th stops them. If a retry's roll skips the banner, no
			// callback arrives and retrying ends.
			if( barFailedCount <= 10 &&
			    Time.realtimeSinceStartup - lastLoadBarTime >= 30.0f )
			{
				lastLoadBarTime = Time.realtimeSinceStartup;
				isBarLoadError = false;
				RequestBanner();
			}
		}
		
		if( isVideoLoadError )
		{
			// The flag is not cleared here. RequestRewardedVideo clears isVideoLoadError and
			// restamps lastLoadVideoTime, which keeps this branch from firing every frame.
			if( videoFailedCount <= 10 &&
			    Time.realtimeSinceStartup - lastLoadVideoTime >= 30.0f )
			{
				RequestRewardedVideo();
			}
		}
		if( isVideoClosed )
		{
			if( Time.realtimeSinceStartup - lastVideoCloseTime >= 10.0f )
			{
				RequestRewardedVideo();
			}
		}
		
		if( isSpotoLoadError )
		{
			if( spotFailedCount <= 10 &&
			    Time.realtimeSinceStartup - lastLoadSpotTime >= 30.0f )
			{
				isSpotoLoadError = false;
				lastLoadSpotTime = Time.realtimeSinceStartup;
				RequestInterstitial();
			}
		}
		
		// The flag is cleared before showing, so each scheduling fires once.
		if( bShowInterstitial && Time.realtimeSinceStartup >= fShowInterstitial )
		{
			bShowInterstitial = false;
			ShowInterstitial();
		}
	}
    private void HideBanner()
    {
        DestroyBanner();
    }

    private void DestroyBanner()
    {
        if (bannerView != null)
        {
            bannerView.Destroy();
            bannerView = null;
        }
    }

    private void ShowBanner()
    {
        RequestBanner();
    }

	private void RequestBanner()
	{
        // Any current banner is destroyed first, so a failed roll leaves no banner. For example,
        // with s_showAdBar at 50, rolls 0 to 49 create a top-left banner and rolls 50 to 99 show
        // none.
        DestroyBanner();
		if( UnityEngine.Random.Range(0,100) < s_showAdBar )
		{
	        bannerView = new BannerView(adBarUnitId, AdSize.Banner, AdPosition.TopLeft);

	        // Called when an ad request has successfully loaded.
	        bannerView.OnAdLoaded += this.HandleOnAdLoaded;
	        // Called when an ad request failed to load.
	        bannerView.OnAdFailedToLoad += this.HandleOnAdFailedToLoad;
	        // Called when an ad is clicked.
	        bannerView.OnAdOpening += this.HandleOnAdOpened;
	        // Called when the user returned from the app after an ad click.
	        bannerView.OnAdClosed += this.HandleOnAdClosed;
	        // Called when the ad click caused the user to leave the application.
	        bannerView.OnAdLeavingApplication += this.HandleOnAdLeavingApplication;
	
	        AdRequest request = new AdRequest.Builder().Build();
	        bannerView.LoadAd(request);
		}
	}

	public void HandleOnAdLoaded(object sender, EventArgs args)
	{
		isBarLoadError = false;
		updateLastLoadBarTime = true;
		barFailedCount = 0;
	}
	
	public void HandleOnAdFailedToLoad(object sender, AdFailedToLoadEventArgs args)
	{
		barFailedCount ++;
		isBarLoadError = true;
		updateLastLoadBarTime = true;
	}
	
	public void HandleOnAdOpened(object sender, EventArgs args)
	{
		print("HandleAdOpened event received");
	}
	
	public void HandleOnAdClosed(object sender, EventArgs args)
	{
		print("HandleAdClosed event received");
	}
	
	public void HandleOnAdLeavingApplication(object sender, EventArgs args)
	{
		// The banner stays gone until RequestBanner runs again.
		DestroyBanner();
	}
	
	private void DestoryInterstitial()
	{
		if (interstitial != null) 
		{
			interstitial.Destroy();
            interstitial = null;
        }
	}

	private void RequestInterstitial()
	{
		DestoryInterstitial();
		
		// Create an interstitial.
		interstitial = new InterstitialAd(adInterstitialUnitId);

		// Called when an ad request has successfully loaded.
		interstitial.OnAdLoaded += this.HandleOnInterstitialAdLoaded;
		// Called when an ad request failed to load.
		interstitial.OnAdFailedToLoad += this.HandleOnInterstitialAdFailedToLoad;
		// Called when an ad is clicked.
		interstitial.OnAdOpening += this.HandleOnInterstitialAdOpened;
		// Called when the user returned from the app after an ad click.
		interstitial.OnAdClosed += this.HandleOnInterstitialAdClosed;
		// Called when the ad click caused the user to leave the application.
		interstitial.OnAdLeavingApplication += this.HandleOnInterstitialAdLeavingApplication;
		
        AdRequest request = new AdRequest.Builder().Build();
        interstitial.LoadAd(request);
    }
		
	/// <summary>
	/// Returns true whenever an ad is loaded, even when the roll skips showing it, so
	/// ShowInterstitial does not fall through to Unity Ads. With nothing loaded, it clears the
	/// retry flag and starts a fresh request.
	/// </summary>
	bool ShowInterstitial_Admob()
	{
		if ((interstitial!=null) && interstitial.IsLoaded()) 
		{
			if( UnityEngine.Random.Range(0,100) <= s_showInterstitial )
			{
				interstitial.Show();
			}
			return true;
		}
		else
		{
			isSpotoLoadError = false;
			RequestInterstitial();
		}
		return false;
	}
	
	/// <summary>
	/// As on the AdMob path, true means a Unity video was ready, whether or not the roll showed it.
	/// </summary>
	bool ShowInterstitial_UnityAds()
	{
		if( m_OpUnityAds != null &&
		    m_OpUnityAds.IsVideoAdReady() )
		{
			if( UnityEngine.Random.Range(0,100) <= s_showInterstitial )
			{
				m_OpUnityAds.ShowVideoAd();
			}
			return true;
		}
		return false;
	}

	/// <summary>
	/// AdmobFirst falls back to Unity Ads only when no AdMob interstitial is loaded. Any other
	/// s_mode value shows nothing.
	/// </summary>
	void ShowInterstitial()
	{
		if( s_mode == OpAdMode.AdmobFirst )
		{
			if( ShowInterstitial_Admob() )
			{
				return;
			}
			if( ShowInterstitial_UnityAds() )
			{
				return;
			}
		}
		else if( s_mode == OpAdMode.AdmobOnly )
		{
			if( ShowInterstitial_Admob() )
			{
				return;
			}
		}
		else if( s_mode == OpAdMode.UnityAdOnly )
		{
			if( ShowInterstitial_UnityAds() )
			{
				return;
			}
		}
	}
	
	bool bShowInterstitial = false;
	float fShowInterstitial = 0;
	
	/// <summary>
	/// Schedules rather than shows: Update fires once realtimeSinceStartup reaches now plus time. A
	/// second call before then replaces the target time.
	/// </summary>
	void ShowInterstitial( float time )
	{
		bShowInterstitial = true;
		fShowInterstitial = Time.realtimeSinceStartup + time;
	}
	
	
	public void HandleOnInterstitialAdLoaded(object sender, EventArgs args)
	{
		isSpotoLoadError = false;
		updateLastLoadSpotTime = true;
		spotFailedCount = 0;
	}
	
	public void HandleOnInterstitialAdFailedToLoad(object sender, AdFailedToLoadEventArgs args)
	{
		isSpotoLoadError = true;
		updateLastLoadSpotTime = true;
		spotFailedCount ++;
	}
	
	public void HandleOnInterstitialAdOpened(object sender, EventArgs args)
	{
		print("HandleAdOpened event received");
	}
	
	public void HandleOnInterstitialAdClosed(object sender, EventArgs args)
	{
		// A closed interstitial is replaced by a fresh request, so the next show has an ad
		// loading.
		RequestInterstitial();
	}
	
	public void HandleOnInterstitialAdLeavingApplication(object sender, EventArgs args)
	{
		DestoryInterstitial();
	}

	/// <summary>
	/// Clears both retry triggers and restamps both clocks, which ends the Update retry and reload
	/// branches until a handler raises them again.
	/// </summary>
	private void RequestRewardedVideo()
	{
		isVideoLoadError = false;
		lastLoadVideoTime = Time.realtimeSinceStartup;
		isVideoClosed = false;
		lastVideoCloseTime = Time.realtimeSinceStartup;
		AdRequest request = new AdRequest.Builder().Build();
		this.rewardBasedVideo.LoadAd(request, adRewardVideoUnitId);
	}
	
	public void HandleRewardBasedVideoLoaded(object sender, EventArgs args)
	{
		isVideoLoadError = false;
		updateLastLoadVideoTime = true;
		videoFailedCount = 0;
	}
	
	public void HandleRewardBasedVideoFailedToLoad(object sender, AdFailedToLoadEventArgs args)
	{
		isVideoLoadError = true;
		updateLastLoadVideoTime = true;
		videoFailedCount ++;
	}
	
	public void HandleRewardBasedVideoOpened(object sender, EventArgs args)
	{
		print("HandleRewardBasedVideoOpened event received");
	}
	
	public void HandleRewardBasedVideoStarted(object sender, EventArgs args)
	{
	}

	public void HandleRewardBasedVideoClosed(object sender, EventArgs args)
	{
		// If a reward event came before the close, the closures from the static wrappers report
		// true here. Setting isVideoClosed then arms a reload 10 seconds later.
		if( onCloseFunc != null )
		{
			onCloseFunc();
		}
		isVideoClosed = true;
		updateVideoCloseTime = true;
	}

	public void HandleRewardBasedVideoRewarded(object sender, Reward args)
	{
		if( onRewardFunc != null )
		{
			onRewardFunc();
		}
	}

	public void HandleRewardBasedVideoLeftApplication(object sender, EventArgs args)
	{
	}
	
	bool ShowRewardVideo_Admob()
	{
		if( rewardBasedVideo != null &&
		    rewardBasedVideo.IsLoaded() )
		{
			rewardBasedVideo.Show();
			return true;
		}
		else
		{
			// Nothing is loaded, so a new load starts and false lets the caller try Unity Ads.
			RequestRewardedVideo();
		}
		return false;
	}
	
	bool ShowRewardVideo_UnityAds()
	{
		bool bRet = false;
		if( m_OpUnityAds != null )
		{
			// The completion callback goes to m_OnCloseAdCallback, not to onCloseFunc.
			bRet = m_OpUnityAds.ShowRewardVideo(( bool bSucess, string msg )=>{
				if( m_OnCloseAdCallback != null )
				{
					m_OnCloseAdCallback( bSucess );
				}
			});
		}
		return bRet;
	}
	
	bool ShowRewardVideo()
	{
		if( s_mode == OpAdMode.AdmobFirst )
		{
			if( ShowRewardVideo_Admob() )
			{
				return true;
			}
			if( ShowRewardVideo_UnityAds() )
			{
				return true;
			}
			return false;
		}
		else if( s_mode == OpAdMode.AdmobOnly )
		{
			return ShowRewardVideo_Admob();
		}
		else if( s_mode == OpAdMode.UnityAdOnly )
		{
			return ShowRewardVideo_UnityAds();
		}
		return false;
	}
	
	bool IsRewardVideoReady_Admob()
	{
		if( rewardBasedVideo != null )
		{
			return rewardBasedVideo.IsLoaded();
		}
		return false;
	}
	
	bool IsRewardVideoReady_UnityAds()
	{
		if( m_OpUnityAds != null )
		{
			return m_OpUnityAds.IsRewardVideoReady();
		}
		return false;
	}
	
	bool IsRewardVideoReady()
	{
		if( s_mode == OpAdMode.AdmobFirst )
		{
			return ( IsRewardVideoReady_Admob() ||
			         IsRewardVideoReady_UnityAds() );
		}
		else if( s_mode == OpAdMode.AdmobOnly )
		{
			return IsRewardVideoReady_Admob();
		}
		else if( s_mode == OpAdMode.UnityAdOnly )
		{
			return IsRewardVideoReady_UnityAds();
		}
		return false;
	}
	
	/// <summary>
	/// Like IsRewardVideoReady, but it also starts an AdMob reload when none is loaded. In
	/// AdmobFirst mode the answer then comes from Unity Ads alone.
	/// </summary>
	bool CheckRewardVideoReady()
	{
		if( s_mode == OpAdMode.AdmobFirst )
		{
			bool bRet;
			bRet = IsRewardVideoReady_Admob();
			if( false == bRet )
			{
				RequestRewardedVideo();
				bRet = IsRewardVideoReady_UnityAds();
			}
			return bRet;
		}
		else if( s_mode == OpAdMode.AdmobOnly )
		{
			bool bRet;
			bRet = IsRewardVideoReady_Admob();
			if( false == bRet )
			{
				RequestRewardedVideo();
			}
			return bRet;
		}
		else if( s_mode == OpAdMode.UnityAdOnly )
		{
			return IsRewardVideoReady_UnityAds();
		}
		return false;
	}
	
	public delegate void OnCloseAdCallback( bool bSuccess );

	/// <summary>
	/// A response with code 0 caches the four values in PlayerPrefs and applies them. On a network
	/// error, or any parse, missing-key or cast exception, the cached values are used, each falling
	/// back to the current static. A nonzero code changes nothing. The banner is requested in every
	/// case.
	/// </summary>
	IEnumerator RequireConfig()
	{
		string url = BrGlobals.AD_SERVER + "/ad/show.php?game=" + BrGlobals.GameTitle + "&ver=" + BrGlobals.version;
		WWW www = new WWW( url );
		yield return www;
		
		bool useLocal = false;
		if( string.IsNullOrEmpty(www.error) )
		{
			try
			{
				JsonData jdata = JsonMapper.ToObject(www.text);
				int code = (int)jdata["code"];
				if( code == 0 )
				{
					JsonData data = jdata["data"];
					int showAdBar	    = (int)data["showAdBar"];			//是否显示横幅广告
					int showInterstitial = (int)data["showInterstitial"];	//插屏广告
					int noAdCount       = (int)data["noAdCount"];			//间隔次数才进入广告
					// All four reads come before the PlayerPrefs writes, so an exception on any
					// key writes nothing.
					int mode = (int)data["opAdMode"];
                    // noAdCount of 0 also turns the banner rate to 0, so no banner is shown.
                    if (noAdCount==0) showAdBar = 0;
                    PlayerPrefs.SetInt("showAdBar", showAdBar);
					PlayerPrefs.SetInt("showInterstitial",showInterstitial);
					PlayerPrefs.SetInt("noAdCount",noAdCount);
					PlayerPrefs.SetInt("opAdMode",mode);
					
					s_showAdBar 	= showAdBar;
					s_showInterstitial 	= showInterstitial;
					s_noAdCount 	= noAdCount;
					s_mode = ((OpAdMode)mode);
				}
			}
			catch( System.Exception ex )
			{
				Debug.Log( ex );
				useLocal = true;
			}
		}
		else
		{
			useLocal = true;
		}

		if( useLocal )
		{
			s_showAdBar 	    = PlayerPrefs.GetInt("showAdBar", s_showAdBar);
			s_showInterstitial  = PlayerPrefs.GetInt("showInterstitial", s_showInterstitial);
			s_noAdCount 	    = PlayerPrefs.GetInt("noAdCount", s_noAdCount);
			// The stored mode is cast without a range check; an unknown value makes every mode
			// dispatcher show nothing.
			s_mode              = (OpAdMode)PlayerPrefs.GetInt("opAdMode", (int)s_mode);
		}
		
		RequestBanner();
	}

	public static AdmobScript Instance;

	public static int s_PlayCount = 0;

	private static OpAdMode s_mode = OpAdMode.AdmobFirst;

	/// <summary>
	/// closeCallback gets true only if the AdMob reward event fired before the close, or gets the
	/// success flag from Unity Ads.
	/// </summary>
	public static void s_ShowRewardVideo( OnCloseAdCallback closeCallback )
	{
		if(( Instance != null )&&
		   Instance.IsRewardVideoReady() )
		{
			bool bReward = false;
			Instance.onRewardFunc = ()=>{
				bReward = true;
			};
			Instance.onCloseFunc = ()=>{
				if( closeCallback != null )
				{
					closeCallback( bReward );
				}
			};
			Instance.m_OnCloseAdCallback = ( bool bOK )=>{
				if( closeCallback != null )
				{
					closeCallback( bOK );
				}
			};			
			Instance.ShowRewardVideo();
		}
		else
		{
			BubbleInfoUGUI.s_ShowText("VIDEO IS NOT READY!");
		}
	}

	public static void s_ShowInterstitial( float time )
	{
		if( Instance != null )
		{
			Instance.ShowInterstitial( time );
		}
	}
	static int VideoCheckCount = 0;
	/// <summary>
	/// The counter is shared by every caller. With count 3, calls 1 to 3 do nothing, and the 4th
	/// runs the check and resets the counter.
	/// </summary>
	public static void s_CheckVideoReady( int count )
	{
		VideoCheckCount ++;
		if( VideoCheckCount > count )
		{
			VideoCheckCount = 0;
			if( Instance != null )
			{
				Instance.CheckRewardVideoReady();
			}
		}
	}

	public static bool s_IsVideoReady()
	{
		if( Instance != null )
		{
			return Instance.IsRewardVideoReady();
		}
		return false;
	}


	public static void s_ShowInterstitialOrVideo( float time, OnCloseAdCallback closeCallback = null )
	{
		if(( Instance != null )&&
		   Instance.IsRewardVideoReady() )
		{
			// Uses 60 percent of the interstitial rate, truncated. With s_showInterstitial at 90
			// the bound is 54, so rolls 0 to 54 (55 of 100) show the video and the rest schedule
			// an interstitial.
			if( UnityEngine.Random.Range(0,100) <= (int)( s_showInterstitial * 0.6f) )
			{
				// With no callback, no-op closures still replace any hooks left from an earlier
				// call, so that caller is not notified by this video.
				if( closeCallback == null )
				{
					Instance.onRewardFunc = ()=>{
					};
					Instance.onCloseFunc = ()=>{
					};
				}
				else
				{
					bool bReward = false;
					Instance.onRewardFunc = ()=>{
						bReward = true;
					};
					Instance.onCloseFunc = ()=>{
						if( closeCallback != null )
						{
							closeCallback( bReward );
						}
					};
				}
				Instance.m_OnCloseAdCallback = ( bool bOK )=>{
					if( closeCallback != null )
					{
						closeCallback( bOK );
					}
				};
				Instance.ShowRewardVideo();
			}
			else
			{
				s_ShowInterstitial( time );
			}
		}
		else
		{
			s_ShowInterstitial( time );
		}
	}
}
