// Stand-in for the Google Mobile Ads (AdMob) SDK: nothing is shown; a loaded ad reports shown, and a
// rewarded video reports that it was watched to the end.
using System;

namespace GoogleMobileAds.Api
{
	public class AdRequest
	{
		public class Builder
		{
			public AdRequest Build() { return new AdRequest(); }
		}
	}

	public class AdSize
	{
		public static readonly AdSize Banner = new AdSize();
	}

	public enum AdPosition { Bottom }

	public class Reward : EventArgs { }

	public class InterstitialAd
	{
		bool loaded;
		public InterstitialAd(string adUnitId) { }
		public event EventHandler<EventArgs> OnAdClosed;
		public void LoadAd(AdRequest request) { loaded = true; }
		public bool IsLoaded() { return loaded; }
		/// <summary>Shown and closed at once.</summary>
		public void Show() { loaded = false; OnAdClosed?.Invoke(this, EventArgs.Empty); }
		public void Destroy() { loaded = false; }
	}

	public class BannerView
	{
		public BannerView(string adUnitId, AdSize size, AdPosition position) { }
		public void LoadAd(AdRequest request) { }
	}

	public class RewardBasedVideoAd
	{
		bool loaded;
		public static RewardBasedVideoAd Instance { get; } = new RewardBasedVideoAd();
		public event EventHandler<EventArgs> OnAdClosed;
		public event EventHandler<Reward> OnAdRewarded;
		public void LoadAd(AdRequest request, string adUnitId) { loaded = true; }
		public bool IsLoaded() { return loaded; }
		/// <summary>Plays to the end: rewarded, then closed. The video covers the app,
		/// which pauses meanwhile, as on the phone.</summary>
		public void Show()
		{
			if (!loaded) return;
			loaded = false;
			UnityEngine.Engine.Broadcast("OnApplicationPause", true);
			OnAdRewarded?.Invoke(this, new Reward());
			OnAdClosed?.Invoke(this, EventArgs.Empty);
			UnityEngine.Engine.Broadcast("OnApplicationPause", false);
		}
	}
}
