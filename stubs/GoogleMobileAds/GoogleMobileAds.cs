// Stand-in for the Google Mobile Ads (AdMob) SDK: nothing is shown; a loaded ad reports shown, and a
// rewarded video reports that it was watched to the end.
using System;

namespace GoogleMobileAds.Common { }

namespace GoogleMobileAds.Api
{
	public class AdRequest
	{
		public class Builder
		{
			public Builder AddTestDevice(string deviceId) { return this; }
			public AdRequest Build() { return new AdRequest(); }
		}
	}

	public class AdSize
	{
		public static readonly AdSize Banner = new AdSize();
	}

	public enum AdPosition { Top, Bottom }

	public class Reward : EventArgs
	{
		public string Type { get; set; } = "reward";
		public double Amount { get; set; } = 1;
	}

	public class InterstitialAd
	{
		bool loaded;
		public event EventHandler<EventArgs> OnAdLoaded, OnAdOpening, OnAdClosed;
		public InterstitialAd(string adUnitId) { }
		public void LoadAd(AdRequest request) { loaded = true; OnAdLoaded?.Invoke(this, EventArgs.Empty); }
		public bool IsLoaded() { return loaded; }
		public void Show()
		{
			if (!loaded) return;
			loaded = false;
			OnAdOpening?.Invoke(this, EventArgs.Empty);
			OnAdClosed?.Invoke(this, EventArgs.Empty);
		}
		public void Destroy() { loaded = false; }
	}

	public class BannerView
	{
		public BannerView(string adUnitId, AdSize size, AdPosition position) { }
		public void LoadAd(AdRequest request) { }
		public void Show() { }
		public void Hide() { }
		public void Destroy() { }
	}

	public class RewardBasedVideoAd
	{
		bool loaded;
		public static RewardBasedVideoAd Instance { get; } = new RewardBasedVideoAd();
		public event EventHandler<EventArgs> OnAdLoaded, OnAdOpening, OnAdStarted, OnAdClosed;
		public event EventHandler<Reward> OnAdRewarded;
		public void LoadAd(AdRequest request, string adUnitId) { loaded = true; OnAdLoaded?.Invoke(this, EventArgs.Empty); }
		public bool IsLoaded() { return loaded; }
		/// <summary>Plays to the end: opening, started, rewarded, closed. The video covers the app,
		/// which pauses meanwhile, as on the phone.</summary>
		public void Show()
		{
			if (!loaded) return;
			loaded = false;
			UnityEngine.Engine.Broadcast("OnApplicationPause", true);
			OnAdOpening?.Invoke(this, EventArgs.Empty);
			OnAdStarted?.Invoke(this, EventArgs.Empty);
			OnAdRewarded?.Invoke(this, new Reward());
			OnAdClosed?.Invoke(this, EventArgs.Empty);
			UnityEngine.Engine.Broadcast("OnApplicationPause", false);
		}
	}
}
