using System;
using GoogleMobileAds.Api;
using UnityEngine;

/// <summary>
/// AdMob's rewarded video, with its mediation. Loads a video on start and after each one; the
/// action set by SetAction runs when a video's reward comes.
/// </summary>
public class AdmobVideoMediationManager : MonoBehaviour
{
	[SerializeField]
	private string adUnitId = string.Empty;

	public RewardBasedVideoAd rewardBasedVideo;

	private Action rewardAction;

	private void Awake()
	{
		rewardBasedVideo = RewardBasedVideoAd.Instance;
		rewardBasedVideo.OnAdRewarded += HandleRewarded;
		rewardBasedVideo.OnAdClosed += HandleClosed;
		RequestVideo();
	}

	private void OnDestroy()
	{
		rewardBasedVideo.OnAdRewarded -= HandleRewarded;
		rewardBasedVideo.OnAdClosed -= HandleClosed;
	}

	public void SetAction(Action action)
	{
		rewardAction = action;
	}

	public void Show()
	{
		if (rewardBasedVideo.IsLoaded())
		{
			rewardBasedVideo.Show();
		}
	}

	private void RequestVideo()
	{
		rewardBasedVideo.LoadAd(new AdRequest.Builder().Build(), adUnitId);
	}

	private void HandleRewarded(object sender, Reward reward)
	{
		if (rewardAction != null)
		{
			rewardAction();
		}
	}

	private void HandleClosed(object sender, EventArgs args)
	{
		RequestVideo();
	}
}
