/*
 * Runs a timed diamond lottery that unlocks after a rewarded video. Start loads four prize entries
 * (amount and weight) from server keys. When the video reward sets VideoFlg, Update calls GetItem,
 * which resets the DivineObject cards and shows the board. Tapping a card draws a weighted prize
 * and hands it to that card; when the card's animation ends, ItemDialogOpen grants the diamonds,
 * stores the current time as SaveData.DivineTime and logs the draw. Each frame
 * RouletVideoTimerCheck compares that time plus the server cooldown with now, and shows either a
 * countdown or a ready message.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Globalization;
using System.Collections.Generic;
using UnityEngine.UI;

public class DivineManager : MonoBehaviour {

	/// <summary>
	/// One prize entry: giftNum is the number of diamonds granted and rateNum is the entry's weight
	/// in Lottery.
	/// </summary>
	public class Divine{
		public GiftType giftType;
		public int giftNum = 1;
		public int rateNum = 1;

		public Divine(GiftType giftType, int giftNum, int rateNum){
			this.giftType = giftType;
			this.giftNum = giftNum;
			this.rateNum = rateNum;
		}
	}

	public enum GiftType {
		Diamond
	}


	[SerializeField]
	private	GameObject	itemDialog;
	[SerializeField]
	private Image	itemImage;
	[SerializeField]
	private	Text		itemNumText;
	[SerializeField]
	private	Text		messageText;

	/********************************************************
	 * 
	 * 上記関数は変更する必要は有りません
	 * 
	 * *****************************************************/

	string[] jpItemNameString = new string[]{ "コイン" };
	string[] usItemNameString = new string[]{ "Coin" };

	/// <summary>
	/// The default weights 10, 20, 30 and 40 add up to 100, so each weight reads as a percent;
	/// Start replaces this list with server values.
	/// </summary>
	List<Divine> divineList = new List<Divine>(){
		new Divine(GiftType.Diamond, 5, 10),
		new Divine(GiftType.Diamond, 3, 20),
		new Divine(GiftType.Diamond, 2, 30),
		new Divine(GiftType.Diamond, 1, 40),

	};

	/// <summary>
	/// Hold the last draw between Animation1Start and ItemDialogOpen.
	/// </summary>
	int divNum;
	Divine divine;


	/*******************************************************
	 * 
	 * 本処理プログラム
	 * 
	 * ****************************************************/

	[SerializeField]
	private	Text	videoRestNumUILabel;

	//ルーレット抽選ボタンのガード用ボックス

	[SerializeField]
	private	GameObject	videoButtonGuarud;

	[SerializeField]
	private	Text videoShowMessageUILabel;

	/// <summary>
	/// Seconds taken off the cooldown in RouletVideoTimerCheck; it stays 0 here, so the full server
	/// cooldown applies.
	/// </summary>
	private	int	videoTimeCorrect = 0;
	[SerializeField]
	private List<DivineObject> divineObjectList;

	[SerializeField]
	private	GameObject	divineBoard;

	/********************************************************
	 * 
	 * 本処理プログラム
	 * 
	 * *****************************************************/

	[SerializeField]
	private	AdmobVideoMediationManager	admobVideoManager;
	/// <summary>
	/// Static flag set by the video reward action and cleared on the next Update, so the board
	/// opens from the update loop.
	/// </summary>
	public static	bool	VideoFlg = false;

	[SerializeField]
	private GameObject hintAdMobDialog;

	private Action adfurikunAction;
	private	bool	adfurikunFlag = false;
	/********************************************************
	 * 
	 * 本処理プログラム
	 * 
	 * *****************************************************/



	void Start () {
		// With no saved time it stores DateTime's default value (year 1), so the cooldown has
		// already passed and the first draw is available at once.
		if(string.IsNullOrEmpty(SaveData.DivineTime)){
			DateTime date = new DateTime ();
			SaveData.DivineTime = date.ToString (CultureInfo.InvariantCulture);
			PlayerPrefs.Save ();
		}

		// Remaining wait = last draw time + ServerNewDivineTime seconds − now; here it is only
		// logged.
		TimeSpan timeSpan = DateTime.Parse (SaveData.DivineTime, CultureInfo.InvariantCulture) + new TimeSpan (0, 0, 0, ServerKeyGet.ServerNewDivineTime) - DateTime.Now;
		float timeFloat = (float)timeSpan.TotalSeconds;
		Debug.Log ("通知まであと" + timeFloat);


		// Entries 1 to 4 each read a server amount and weight pair, replacing the defaults.
		divineList = new List<Divine>(){
			new Divine(GiftType.Diamond, ServerKeyGet.ServerNewDivineNumLoad(1), ServerKeyGet.ServerNewDivineParcentLoad(1)),
			new Divine(GiftType.Diamond, ServerKeyGet.ServerNewDivineNumLoad(2), ServerKeyGet.ServerNewDivineParcentLoad(2)),
			new Divine(GiftType.Diamond, ServerKeyGet.ServerNewDivineNumLoad(3), ServerKeyGet.ServerNewDivineParcentLoad(3)),
			new Divine(GiftType.Diamond, ServerKeyGet.ServerNewDivineNumLoad(4), ServerKeyGet.ServerNewDivineParcentLoad(4)),
		};
	}

	void Update () {
		if (VideoFlg) {
			VideoFlg = false;
			GetItem ();
		}

		RouletVideoTimerCheck ();
	}

	private	void DivineObjectInitialize(){
		for (int i = 0; i < divineObjectList.Count; i++) {
			divineObjectList [i].Initialize ();
		}

		divineBoard.gameObject.SetActive (true);
	}

	public void Animation1Start(DivineObject div){

		itemDialog.gameObject.SetActive (false);
		Lottery ();
		if(divine == null) return;
		div.ResultSet (divine);
		SoundManager.instance.CallSE (2);
	}

	private void Lottery(){
		// Each entry's index is added rateNum times, so a uniform pick becomes a weighted one:
		// with weights 10, 20, 30 and 40, index 3 wins 40 times in 100. Entries with a weight of 0
		// or less never appear.
		List<int> lotteryList = new List<int> ();
		for(int i = 0; i < divineList.Count; i ++){
			for(int j = 0; j < divineList[i].rateNum; j ++){
				lotteryList.Add (i);
			}
		}

		// Random.Range with ints excludes the upper bound, so any slot of the list can be picked.
		int num = lotteryList [UnityEngine.Random.Range (0, lotteryList.Count)];
		divNum = num;
		divine = divineList [num];
	}

	public void ItemDialogOpen(){


		divineBoard.gameObject.SetActive (false);

		Gift ();
		itemNumText.text = "+" + divine.giftNum;
		itemDialog.gameObject.SetActive (true);

		if (!GameController.DataNotSend) {
			// Logs the drawn index, gift type, amount and weight, unless
			// GameController.DataNotSend is set.
			Cross.WebService.Service.InsertOtherCommonHistory (8
				, Utility.GenerateId
				, jpItemNameString[(int)divine.giftType] + " : くじ"
				, null
				, divNum
				, (int)divine.giftType
				, divine.giftNum
				, divine.rateNum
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

	private void Gift() {

		GiftType giftType = divine.giftType;

		switch (giftType) {

		case GiftType.Diamond:

			SaveData.Diamond += divine.giftNum;

			break;

		}

		// The watch limit is counted down but stops at 0.
		if (SaveData.DivineWatchLimit > 0) {
			SaveData.DivineWatchLimit--;
		}
		// Storing the current time restarts the cooldown that RouletVideoTimerCheck measures.
		SaveData.DivineTime = DateTime.Now.ToString (CultureInfo.InvariantCulture);
		PlayerPrefs.Save ();
		SoundManager.instance.CallSE (3);
	}

	private	void	RouletVideoTimerCheck() {
		TimeSpan timeSpan = DateTime.Parse (SaveData.DivineTime, CultureInfo.InvariantCulture) + new TimeSpan (0, 0, 0, ServerKeyGet.ServerNewDivineTime - videoTimeCorrect) - DateTime.Now;
		// The countdown branch runs while both parts are non-negative. About a second after the
		// deadline passes, a part turns negative and drawing opens. Hours appear only when above
		// 0: 1h5m3s shows "01:05:03" and 4m7s shows "04:07".
		if (timeSpan.Minutes >= 0 && timeSpan.Seconds >= 0) {

			string hours = string.Empty;

			if (timeSpan.Hours > 0) {
				hours = timeSpan.Hours.ToString ();

				if (hours.Length < 2) {
					hours = "0" + hours;
				}
			}

			string minutes = timeSpan.Minutes.ToString();

			if (minutes.Length < 2) {
				minutes = "0" + minutes;
			}

			string seconds = timeSpan.Seconds.ToString ();

			if (seconds.Length < 2) {
				seconds = "0" + seconds;
			}

			string timeStr = string.Empty;

			if (hours.Length > 0) {
				timeStr = hours + ":" + minutes + ":" + seconds;
			} else {
				timeStr = minutes + ":" + seconds;
			}

			if (timeStr == "00:00") {
			}

			// Covers the draw button while the countdown runs.
			videoButtonGuarud.gameObject.SetActive (true);
			videoRestNumUILabel.text = "" + timeStr + "";

			string str = "次に引けるまであと\n";

			// Language 1 selects the English text; any other value keeps the Japanese text.
			if (MultipleLanguage.Language == 1) {
				str = "Next\n";
			}

			videoShowMessageUILabel.text = str + timeStr + "";

		} else {
			videoButtonGuarud.gameObject.SetActive (false);

			string str = "くじ引けます!";

			if (MultipleLanguage.Language == 1) {
				str = "You can draw lottery!";
			}

			videoRestNumUILabel.text = str;

			str = "動画を見てくじを\n引こう!";

			if (MultipleLanguage.Language == 1) {
				str = "Let's draw lottery by watching movies!";
			}

			videoShowMessageUILabel.text = str;
		}
	}

	public void VideoShow() {
		SetVideoRiwardEndAction (VideoIncentive);
		ShowVideoRiward ();
	}

	/// <summary>
	/// The same action is handed to the AdMob manager and kept in adfurikunAction.
	/// </summary>
	public void SetVideoRiwardEndAction (System.Action action){
		admobVideoManager.SetAction (action);

		adfurikunAction = action;
	}

	public void ShowVideoRiward (){

		// When no video is loaded nothing happens and the dialog stays open.
		if (admobVideoManager.rewardBasedVideo.IsLoaded ()) {

			hintAdMobDialog.gameObject.SetActive (false);
			admobVideoManager.Show ();

		}
	}
	//動画コールバック処理

	private	void	MovieRewardCallback( System.Collections.ArrayList	vars ) {
		// Reads a status code, a network name and a key from the callback list. Only REWARD grants
		// anything: it calls GetItem directly and clears VideoFlg. REWARD and CLOSE both return
		// the screen to portrait.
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

	/// <summary>
	/// Only resets the cards and shows the board; the prize is decided later, when a card is
	/// tapped.
	/// </summary>
	public void GetItem() {
		DivineObjectInitialize ();
	}
	private void VideoIncentive()
	{
		VideoFlg = true;
	}

	public void KujiDebug() {
		// In debug mode, resets the last draw time to the default value and the watch limit to 3,
		// so a draw is available at once.
		if(GameController.DebugMode){

			DateTime date = new DateTime ();
			SaveData.DivineTime = date.ToString (CultureInfo.InvariantCulture);
			SaveData.DivineWatchLimit = 3;
		}
	}

}
