/*
 * Gives one life for a rewarded video, up to a daily count kept in SaveData.VideoDayLimitLife, and
 * fills in the text of the coin purchase prompt. Start copies the remaining count and builds the
 * prompt from SaveData.LifeMax. VideoShow refuses when no views remain; otherwise it registers
 * VideoIncentive and shows an AdMob video. The reward sets the static VideoFlg, which Update reads
 * to call GetItem: it adds a life, shows the result, lowers both counters and logs the view.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System;

public class LifeVideoManager : MonoBehaviour {

	[SerializeField]
	private GameObject videoHintNotUse;

	[SerializeField]
	private GameObject videoHintFilter;

	[SerializeField]
	private GameObject resultDialog;

	[SerializeField]
	private Text lifePurchaseText;

	[SerializeField]
	private	AdmobVideoMediationManager	admobVideoManager;
	public static	bool	VideoFlg = false;

	[SerializeField]
	private GameObject hintAdMobDialog;

	/********************************************************
	 * 
	 * 本処理プログラム
	 * 
	 * *****************************************************/
	private Action adfurikunAction;

	private bool adfurikunFlag = false;
	/// <summary>
	/// Local copy read in Start and lowered together with the saved limit, so the filter in Update
	/// responds without reading SaveData again.
	/// </summary>
	private int todayVideoLifeRest = 3;

	void Start () {
		todayVideoLifeRest = SaveData.VideoDayLimitLife;

		string str = "コインを消費して\nライフを" + SaveData.LifeMax + "回復しますか？";
		if (MultipleLanguage.Language == 1)
		{
			str = "Do you consume coins and recovery " + SaveData.LifeMax + " lifes?";
		}

		lifePurchaseText.text = str;


	}

	void Update () {
		// Recomputed each frame: the filter stays shown while no views remain.
		if (todayVideoLifeRest < 1) {
			videoHintFilter.gameObject.SetActive (true);
		}
		else {
			videoHintFilter.gameObject.SetActive (false);
		}

		if (VideoFlg) {
			VideoFlg = false;
			GetItem ();
		}
	}

	public void VideoShow() {
		// With no views left, the notice opens and no video is requested.
		if (todayVideoLifeRest < 1) {
			videoHintNotUse.gameObject.SetActive (true);
			return;
		}

		SetVideoRiwardEndAction (VideoIncentive);
		ShowVideoRiward ();

	}


	public void SetVideoRiwardEndAction (System.Action action){
		admobVideoManager.SetAction (action);

		adfurikunAction = action;
	}
		
	public void ShowVideoRiward (){

		// Shows the video only when one has loaded; otherwise the dialog stays open.
		if (admobVideoManager.rewardBasedVideo.IsLoaded ()) {

			hintAdMobDialog.gameObject.SetActive (false);
			admobVideoManager.Show ();

		}
	}

	//動画コールバック処理

	private	void	MovieRewardCallback( System.Collections.ArrayList	vars ) {
		// Only REWARD grants, by calling GetItem directly; REWARD and CLOSE return the screen to
		// portrait.
		int	stat            = (int)	 ( vars[0] );
		string	adnwName		= (string)( vars[1] );
		string	adnwKey			= (string)( vars[2] );
		AdfurikunMovieRewardUtility.ADF_MovieStatus status = (AdfurikunMovieRewardUtility.ADF_MovieStatus)stat;

		switch( status )
		{
		case AdfurikunMovieRewardUtility.ADF_MovieStatus.START:
			break;

		case AdfurikunMovieRewardUtility.ADF_MovieStatus.FINISH:
			break;

		case AdfurikunMovieRewardUtility.ADF_MovieStatus.REWARD:
			Screen.orientation = ScreenOrientation.Portrait;
			GetItem();
			VideoFlg = false;
			break;

		case AdfurikunMovieRewardUtility.ADF_MovieStatus.ERROR:
			break;

		case AdfurikunMovieRewardUtility.ADF_MovieStatus.CLOSE:
			Screen.orientation = ScreenOrientation.Portrait;
			break;
		}
	}

	public void GetItem() {
		// One life per video, while the coin prompt set in Start offers SaveData.LifeMax lives.
		LifeManager.LifePlus (1);

		resultDialog.gameObject.SetActive (true);

		// Both counters stop at 0.
		if (todayVideoLifeRest > 0) {
			todayVideoLifeRest--;
		}

		//動画の視聴回数を減らす

		if (SaveData.VideoDayLimitLife > 0) {
			SaveData.VideoDayLimitLife--;
		}

		if (!GameController.DataNotSend) {

			// Logs the video reward with an amount of 0, unless GameController.DataNotSend is set.
			Cross.WebService.Service.InsertOtherCommonHistory (7
				, Utility.GenerateId
				, "Video : Life"
				, null
				, 0
				, null
				, null
				, null
				, null
				, null
				, null
				, null
				, null
				, null
				, null
				, null
				, null
				, null
				, null
				, null
				, null
				, null
				, null
				, null
				, null
				, null
				, null
				, null
				, null
				, null
				, null
				, null
				, null
				, Utility.VersionCode
				, null
				, null
				, null
			);

		}

	}
	private void VideoIncentive()
	{

		// Only sets the flag; the life is granted on the next Update.
		VideoFlg = true;
	}


	//デバッグ用

	public void LifeDebug() {
		if(GameController.DebugMode){
		}
	}



}
