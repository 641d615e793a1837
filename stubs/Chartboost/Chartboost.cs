// Stand-in for the Chartboost SDK: a rewarded video is always cached and is watched to the end.
using System;

namespace ChartboostSDK
{
	public enum CBLocation { Default }

	public static class Chartboost
	{
		public static event Action<CBLocation, int> didCompleteRewardedVideo;
		public static event Action<CBLocation> didDismissRewardedVideo;
		public static bool hasRewardedVideo(CBLocation location) { return true; }
		public static void cacheRewardedVideo(CBLocation location) { }
		public static void showRewardedVideo(CBLocation location)
		{
			didCompleteRewardedVideo?.Invoke(location, 1);
			didDismissRewardedVideo?.Invoke(location);
		}
	}
}
