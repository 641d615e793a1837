using System;
using UnityEngine.Advertisements;

namespace Cross
{
	/// <summary>
	/// Unity Ads' rewarded video.
	/// </summary>
	public static class UnityAdsManager
	{
		private const string DefaultZone = "rewardedVideo";

		/// <summary>Shows a video of the zone (the default one when null); result gets how it ended.</summary>
		public static void Show(Action<ShowResult> result, string zoneId)
		{
			string zone = string.IsNullOrEmpty(zoneId) ? DefaultZone : zoneId;
			if (!Advertisement.IsReady(zone))
			{
				if (result != null) result(ShowResult.Failed);
				return;
			}
			Advertisement.Show(zone, new ShowOptions { resultCallback = result });
		}
	}
}
