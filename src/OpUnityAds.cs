using System;
using UnityEngine;
using UnityEngine.Advertisements;

/// <summary>
/// Unity Ads for AdmobScript: the "video" placement stands in for interstitials, "rewardedVideo"
/// for rewarded videos.
/// </summary>
public class OpUnityAds : MonoBehaviour
{
	string gameId = "YOUR_UNITY_ADS_GAME_ID";

	void Awake()
	{
		Advertisement.Initialize( gameId );
	}

	public bool IsVideoAdReady()
	{
		return Advertisement.IsReady( "video" );
	}

	public void ShowVideoAd()
	{
		Advertisement.Show( "video" );
	}

	public bool IsRewardVideoReady()
	{
		return Advertisement.IsReady( "rewardedVideo" );
	}

	/// <summary>
	/// callback gets true only for a finished view, with the result's name. Returns false, and
	/// shows nothing, when no video is ready.
	/// </summary>
	public bool ShowRewardVideo( Action<bool, string> callback )
	{
		if( !IsRewardVideoReady() )
		{
			return false;
		}
		ShowOptions options = new ShowOptions();
		options.resultCallback = ( ShowResult result )=>{
			if( callback != null )
			{
				callback( result == ShowResult.Finished, result.ToString() );
			}
		};
		Advertisement.Show( "rewardedVideo", options );
		return true;
	}
}
