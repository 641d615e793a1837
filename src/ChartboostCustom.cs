using System;
using ChartboostSDK;

/// <summary>
/// Chartboost's rewarded video: RewardAction runs when a video pays, CloseAction when it closes.
/// </summary>
public static class ChartboostCustom
{
	public static Action RewardAction;
	public static Action CloseAction;

	static ChartboostCustom()
	{
		Chartboost.didCompleteRewardedVideo += (location, reward) => { if (RewardAction != null) RewardAction(); };
		Chartboost.didDismissRewardedVideo += location => { if (CloseAction != null) CloseAction(); };
		Chartboost.cacheRewardedVideo(CBLocation.Default);
	}

	public static bool HasRewardedVideo
	{
		get { return Chartboost.hasRewardedVideo(CBLocation.Default); }
	}

	public static void ShowRewardedVideo()
	{
		Chartboost.showRewardedVideo(CBLocation.Default);
	}
}
