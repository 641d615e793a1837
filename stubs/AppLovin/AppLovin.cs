// Stand-in for the AppLovin SDK: ads are always ready; a rewarded interstitial is watched to the end
// and reported to the listener object, as the SDK's Unity bridge does.
using UnityEngine;

public static class AppLovin
{
	static string listener;
	public static void InitializeSdk() { }
	public static void SetUnityAdListener(string gameObjectName) { listener = gameObjectName; }
	public static void PreloadInterstitial() { }
	public static bool HasPreloadedInterstitial() { return true; }
	public static void ShowInterstitial() { Notify("DISPLAYEDINTER"); Notify("HIDDENINTER"); }
	public static void LoadRewardedInterstitial() { }
	public static bool IsIncentInterstitialReady() { return true; }
	public static void ShowRewardedInterstitial() { Notify("REWARDAPPROVEDINFO"); Notify("VIDEOSTOPPED"); Notify("HIDDENREWARDED"); }

	static void Notify(string evt)
	{
		GameObject target = listener == null ? null : GameObject.Find(listener);
		if (target != null) target.SendMessage("onAppLovinEventReceived", evt);
	}
}
