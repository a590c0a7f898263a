// Stand-in for the Google Mobile Ads SDK: no ad network is asked. An ad loads when the host has fill
// on, shows at once, and every event it raises is printed as one line.
using System;

namespace GoogleMobileAds.Api
{
	public static class MobileAds
	{
		// The host's settings, not SDK API: whether loads fill, whether the user skips videos and
		// whether the user taps the ads.
		public static bool Fill = true;
		public static bool UserSkips;
		public static bool UserTaps;

		public static void Initialize(string appId)
		{
			Console.WriteLine("AdMob: initialized " + appId);
		}
	}

	public class AdRequest
	{
		public class Builder
		{
			public AdRequest Build()
			{
				return new AdRequest();
			}
		}
	}

	public class AdSize
	{
		public static AdSize Banner = new AdSize();
	}

	public enum AdPosition
	{
		TopLeft
	}

	public class AdFailedToLoadEventArgs : EventArgs
	{
		public string Message;
	}

	public class Reward : EventArgs
	{
		public string Type;
		public double Amount;
	}

	/// <summary>What the banner, the interstitial and the rewarded video share: loading, showing and their events.</summary>
	public abstract class Ad
	{
		string kind;
		bool loaded;
		bool destroyed;

		public event EventHandler<EventArgs> OnAdLoaded;
		public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
		public event EventHandler<EventArgs> OnAdOpening;
		public event EventHandler<EventArgs> OnAdClosed;
		public event EventHandler<EventArgs> OnAdLeavingApplication;

		protected Ad(string kind)
		{
			this.kind = kind;
		}

		/// <summary>A destroyed ad raises nothing more.</summary>
		protected void Raise<T>(string what, EventHandler<T> handler, T args)
		{
			if (destroyed)
				return;
			Console.WriteLine("AdMob " + kind + ": " + what);
			if (handler != null)
				handler(this, args);
		}

		protected void Load()
		{
			loaded = MobileAds.Fill;
			if (loaded)
				Raise("loaded", OnAdLoaded, EventArgs.Empty);
			else
				Raise("failed to load", OnAdFailedToLoad, new AdFailedToLoadEventArgs { Message = "No fill" });
		}

		/// <summary>Opens the ad, plays it, lets the user tap it and closes it; it is then no longer loaded.</summary>
		protected void Present(Action playing)
		{
			loaded = false;
			Raise("opening", OnAdOpening, EventArgs.Empty);
			if (playing != null)
				playing();
			if (MobileAds.UserTaps)
				Raise("leaving application", OnAdLeavingApplication, EventArgs.Empty);
			Raise("closed", OnAdClosed, EventArgs.Empty);
		}

		public bool IsLoaded()
		{
			return loaded;
		}

		public void Destroy()
		{
			destroyed = true;
		}
	}

	public class BannerView : Ad
	{
		public BannerView(string adUnitId, AdSize adSize, AdPosition position) : base("banner " + adUnitId)
		{
		}

		/// <summary>A loaded banner is tapped at once when the host has the user tap ads.</summary>
		public void LoadAd(AdRequest request)
		{
			Load();
			if (IsLoaded() && MobileAds.UserTaps)
				Present(null);
		}
	}

	public class InterstitialAd : Ad
	{
		public InterstitialAd(string adUnitId) : base("interstitial " + adUnitId)
		{
		}

		public void LoadAd(AdRequest request)
		{
			Load();
		}

		public void Show()
		{
			Present(null);
		}
	}

	public class RewardBasedVideoAd : Ad
	{
		public static RewardBasedVideoAd Instance = new RewardBasedVideoAd();

		public event EventHandler<EventArgs> OnAdStarted;
		public event EventHandler<Reward> OnAdRewarded;

		RewardBasedVideoAd() : base("rewarded video")
		{
		}

		public void LoadAd(AdRequest request, string adUnitId)
		{
			Load();
		}

		/// <summary>The user is rewarded unless the host has the user skip.</summary>
		public void Show()
		{
			Present(() =>
			{
				Raise("started", OnAdStarted, EventArgs.Empty);
				if (!MobileAds.UserSkips)
					Raise("rewarded", OnAdRewarded, new Reward { Type = "coins", Amount = 1 });
			});
		}
	}
}
