/*
 * Grants a daily login reward and a rewarded-video bonus. Start builds two seven-day reward tables
 * from server values, fills the day icons, then requests the server time; Login compares that date
 * with the last saved bonus date and, on a new calendar day, advances the counters, adds diamonds,
 * fills the dialog and reports the grant. All counters live in PlayerPrefs under the key
 * constants. Update plays the current day's egg change and polls VideoCheck. Every ad network's
 * completion path ends in GetItem, which only raises a flag; the diamond is added on the next
 * Update, not inside the callback.
 */
using System;
using System.Collections;
using System.Globalization;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;
using JALNEDOR.Json;


public class LoginBonusManager : MonoBehaviour
{
    //ギフトタイプ
    public enum GiftType
    {
        /// <summary>
        /// The enum value is used as an index into giftSpriteList and both item name arrays, and as
        /// the switch case 0 in Login.
        /// </summary>
        Diamond,
    }

    //登録初日記録
    private const string LoginBonusGetDateSave = "LoginBonusGetDateSave";
    //何日目[ログイン]
    private const string ContinuousLoginSave = "ContinuousLoginSave";
    //何日目[ログイン]
    private const string TotalLoginSave = "TotalLoginSave";
    //1日目ログインアクション記録
    private const string FirstLoginActionSave = "FirstLoginActionSave";
    //ログインループ
    private const string ContinuousLoginSubSave = "ContinuousLoginSubSave";

    //GUI
    [SerializeField]
    private GameObject LoginBonusDialog;
    [SerializeField]
    private Text totalText;
    [SerializeField]
    private Text continuousText;
    [SerializeField]
    private Text coinGetText;
    //ボーナステキスト
    [SerializeField]
    private Text numText;

    //卵をわって出すエフェクト
    [SerializeField]
    private GameObject bonusEffect;
    [SerializeField]
    private GameObject pinkBack;
    //選んでいるアイコン
    private LoginBonusIcon nowIcon;
    //ログインボーナスピンク
    private int continiousKeep;

    /// <summary>
    /// Indexed by (int)GiftType, so each array needs one entry per enum value; language 0 picks the
    /// Japanese array.
    /// </summary>
    public static string[] jpItemNameString = new[]
    {
        "コイン"
    };
    public static string[] usItemNameString = new[]
    {
        "Coin"
    };


    //7日ログインボーナス設定
    [SerializeField]
    private LoginBonusIcon[] bonusCoin = new LoginBonusIcon[7];

    //アイコン
    public List<Sprite> giftSpriteList = new List<Sprite>();

    //ログインボーナスリスト
    public static List<DLB> LoginBonusList = new List<DLB>();
    /// <summary>
    /// Both tables take day 1 to 7 counts from ServerNewLoginBonusLoad; Start picks the first while
    /// TotalLogin is below 7, else the second.
    /// </summary>
    public static List<DLB> LoginBonus1List = new List<DLB>();
    public static List<DLB> LoginBonus2List = new List<DLB>();

    /// <summary>
    /// Static, so the Chartboost reward/close handshake sees the same flag from any instance.
    /// </summary>
    public static bool VideoPlaying = false;
    //毎日取得クラス
    public class DLB
    {
        //価格タイプ
        public GiftType giftType;
        //個数
        public int giftNum = 1;


        /// <summary>
        /// One day's reward: gift kind and count.
        /// </summary>
        public DLB(GiftType giftType, int giftNum)
        {
            this.giftType = giftType;
            this.giftNum = giftNum;
        }
    }
    public static bool LoginFlg
    {
        set;
        get;
    }

    //外部アクセスと保存
    public static string LoginBonusGetDate
    {
        // Every property reads and writes PlayerPrefs directly; unset keys read as "" or 0, which
        // Login treats as a first login.
        get
        {
            return PlayerPrefs.GetString(LoginBonusGetDateSave);
        }
        set
        {
            PlayerPrefs.SetString(LoginBonusGetDateSave, value);
        }
    }

    public static int ContinuousLogin
    {
        get
        {
            return PlayerPrefs.GetInt(ContinuousLoginSave);
        }
        set
        {
            PlayerPrefs.SetInt(ContinuousLoginSave, value);
        }
    }
    public static int TotalLogin
    {
        get
        {
            return PlayerPrefs.GetInt(TotalLoginSave);
        }
        set
        {
            PlayerPrefs.SetInt(TotalLoginSave, value);
        }
    }

    public static int FirstLoginAction
    {
        get
        {
            return PlayerPrefs.GetInt(FirstLoginActionSave);
        }
        set
        {
            PlayerPrefs.SetInt(FirstLoginActionSave, value);
        }
    }

    public static int ContinuousLoginSub
    {
        get
        {
            return PlayerPrefs.GetInt(ContinuousLoginSubSave);
        }
        set
        {
            PlayerPrefs.SetInt(ContinuousLoginSubSave, value);
        }
    }

    void Start()
    {
        List<DLB> dlb1 = new List<DLB>();
        dlb1.Add(new DLB(GiftType.Diamond, ServerKeyGet.ServerNewLoginBonusLoad(1)));
        dlb1.Add(new DLB(GiftType.Diamond, ServerKeyGet.ServerNewLoginBonusLoad(2)));
        dlb1.Add(new DLB(GiftType.Diamond, ServerKeyGet.ServerNewLoginBonusLoad(3)));
        dlb1.Add(new DLB(GiftType.Diamond, ServerKeyGet.ServerNewLoginBonusLoad(4)));
        dlb1.Add(new DLB(GiftType.Diamond, ServerKeyGet.ServerNewLoginBonusLoad(5)));
        dlb1.Add(new DLB(GiftType.Diamond, ServerKeyGet.ServerNewLoginBonusLoad(6)));
        dlb1.Add(new DLB(GiftType.Diamond, ServerKeyGet.ServerNewLoginBonusLoad(7)));

        LoginBonus1List = dlb1;

        List<DLB> dlb2 = new List<DLB>();

        dlb2.Add(new DLB(GiftType.Diamond, ServerKeyGet.ServerNewLoginBonusLoad(1)));
        dlb2.Add(new DLB(GiftType.Diamond, ServerKeyGet.ServerNewLoginBonusLoad(2)));
        dlb2.Add(new DLB(GiftType.Diamond, ServerKeyGet.ServerNewLoginBonusLoad(3)));
        dlb2.Add(new DLB(GiftType.Diamond, ServerKeyGet.ServerNewLoginBonusLoad(4)));
        dlb2.Add(new DLB(GiftType.Diamond, ServerKeyGet.ServerNewLoginBonusLoad(5)));
        dlb2.Add(new DLB(GiftType.Diamond, ServerKeyGet.ServerNewLoginBonusLoad(6)));
        dlb2.Add(new DLB(GiftType.Diamond, ServerKeyGet.ServerNewLoginBonusLoad(7)));

        LoginBonus2List = dlb2;

        LoginBonusList = new List<DLB>();

        if (TotalLogin < 7)
        {
            // LoginBonusList is a reference to the chosen table, not a copy.
            LoginBonusList = LoginBonus1List;
        }else
        {
            LoginBonusList = LoginBonus2List;
        }

        //スプライトセット
        for (int i = 0, max = bonusCoin.Length; i < max; i++)
        {
            if (bonusCoin[i] == null)
            {
                continue;
            }
            // Indexes LoginBonusList by icon position, so bonusCoin must not hold more than seven
            // entries.
            bonusCoin[i].numText.text = "x" + LoginBonusList[i].giftNum;

            //スプライト
            bonusCoin[i].giftImage.sprite = giftSpriteList[(int)LoginBonusList[i].giftType];
        }

        // Sets timer and the static LoginFlg before the login request; the egg animation itself
        // waits for Login to set the instance loginFlg.
        timer = 1.0f;
        LoginFlg = true;

        //ログインチェック
        StartCoroutine(LoginBonusCheck(0.0f));
    }

    /// <summary>
    /// Runs only with a valid server time (or from LoginBonusDebug). Grants at most one bonus per
    /// calendar day, then redraws the icons on every call, including same-day reopenings.
    /// </summary>
    private void Login(DateTime today)
    {
        // Restarts the egg countdown: Update subtracts 0.05 per frame, so from 1.0 the egg changes
        // after about 41 frames.
        loginFlg = true;
        timer = 1.0f;
        //判定
        if (LoginBonusDialog.activeSelf)
        {
            LoginBonusDialog.SetActive(false);
        }
        DateTime yesterday;
        //はじめてのログインなら初期値の日付を保存する
        if (FirstLoginAction == 0)
        {
            // On a first login the last bonus date is DateTime.MinValue, so the day difference is
            // large and the first call always grants.
            LoginBonusGetDate = new DateTime().ToString(CultureInfo.InvariantCulture);
        }
        // The date is saved and read back in the invariant culture, whatever the device's region.
        yesterday = DateTime.Parse(LoginBonusGetDate, CultureInfo.InvariantCulture);

        //もしかしたら同じ日に続けて叩かれるかもしれないので細かい時間は無視
        yesterday = new DateTime(yesterday.Year, yesterday.Month, yesterday.Day);
        // Both dates are cut to midnight so only calendar days count: 23:59 on one day and 00:01
        // the next differ by 1, two calls on the same day by 0.
        today = new DateTime(today.Year, today.Month, today.Day);
        //経過時間
        TimeSpan ts = today - yesterday;
        Debug.Log("ログインボーナス今日" + today);
        Debug.Log("ログインボーナス昨日" + yesterday);
        //ログインボーナスデータがなければ帰る
        if (LoginBonusList == null || LoginBonusList.Count <= 0)
        {
            return;
        }

        if (ts.Days > 0)
        {
            //リミット再設定
            SaveData.VideoDayLimitLife = ServerKeyGet.ServerNewLimitDayLife;
            // Daily video limits are refilled once per new day, together with the bonus.
            SaveData.VideoDayLimitHint = ServerKeyGet.ServerNewLimitDayHint;

            //ログイン済み
            FirstLoginAction = 1;

            //日付計算
            ContinuousLogin++;

            // Cycles 1..7: day 7 plus one gives 8, which is set back to 1, so it can index a
            // seven-entry table with value - 1. It starts at 0 in PlayerPrefs, so the first grant
            // uses day 1.
            ContinuousLoginSub++;

            if (ContinuousLoginSub >= 8)
            {
                ContinuousLoginSub = 1;
            }


            //ログインボーナス時間を保存
            LoginBonusGetDate = today.ToString(CultureInfo.InvariantCulture);


            //累計日数
            TotalLogin++;


            // Picks the day's reward from the table chosen in Start; ContinuousLoginSub is now
            // 1..7, so the index is 0..6.
            DLB dlb = LoginBonusList[ContinuousLoginSub - 1];
            //アイテムをゲットする
            int giftType = (int)dlb.giftType;
            int giftNum = dlb.giftNum;
            string itemName = string.Empty;
            // Language 0 shows the Japanese name, any other value the English one.
            itemName = MultipleLanguage.Language == 0 ? jpItemNameString[giftType] : usItemNameString[giftType];
            switch (giftType)
            {
                //ダイヤ
                case 0:
                    // Only case 0 grants anything; other gift types would update the texts but add
                    // nothing.
                    SaveData.Diamond += giftNum;

                    SoundManager.instance.CallSE(3);
                    break;
                default:
                    break;
            }

            //表示
            if (MultipleLanguage.Language == 0)
            {
                totalText.text = "ログイン " + TotalLogin + "日目";
                continuousText.text = "連続ログイン日数 " + ContinuousLogin + "日目";
                coinGetText.text = itemName + "を" + giftNum + "個ゲットしました！";
            }
            else
            {
                totalText.text = "Login Day " + TotalLogin + " !";
                continuousText.text = "Consecutive Login Bonus!  Login Day " + ContinuousLogin + " !";
                coinGetText.text = "You got " + giftNum + " " + itemName + " !";
            }
            numText.text = "+" + giftNum;

            if (!LoginBonusDialog.activeSelf)
            {
                LoginBonusDialog.SetActive(true);
            }

            // Reports the type, count and item name of the grant unless GameController.DataNotSend
            // is set.
            if (!GameController.DataNotSend)
            {
                Cross.WebService.Service.InsertCommonHistory(
                3,
                Utility.GenerateId,
                itemName,
                null,
                0,
                giftType,
                giftNum,
                1,
                null,
                null,
                null,
                null,
                null,
                null,
                null,
                null,
                null,
                null,
                null,
                null,
                null,
                null,
                null,
                null,
                null,
                null,
                null,
                null,
                null,
                null,
                null,
                null,
                null,
                Utility.VersionCode, null, null, null);
            }

        }

        //ログインボーナスピンク
        if (ContinuousLogin % 7 == 0)
        {
            continiousKeep = 6;
        }
        else
        {
            continiousKeep = ContinuousLogin % 7 - 1;
        }

        //アイコンの表示を変える
        for (int i = 0, max = bonusCoin.Length; i < max; i++)
        {
            if (bonusCoin[i] == null)
            {
                continue;
            }
            //選ばれたスタンプをアイコンにする
            if (i == ContinuousLoginSub - 1)
            {
                nowIcon = bonusCoin[i];
            }
            // Days before the current one show only egg3; the current day and later show only egg1
            // until Update switches the current egg.
            if (i < ContinuousLoginSub - 1)
            {
                bonusCoin[i].egg1.SetActive(false);
                bonusCoin[i].egg2.SetActive(false);
                bonusCoin[i].egg3.SetActive(true);
            }

            if (i >= ContinuousLoginSub - 1)
            {
                nowIcon = bonusCoin[i];
                bonusCoin[i].egg1.SetActive(true);
                bonusCoin[i].egg2.SetActive(false);
                bonusCoin[i].egg3.SetActive(false);
            }

        }


        //ソートして出す
        for (int i = 0, max = bonusCoin.Length; i < max; i++)
        {
            if (bonusCoin[i] == null)
            {
                continue;
            }
            // Days already passed in the cycle have their coin display hidden; the current and
            // upcoming days stay visible.
            if (i < ContinuousLoginSub - 1)
            {
                bonusCoin[i].coinParent.gameObject.SetActive(false);
            }
            else
            {
                bonusCoin[i].coinParent.gameObject.SetActive(true);
            }
        }

        // Flushes all PlayerPrefs writes from this call, including the date, counters and
        // diamonds, to storage.
        PlayerPrefs.Save();
    }

    /// <summary>
    /// Uses the server's clock rather than the device's, so changing the device time does not
    /// trigger a bonus.
    /// </summary>
    IEnumerator LoginBonusCheck(float wait)
    {
        yield return new WaitForSeconds(wait);
        Cross.WebService.Service.LoadServerTime(null, null, (DateTime d) =>
        {
            // A default DateTime means the time could not be fetched; no bonus and no icon refresh
            // happen then.
            if (d == default(DateTime))
            {
                Debug.Log("時間とれないよ：LoginBonus");
                return;
            }
            Login(d);
            Debug.Log("ログインボーナス判定 " + d);
        });
    }

    /// <summary>
    /// VideoCheck runs first, so a reward flagged by an ad callback is granted within one frame.
    /// </summary>
    void Update()
    {
        VideoCheck();
        //UIエフェクト
        timer -= 0.05f;
        //卵が動く
        if (loginFlg)
        {
            // Once the countdown passes -1 the current day's egg switches to egg2 and is reapplied
            // every later frame; the index relies on ContinuousLoginSub being 1..7.
            if (timer < -1)
            {
                //卵がわれる
                bonusCoin[ContinuousLoginSub - 1].egg1.SetActive(false);
                bonusCoin[ContinuousLoginSub - 1].egg2.SetActive(true);
                bonusCoin[ContinuousLoginSub - 1].egg3.SetActive(false);
            }
            
        }

        finaltimer -= Time.deltaTime;
    }

    //カウント開始
    public void CountStart()
    {
        countFlg = true;
    }

    public void LoginBonusDebug()
    {
        FirstLoginAction = 0;
        Login(DateTime.Now);
    }

    float timer;
    //ログインチェック
    bool loginFlg;

    //お金演出
    [SerializeField]
    private GameObject moneyBonusParent;
    [SerializeField]
    private Text moneyDummy;
    private float dummyCoin;
    private bool countFlg;

    private bool finalFlg;
    private float finaltimer;





    //---ここからはログインボーナスに動画見る時に使うアレ---



    //--ヒント動画再生
    [SerializeField]
    AdmobVideoMediationManager admobVideoManager;
    [SerializeField]
    GameObject hintAdMobDialog;
    [SerializeField]
    GameObject hintSucessDialog;
    [SerializeField]
    GameObject hintFailureDialog;

    Action adfurikunAction;
    bool adfurikunFlag = false;

    bool chartReward = false;

    bool videoShown = false;

    /// <summary>
    /// Order matters: callbacks are registered and GetItem set as the reward action before any
    /// video is shown.
    /// </summary>
    public void VideoShow()
    {
        VideoInitialize();

            //普通に登録！
            SetVideoRiwardEndAction(GetItem);
            //動画再生
            ShowVideoRiward();
    }
    
    /// <summary>
    /// Points AdColony's and Chartboost's callbacks at this instance; any earlier handler is
    /// replaced, not added to.
    /// </summary>
    private void VideoInitialize()
    {
        AdColony.OnVideoFinished = OnVideoFinished;

        ChartboostCustom.RewardAction  = null;
        ChartboostCustom.RewardAction  = ChartboostReward;
        ChartboostCustom.CloseAction   = null;
        ChartboostCustom.CloseAction   = ChartboostClose;

    }

    /// <summary>
    /// Gives the same action to the AdMob manager and stores it for the Adfurikun path.
    /// </summary>
    public void SetVideoRiwardEndAction(Action action)
    {
        //Admob
        admobVideoManager.SetAction(action);
        //Adfuri
        adfurikunAction = action;
    }

    /// <summary>
    /// Tries Adfurikun first with ServerAdfurikunPercent chance and only when a movie is prepared,
    /// else AdMob when loaded; if neither, nothing plays and the hint dialog stays open.
    /// </summary>
    public void ShowVideoRiward()
    {
        // Random.Range with ints excludes 100, so a value of 30 passes for draws 0..29, that is 30
        // out of 100.
        if (ServerKeyGet.ServerAdfurikunPercent > UnityEngine.Random.Range(0, 100) && AdfurikunMovieRewardUtility.instance.isPreparedMovieReward())
        {
            // Sets this GameObject as the target that receives Adfurikun's status callbacks,
            // handled by MovieRewardCallback.
            AdfurikunMovieRewardUtility.instance.setMovieRewardSrcObject(gameObject);
            Debug.Log("adfuri");
            hintAdMobDialog.gameObject.SetActive(false);
            AdfurikunMovieRewardUtility.instance.playMovieReward();
            return;
        }
        else
        {
            if (admobVideoManager.rewardBasedVideo.IsLoaded())
            {
                hintAdMobDialog.gameObject.SetActive(false);
                admobVideoManager.Show();
                return;
            }
        }
    }
    /// <summary>
    /// The callback list carries the status code, a message and a reward name in that order; only
    /// finishing and closing change anything.
    /// </summary>
    private void MovieRewardCallback(ArrayList vars)
    {
        int sTypeInt = (int)vars[0];
        string message = (string)vars[1];
        string rewardName = (string)vars[2];
        AdfurikunMovieRewardUtility.ADF_MovieStatus sType = (AdfurikunMovieRewardUtility.ADF_MovieStatus)sTypeInt;
        switch (sType)
        {
            case AdfurikunMovieRewardUtility.ADF_MovieStatus.PrepareSuccess:
                //動画準備完了
                break;

            case AdfurikunMovieRewardUtility.ADF_MovieStatus.StartPlaying:
                //動画再生開始
                break;

            // Only a finished playback grants; closing early just resets the orientation.
            case AdfurikunMovieRewardUtility.ADF_MovieStatus.FinishedPlaying:
                // 動画再生完了
                Screen.orientation = ScreenOrientation.Portrait;

                GetItem();
                break;

            case AdfurikunMovieRewardUtility.ADF_MovieStatus.FailedPlaying:
                //動画再生失敗
                break;

            case AdfurikunMovieRewardUtility.ADF_MovieStatus.AdClose:
                //広告を閉じた
                Screen.orientation = ScreenOrientation.Portrait;
                break;
        }
    }

    //動画
    private void UnityAdsShow()
    {
        // UnityAdsEnd is the completion handler and leads to GetItem.
        Cross.UnityAdsManager.Show(UnityAdsEnd, null);
    }
    private void AppLovinShow()
    {
        if (AppLovin.IsIncentInterstitialReady())
        {
            AppLovin.ShowRewardedInterstitial();
            AppLovin.SetUnityAdListener("GameController");
            return;
        }
        else
        if (ServerKeyGet.ServerAdColony2 != 0 && AdColony.StatusForZone(AdColonyManager.ZoneId) == "active")
        {
            AdColonyButton.PlayAVideo();
            return;
        }
        else
        if (ServerKeyGet.ServerChartboost2 != 0 && ChartboostCustom.HasRewardedVideo)
        {
            VideoPlay(true);
            ChartboostCustom.ShowRewardedVideo();
            return;
        }

        UnityAdsShow();
    }
    /// <summary>
    /// Fallback chain: AdColony first, then AppLovin and Chartboost only when their server switch
    /// is non-zero, and Unity Ads when none is ready.
    /// </summary>
    public void AdColonyShow()
    {
        if (AdColony.StatusForZone(AdColonyManager.ZoneId) == "active")
        {
            AdColonyButton.PlayAVideo();
            return;
        }
        else
        if (ServerKeyGet.ServerAppLovin2 != 0 && AppLovin.IsIncentInterstitialReady())
        {
            AppLovin.ShowRewardedInterstitial();
            AppLovin.SetUnityAdListener("GameController");
            return;
        }
        else
        if (ServerKeyGet.ServerChartboost2 != 0 && ChartboostCustom.HasRewardedVideo)
        {
            VideoPlay(true);
            ChartboostCustom.ShowRewardedVideo();
            return;
        }
        UnityAdsShow();
    }
    /// <summary>
    /// Same chain starting with Chartboost; VideoPlay(true) before showing makes the reward wait
    /// for the close event.
    /// </summary>
    public void ChartBoostShow()
    {
        if (ChartboostCustom.HasRewardedVideo)
        {
            VideoPlay(true);
            ChartboostCustom.ShowRewardedVideo();
            return;
        }
        else
        if (ServerKeyGet.ServerAppLovin2 != 0 && AppLovin.IsIncentInterstitialReady())
        {
            AppLovin.ShowRewardedInterstitial();
            AppLovin.SetUnityAdListener("GameController");
            return;
        }
        else
        if (ServerKeyGet.ServerAdColony2 != 0 && AdColony.StatusForZone(AdColonyManager.ZoneId) == "active")
        {
            AdColonyButton.PlayAVideo();
            return;
        }
        UnityAdsShow();
    }
    //UnityAds
    void UnityAdsEnd(ShowResult s)
    {
        GetItem();
    }
    // IOnAppLovinEventReceived1つ目の関数
    public void onAppLovinEventReceived(string ev)
    {
        // The event string is matched by substring: an approved reward grants, a hidden rewarded
        // ad triggers a reload for next time.
        if (ev.Contains("REWARDAPPROVEDINFO"))
        {
            // reward user
            GetItem();
        }
        else if (ev.Contains("HIDDENREWARDED"))
        {
            AppLovin.LoadRewardedInterstitial();
        }
    }

    void OnVideoFinished(bool ad_was_shown)
    {
        GetItem();
    }
    /// <summary>
    /// If the reward arrives while a Chartboost video is marked playing, only the flag is set and
    /// ChartboostClose grants it later.
    /// </summary>
    void ChartboostReward()
    {
        chartReward = true;
        if (!VideoPlaying)
        {
            GetChartboostReward();
        }
    }
    /// <summary>
    /// Clears the playing mark, then grants if a reward is still pending. Sequence: show sets
    /// playing, reward sets chartReward, close grants once.
    /// </summary>
    void ChartboostClose()
    {
        VideoPlay(false);
        if (chartReward)
        {
            GetChartboostReward();
        }
    }

    /// <summary>
    /// Clearing chartReward first keeps a reward from being granted by both ChartboostReward and
    /// ChartboostClose.
    /// </summary>
    private void GetChartboostReward()
    {
        chartReward = false;
        GetItem();
    }

    //あくまでリワード広告以外で動画を止めないときように使用
    private void VideoPlay(bool play)
    {
        VideoPlaying = play;
    }
    
    private void VideoJudge()
    {
        int videoProb = 0;

        videoProb += ServerKeyGet.ServerVideoCoolTimeBoost;

        int videoProb2 = 0;
        if (videoProb < 100)
        {
            videoProb2 = 100 - videoProb;
        }

        List<int> videoProber = new List<int>();
        for (int i = 0; i < videoProb; i++)
        {
            videoProber.Add(1);
        }
        for (int i = 0; i < videoProb2; i++)
        {
            videoProber.Add(5);
        }

        int kekka = UnityEngine.Random.Range(0, videoProber.Count);
    }

    /// <summary>
    /// Only raises a flag; the diamond is added by VideoCheck on the next Update. Several calls
    /// before that frame grant a single diamond.
    /// </summary>
    public void GetItem()
    {
        videoShown = true;
    }
    private void VideoCheck()
    {
        if (videoShown)
        {
            videoShown = false;
            // Always one diamond, independent of the login bonus tables.
            SaveData.Diamond += 1;
            hintSucessDialog.gameObject.SetActive(true);
            Debug.Log("コインゲット");
            //コインゲット
            SoundManager.instance.CallSE(3);
        }
    }

}
