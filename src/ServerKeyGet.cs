/*
 * Holds the game's remotely tuned settings as static members, most of them PlayerPrefs entries
 * behind static properties so they survive restarts, and a few as plain static fields that reset
 * on every launch. On Start, FirstCheck writes first-launch values behind two flags, and then
 * GetKey passes a cached callback to Cross.WebService.Service.LoadMain. The callback reads fixed
 * row indexes of the returned table and copies them into the properties. If the response is null
 * or empty, it uses a built-in ten-row table instead, and it returns after row 9 when there are no
 * more rows. Along the way it calls loadAction, calls newAppVerAction when the server's version
 * code is higher, and writes into static members of other classes.
 */
using UnityEngine;

/// <summary>
/// A single scene component: Awake publishes it through the static instance, and Start seeds the
/// stored values and starts the load. Every setting is static, so other code can read the
/// properties without holding a reference to this component.
/// </summary>
public class ServerKeyGet : MonoBehaviour
{
    /// <summary>
    /// These two plain static fields, along with ServerLoginBonusVideoSuccessPercent below, are not
    /// stored in PlayerPrefs. They stay 0 on every launch until the load callback writes rows 15
    /// and 16, and that happens only when the response has more than ten rows.
    /// </summary>
    public static int ServerAppRateIncentive = 0;
    public static int ServerAdfurikunPercent = 0;

    /// <summary>
    /// Nothing in this class writes ServerAppShow, so it keeps its initializer of 1 unless other
    /// code assigns it.
    /// </summary>
    public static int ServerAppShow = 1;
    /// <summary>
    /// Set from row 14 string01 only when the response goes past row 9. Otherwise it keeps this
    /// initializer for the whole session, because it is a plain static field and not a stored
    /// value.
    /// </summary>
    public static string ServerTitleOpenUrl = "market://details?id=com.obveza.numberplace";
    /// <summary>
    /// The load callback replaces RateDialogShowCount only when row 11 int01 has a value. A null
    /// there keeps the 3 set here rather than throwing. RateDialogInterval is not written anywhere
    /// in this class.
    /// </summary>
    public static int RateDialogShowCount = 3;
    public static int RateDialogInterval = 3;
    /// <summary>
    /// These six dialog strings come from row 11, string02 through string07, and are copied as they
    /// are, null included. Until that row arrives they stay empty, because they are static fields
    /// that reset on each launch.
    /// </summary>
    public static string RateDialogTitleJP = string.Empty;
    public static string RateDialogTitleUS = string.Empty;
    public static string RateDialogMessageJP = string.Empty;
    public static string RateDialogMessageUS = string.Empty;
    public static string RateDialogRateButtonJP = string.Empty;
    public static string RateDialogRateButtonUS = string.Empty;

    /// <summary>
    /// Filled from row 16 int01 in the extended part of the response. Like the fields above, it is
    /// not persisted and reads 0 until then.
    /// </summary>
    public static int ServerLoginBonusVideoSuccessPercent = 0;

    /// <summary>
    /// Set in Awake. The load callback checks it for null before it calls loadAction, so a response
    /// that arrives before Awake, or with no component in the scene, just skips that call.
    /// </summary>
    public static ServerKeyGet instance = null;
    /// <summary>
    /// An instance-level hook that the load callback calls once the interstitial and banner values
    /// from rows 0 to 3 have been stored. The review values are written only after this call, so a
    /// subscriber still sees the previous review settings.
    /// </summary>
    public System.Action loadAction = null;

    /// <summary>
    /// Called from the load callback only when row 10 int01 is greater than Utility.VersionCode. It
    /// is static, so it can be registered before any instance exists.
    /// </summary>
    public static System.Action newAppVerAction = null;

    #region その他
    /// <summary>
    /// This flag key guards the first block of FirstCheck. The getter passes no fallback, so a
    /// device that has never stored it reads 0, which counts as a first launch.
    /// </summary>
    public const string ServerFirstSave      = "ServerFirstSave";

    /// <summary>
    /// Reads 0 until FirstCheck stores 1. After that the first-launch seeding never runs again,
    /// unless the PlayerPrefs entry is deleted.
    /// </summary>
    public static int ServerFirst
    {
        get { return PlayerPrefs.GetInt(ServerFirstSave); }
        set { PlayerPrefs.SetInt(ServerFirstSave, value); }
    }

	/// <summary>
	/// The Default constants in this region are not passed to their getters, which use GetInt
	/// without a fallback. A key that was never written therefore reads 0, not the constant. For
	/// the rows-13 group, the only writer in this class is the load callback, and only when the
	/// response goes past row 9.
	/// </summary>
	public const int ServerUnityAds1Default   = 10;
    public const string ServerUnityAds1Save   = "ServerUnityAds1Save"; // 0の時はなし1の時はユーティリティなし10の時はスペシャルなし3の時は禁止
    /// <summary>
    /// Written from row 13 int01 together with ServerAppLovin1, ServerAdColony1 and
    /// ServerChartboost1 from int02 to int04. All four are read with .Value, so each cell must
    /// carry a number.
    /// </summary>
    public static int ServerUnityAds1
    {
        get { return PlayerPrefs.GetInt(ServerUnityAds1Save); }
        set { PlayerPrefs.SetInt(ServerUnityAds1Save, value); }
    }
    /// <summary>
    /// Row 13 int02 sets this value. Until that happens it reads 0 on a new device, because the
    /// getter ignores ServerAppLovin1Default.
    /// </summary>
    public const int ServerAppLovin1Default   = 30;
    public const string ServerAppLovin1Save   = "ServerAppLovin1Save"; // 0の時はなし
    public static int ServerAppLovin1
    {
        get { return PlayerPrefs.GetInt(ServerAppLovin1Save); }
        set { PlayerPrefs.SetInt(ServerAppLovin1Save, value); }
    }
    public const int ServerAdColony1Default   = 30;
    public const string ServerAdColony1Save   = "ServerAdColony1Save"; // 0の時はなし
    public static int ServerAdColony1
    {
        get { return PlayerPrefs.GetInt(ServerAdColony1Save); }
        set { PlayerPrefs.SetInt(ServerAdColony1Save, value); }
    }
    public const int ServerChartboost1Default = 30;
    public const string ServerChartboost1Save = "ServerChartboost1Save"; // 0の時はなし
    public static int ServerChartboost1
    {
        get { return PlayerPrefs.GetInt(ServerChartboost1Save); }
        set { PlayerPrefs.SetInt(ServerChartboost1Save, value); }
    }

	/// <summary>
	/// None of the four properties in the "2" group is written by this class, so they hold 0 until
	/// other code stores a value.
	/// </summary>
	public const int ServerUnityAds2Default   = 10;
    public const string ServerUnityAds2Save   = "ServerUnityAds2Save"; // 0の時はなし
    public static int ServerUnityAds2
    {
        get { return PlayerPrefs.GetInt(ServerUnityAds2Save); }
        set { PlayerPrefs.SetInt(ServerUnityAds2Save, value); }
    }
    public const int ServerAppLovin2Default   = 30;
    public const string ServerAppLovin2Save   = "ServerAppLovin2Save"; // 0の時はなし
    public static int ServerAppLovin2
    {
        get { return PlayerPrefs.GetInt(ServerAppLovin2Save); }
        set { PlayerPrefs.SetInt(ServerAppLovin2Save, value); }
    }
    public const int ServerAdColony2Default   = 30;
    public const string ServerAdColony2Save   = "ServerAdColony2Save"; // 0の時はなし
    public static int ServerAdColony2
    {
        get { return PlayerPrefs.GetInt(ServerAdColony2Save); }
        set { PlayerPrefs.SetInt(ServerAdColony2Save, value); }
    }
    public const int ServerChartboost2Default = 30;
    public const string ServerChartboost2Save = "ServerChartboost2Save"; // 0の時はなし
    public static int ServerChartboost2
    {
        get { return PlayerPrefs.GetInt(ServerChartboost2Save); }
        set { PlayerPrefs.SetInt(ServerChartboost2Save, value); }
    }

    /// <summary>
    /// Unlike most of the keys above, the properties in the "3" group pass an explicit fallback to
    /// GetInt, with the same number as their private Default constant. So they read 0, 10, 0 and 0
    /// before the load callback first stores row 17.
    /// </summary>
    private const int ServerUnityAds3Default      = 0;
    private const string ServerUnityAds3Save      = "ServerUnityAds3Save";
    /// <summary>
    /// Row 17 int01 replaces this value. The fallback of 0 applies only when the key has never been
    /// written.
    /// </summary>
    public static int ServerUnityAds3
    {
        get { return PlayerPrefs.GetInt(ServerUnityAds3Save, 0); }
        set { PlayerPrefs.SetInt(ServerUnityAds3Save, value); }
    }
    /// <summary>
    /// The fallback is 10, the only non-zero one in the "3" group. A device that has never loaded
    /// row 17 sees ServerAppLovin3 as 10 and the other three as 0.
    /// </summary>
    private const int ServerAppLovin3Default      = 10;
    private const string ServerAppLovin3Save      = "ServerAppLovin3Save";
    public static int ServerAppLovin3
    {
        get { return PlayerPrefs.GetInt(ServerAppLovin3Save, 10); }
        set { PlayerPrefs.SetInt(ServerAppLovin3Save, value); }
    }
    private const int ServerAdColony3Default      = 0;
    private const string ServerAdColony3Save      = "ServerAdColony3Save";
    public static int ServerAdColony3
    {
        get { return PlayerPrefs.GetInt(ServerAdColony3Save, 0); }
        set { PlayerPrefs.SetInt(ServerAdColony3Save, value); }
    }
    private const int ServerChartboost3Default    = 0;
    private const string ServerChartboost3Save    = "ServerChartboost3Save";
    public static int ServerChartboost3
    {
        get { return PlayerPrefs.GetInt(ServerChartboost3Save, 0); }
        set { PlayerPrefs.SetInt(ServerChartboost3Save, value); }
    }

	/// <summary>
	/// This class never writes ServerRepairTime or ServerRepairPrice, and their getters have no
	/// fallback. They read 0 unless other code stores a value, whatever the Default constants say.
	/// </summary>
	public const int ServerRepairTimeDefault   = 900;
    public const string ServerRepairTimeSave   = "ServerRepairTimeSave"; // 0の時はなし
    public static int ServerRepairTime
    {
        get { return PlayerPrefs.GetInt(ServerRepairTimeSave); }
        set { PlayerPrefs.SetInt(ServerRepairTimeSave, value); }
    }

	public const int ServerRepairPriceDefault   = 10;
    public const string ServerRepairPriceSave   = "ServerRepairPriceSave"; // 0の時はなし
    public static int ServerRepairPrice
    {
        get { return PlayerPrefs.GetInt(ServerRepairPriceSave); }
        set { PlayerPrefs.SetInt(ServerRepairPriceSave, value); }
    }

	public const int ServerResultInterstitialLevelDefault   = 10;
    public const string ServerResultInterstitialLevelSave   = "ServerResultInterstitialLevelSave"; // 0の時はなし
	public static int ServerResultInterstitialLevel
	{
		get { return PlayerPrefs.GetInt(ServerResultInterstitialLevelSave); }
		set { PlayerPrefs.SetInt(ServerResultInterstitialLevelSave, value); }
	}
    /// <summary>
    /// ResultInterStitial and ResultInterStitialStage use private keys with an explicit fallback of
    /// 0. They look like counters kept by their callers, since nothing here writes them.
    /// </summary>
    private const int ResultInterStitialDefault = 0;
    private const string ResultInterStitialSave = "ResultInterStitialSave";
    public static int ResultInterStitial
    {
        get { return PlayerPrefs.GetInt(ResultInterStitialSave, 0); }
        set { PlayerPrefs.SetInt(ResultInterStitialSave, value); }
    }
    private const int ResultInterStitialStageDefault = 0;
    private const string ResultInterStitialStageSave = "ResultInterStitialStageSave";
    public static int ResultInterStitialStage
    {
        get { return PlayerPrefs.GetInt(ResultInterStitialStageSave, 0); }
        set { PlayerPrefs.SetInt(ResultInterStitialStageSave, value); }
    }
    /// <summary>
    /// The fallback of 10 matches the private Default constant, so callers see 10 until some other
    /// code stores a value. This class never writes it.
    /// </summary>
    private const int ServerCountInterstitialStageDefault = 10;
    private const string ServerCountInterstitialStageSave = "ServerCountInterstitialStageSave";
    public static int ServerCountInterstitialStage
    {
        get { return PlayerPrefs.GetInt(ServerCountInterstitialStageSave, 10); }
        set { PlayerPrefs.SetInt(ServerCountInterstitialStageSave, value); }
    }

	/// <summary>
	/// The seven ServerLoginBonus1 to 7 properties read without a fallback and are not written
	/// here. The per-day login-bonus values that this class does maintain are kept by
	/// ServerNewLoginBonusRecord under numbered keys instead.
	/// </summary>
	public const int ServerLoginBonus1Default   = 1;
    public const string ServerLoginBonus1Save   = "ServerLoginBonus1Save"; //ログインボーナスで使用（1なら無償小3なら有償小2なら無償大4なら有償大5なら無償ガチャ6なら有償ガチャ）
    public static int ServerLoginBonus1
    {
        get { return PlayerPrefs.GetInt(ServerLoginBonus1Save); }
        set { PlayerPrefs.SetInt(ServerLoginBonus1Save, value); }
    }

	/// <summary>
	/// Same pattern as ServerLoginBonus1: reads 0 until stored by other code, and the Default
	/// constant of 1 is not applied by the getter.
	/// </summary>
	public const int ServerLoginBonus2Default   = 1;
    public const string ServerLoginBonus2Save   = "ServerLoginBonus2Save";
    public static int ServerLoginBonus2
    {
        get { return PlayerPrefs.GetInt(ServerLoginBonus2Save); }
        set { PlayerPrefs.SetInt(ServerLoginBonus2Save, value); }
    }

	public const int ServerLoginBonus3Default   = 1;
    public const string ServerLoginBonus3Save   = "ServerLoginBonus3Save";
    public static int ServerLoginBonus3
    {
        get { return PlayerPrefs.GetInt(ServerLoginBonus3Save); }
        set { PlayerPrefs.SetInt(ServerLoginBonus3Save, value); }
    }

	/// <summary>
	/// Days 4 to 6 declare 2 as their Default constant, but that constant is not used by the getter
	/// either.
	/// </summary>
	public const int ServerLoginBonus4Default   = 2;
    public const string ServerLoginBonus4Save   = "ServerLoginBonus4Save";
    public static int ServerLoginBonus4
    {
        get { return PlayerPrefs.GetInt(ServerLoginBonus4Save); }
        set { PlayerPrefs.SetInt(ServerLoginBonus4Save, value); }
    }

	public const int ServerLoginBonus5Default   = 2;
    public const string ServerLoginBonus5Save   = "ServerLoginBonus5Save";
    public static int ServerLoginBonus5
    {
        get { return PlayerPrefs.GetInt(ServerLoginBonus5Save); }
        set { PlayerPrefs.SetInt(ServerLoginBonus5Save, value); }
    }

	public const int ServerLoginBonus6Default   = 2;
    public const string ServerLoginBonus6Save   = "ServerLoginBonus6Save";
    public static int ServerLoginBonus6
    {
        get { return PlayerPrefs.GetInt(ServerLoginBonus6Save); }
        set { PlayerPrefs.SetInt(ServerLoginBonus6Save, value); }
    }

	/// <summary>
	/// The day-7 constant is 5. The matching numbered entry ServerNewLoginBonusSave7 is seeded with
	/// 3 in FirstCheck, so the two families do not share values.
	/// </summary>
	public const int ServerLoginBonus7Default   = 5;
    public const string ServerLoginBonus7Save   = "ServerLoginBonus7Save";
    public static int ServerLoginBonus7
    {
        get { return PlayerPrefs.GetInt(ServerLoginBonus7Save); }
        set { PlayerPrefs.SetInt(ServerLoginBonus7Save, value); }
    }

	/// <summary>
	/// ServerScreeenShotDefault, keeping the spelling of its name, also appears as a value inside
	/// rows 1 and 3 of the built-in fallback table in GetKey. The property itself is never written
	/// in this class.
	/// </summary>
	public const int ServerScreeenShotDefault   = 100;
    public const string ServerScreeenShotSave   = "ServerScreeenShotSave";
    public static int ServerScreeenShot
    {
        get { return PlayerPrefs.GetInt(ServerScreeenShotSave); }
        set { PlayerPrefs.SetInt(ServerScreeenShotSave, value); }
    }

	/// <summary>
	/// The three ServerRateIncentive properties are not touched here. They read 0 until stored,
	/// because the getters have no fallback.
	/// </summary>
	public const int ServerRateIncentiveStageDefault   = 7;
    public const string ServerRateIncentiveStageSave   = "ServerRateIncentiveStageSave";
    public static int ServerRateIncentiveStage
    {
        get { return PlayerPrefs.GetInt(ServerRateIncentiveStageSave); }
        set { PlayerPrefs.SetInt(ServerRateIncentiveStageSave, value); }
    }

	public const int ServerRateIncentiveNumDefault   = 5;
    public const string ServerRateIncentiveNumSave   = "ServerRateIncentiveNumSave";
    public static int ServerRateIncentiveNum
    {
        get { return PlayerPrefs.GetInt(ServerRateIncentiveNumSave); }
        set { PlayerPrefs.SetInt(ServerRateIncentiveNumSave, value); }
    }

	public const int ServerRateIncentiveAgainDefault   = 3;
    public const string ServerRateIncentiveAgainSave   = "ServerRateIncentiveAgainSave";
    public static int ServerRateIncentiveAgain
    {
        get { return PlayerPrefs.GetInt(ServerRateIncentiveAgainSave); }
        set { PlayerPrefs.SetInt(ServerRateIncentiveAgainSave, value); }
    }

	/// <summary>
	/// ServerItem1 to ServerItem5 are read without a fallback and are not written by this class, so
	/// their Default constants of 10 and 9 stay unused by the getters.
	/// </summary>
	public const int ServerItem1Default   = 10;
    public const string ServerItem1Save   = "ServerItem1Save";
    public static int ServerItem1
    {
        get { return PlayerPrefs.GetInt(ServerItem1Save); }
        set { PlayerPrefs.SetInt(ServerItem1Save, value); }
    }

	public const int ServerItem2Default   = 10;
    public const string ServerItem2Save   = "ServerItem2Save";
    public static int ServerItem2
    {
        get { return PlayerPrefs.GetInt(ServerItem2Save); }
        set { PlayerPrefs.SetInt(ServerItem2Save, value); }
    }

	public const int ServerItem3Default   = 9;
    public const string ServerItem3Save   = "ServerItem3Save";
    public static int ServerItem3
    {
        get { return PlayerPrefs.GetInt(ServerItem3Save); }
        set { PlayerPrefs.SetInt(ServerItem3Save, value); }
    }

	public const int ServerItem4Default   = 9;
    public const string ServerItem4Save   = "ServerItem4Save";
    public static int ServerItem4
    {
        get { return PlayerPrefs.GetInt(ServerItem4Save); }
        set { PlayerPrefs.SetInt(ServerItem4Save, value); }
    }

	public const int ServerItem5Default   = 9;
    public const string ServerItem5Save   = "ServerItem5Save";
    public static int ServerItem5
    {
        get { return PlayerPrefs.GetInt(ServerItem5Save); }
        set { PlayerPrefs.SetInt(ServerItem5Save, value); }
    }

	/// <summary>
	/// ServerContinue, ServerContinue2 and ServerLastMove follow the same pattern and read 0 until
	/// other code stores them.
	/// </summary>
	public const int ServerContinueDefault   = 10;
    public const string ServerContinueSave   = "ServerContinueSave";
    public static int ServerContinue
    {
        get { return PlayerPrefs.GetInt(ServerContinueSave); }
        set { PlayerPrefs.SetInt(ServerContinueSave, value); }
    }

	public const int ServerContinue2Default   = 7;
    public const string ServerContinue2Save   = "ServerContinue2Save";
    public static int ServerContinue2
    {
        get { return PlayerPrefs.GetInt(ServerContinue2Save); }
        set { PlayerPrefs.SetInt(ServerContinue2Save, value); }
    }

	public const int ServerLastMoveDefault   = 10;
    public const string ServerLastMoveSave   = "ServerLastMoveSave";
    public static int ServerLastMove
    {
        get { return PlayerPrefs.GetInt(ServerLastMoveSave); }
        set { PlayerPrefs.SetInt(ServerLastMoveSave, value); }
    }

	/// <summary>
	/// The three Boost properties are not written here and read 0 until stored elsewhere.
	/// </summary>
	public const int ServerBoostPeDefault   = 30;
    public const string ServerBoostPeSave   = "ServerBoostPeSave";
    public static int ServerBoostPe
    {
        get { return PlayerPrefs.GetInt(ServerBoostPeSave); }
        set { PlayerPrefs.SetInt(ServerBoostPeSave, value); }
    }

	public const int ServerBoostCCDefault   = 30;
    public const string ServerBoostCCSave   = "ServerBoostCCSave";
    public static int ServerBoostCC
    {
        get { return PlayerPrefs.GetInt(ServerBoostCCSave); }
        set { PlayerPrefs.SetInt(ServerBoostCCSave, value); }
    }

	public const int ServerBoostAlDefault   = 30;
    public const string ServerBoostAlSave   = "ServerBoostAlSave";
    public static int ServerBoostAl
    {
        get { return PlayerPrefs.GetInt(ServerBoostAlSave); }
        set { PlayerPrefs.SetInt(ServerBoostAlSave, value); }
    }

	/// <summary>
	/// Row 12 int01 sets this value when the response has more than ten rows. Until then it reads
	/// 0, not the 600 in the constant.
	/// </summary>
	public const int ServerVideoCoolTimeLifeDefault   = 600;
    public const string ServerVideoCoolTimeLifeSave   = "ServerVideoCoolTimeLifeSave";
    public static int ServerVideoCoolTimeLife
    {
        get { return PlayerPrefs.GetInt(ServerVideoCoolTimeLifeSave); }
        set { PlayerPrefs.SetInt(ServerVideoCoolTimeLifeSave, value); }
    }

	/// <summary>
	/// Written from row 12 int02 in the extended part of the response.
	/// </summary>
	public const int ServerVideoCoolTimeBoostDefault   = 30;
    public const string ServerVideoCoolTimeBoostSave   = "ServerVideoCoolTimeBoostSave";
    public static int ServerVideoCoolTimeBoost
    {
        get { return PlayerPrefs.GetInt(ServerVideoCoolTimeBoostSave); }
        set { PlayerPrefs.SetInt(ServerVideoCoolTimeBoostSave, value); }
    }

	/// <summary>
	/// Row 12 int03 is stored here only after it has been compared with the old value, so
	/// LoginTimer.LifeWatchLimit changes only on a load where the server's number differs from the
	/// stored one.
	/// </summary>
	public const int ServerVideoCountLimitLifeDefault   = 5;
    public const string ServerVideoCountLimitLifeSave   = "ServerVideoCountLimitLifeSave";
    public static int ServerVideoCountLimitLife
    {
        get { return PlayerPrefs.GetInt(ServerVideoCountLimitLifeSave); }
        set { PlayerPrefs.SetInt(ServerVideoCountLimitLifeSave, value); }
    }

	/// <summary>
	/// ServerVideoCountLimitBoost is not written by the load callback, even though it sits beside
	/// the properties that are. It reads 0 until stored elsewhere.
	/// </summary>
	public const int ServerVideoCountLimitBoostDefault   = 5;
    public const string ServerVideoCountLimitBoostSave   = "ServerVideoCountLimitBoostSave";
    public static int ServerVideoCountLimitBoost
    {
        get { return PlayerPrefs.GetInt(ServerVideoCountLimitBoostSave); }
        set { PlayerPrefs.SetInt(ServerVideoCountLimitBoostSave, value); }
    }

	/// <summary>
	/// Nothing in this class stores ServerAppVer. The version check in the callback compares row 10
	/// int01 with Utility.VersionCode instead.
	/// </summary>
	public const int ServerAppVerDefault   = 1;
    public const string ServerAppVerSave   = "ServerAppVerSave";
    public static int ServerAppVer
    {
        get { return PlayerPrefs.GetInt(ServerAppVerSave); }
        set { PlayerPrefs.SetInt(ServerAppVerSave, value); }
    }

	/// <summary>
	/// The JP and NotJP ad groups are each seeded in FirstCheck with the same numbers as their
	/// Default constants. The load callback then overwrites them from row 1 (JP banner) and row 3
	/// (NotJP banner).
	/// </summary>
	public const int ServerActiveBannerDefaultJP   = 0;//1の時バナー広告とネイティブ広告表示
    public const string ServerActiveBannerSaveJP   = "ServerActiveBannerSaveJP";//表示ゲームでのみ
    public static int ServerActiveBannerJP
    {
        get { return PlayerPrefs.GetInt(ServerActiveBannerSaveJP); }
        set { PlayerPrefs.SetInt(ServerActiveBannerSaveJP, value); }
    }

	/// <summary>
	/// Row 1 int03 feeds this value and row 1 int04 feeds the Nend one below. Row 1 int02 is not
	/// read.
	/// </summary>
	public const int ServerPercentAdMobBannerDefaultJP   = 50;
    public const string ServerPercentAdMobBannerSaveJP   = "ServerPercentAdMobBannerSaveJP";
    public static int ServerPercentAdMobBannerJP
    {
        get { return PlayerPrefs.GetInt(ServerPercentAdMobBannerSaveJP); }
        set { PlayerPrefs.SetInt(ServerPercentAdMobBannerSaveJP, value); }
    }

	public const int ServerPercentNendBannerDefaultJP   = 50;
    public const string ServerPercentNendBannerSaveJP   = "ServerPercentNendBannerSaveJP";
    public static int ServerPercentNendBannerJP
    {
        get { return PlayerPrefs.GetInt(ServerPercentNendBannerSaveJP); }
        set { PlayerPrefs.SetInt(ServerPercentNendBannerSaveJP, value); }
    }

	/// <summary>
	/// Row 0 holds the JP interstitial settings in int01 to int04, in the order active, count,
	/// AdMob percent, Nend percent.
	/// </summary>
	public const int ServerActiveInterstitialDefaultJP   = 0;//2,3,4,5,6または1の時表示ゲームでのみ
    public const string ServerActiveInterstitialSaveJP   = "ServerActiveInterstitialSaveJP";
    public static int ServerActiveInterstitialJP
    {
        get { return PlayerPrefs.GetInt(ServerActiveInterstitialSaveJP); }
        set { PlayerPrefs.SetInt(ServerActiveInterstitialSaveJP, value); }
    }

    /// <summary>
    /// Row 0 int02 sets this value. Per the existing note, 0 has its own meaning for callers, so
    /// the server value is stored as it is, without clamping.
    /// </summary>
    public const int ServerCountInterstitialDefaultJP = 1;//よんだあと起動するまでのページ数 0の時は起動関係なく行う
    public const string ServerCountInterstitialSaveJP   = "ServerCountInterstitialSaveJP";
    public static int ServerCountInterstitialJP
    {
        get { return PlayerPrefs.GetInt(ServerCountInterstitialSaveJP); }
        set { PlayerPrefs.SetInt(ServerCountInterstitialSaveJP, value); }
    }

	public const int ServerPercentAdMobInterstitialDefaultJP   = 40;//2,3,4,5,6
    public const string ServerPercentAdMobInterstitialSaveJP   = "ServerPercentAdMobInterstitialSaveJP";
    public static int ServerPercentAdMobInterstitialJP
    {
        get { return PlayerPrefs.GetInt(ServerPercentAdMobInterstitialSaveJP); }
        set { PlayerPrefs.SetInt(ServerPercentAdMobInterstitialSaveJP, value); }
    }

	public const int ServerPercentNendInterstitialDefaultJP   = 40;//2,3,4,5,6
    public const string ServerPercentNendInterstitialSaveJP   = "ServerPercentNendInterstitialSaveJP";
    public static int ServerPercentNendInterstitialJP
    {
        get { return PlayerPrefs.GetInt(ServerPercentNendInterstitialSaveJP); }
        set { PlayerPrefs.SetInt(ServerPercentNendInterstitialSaveJP, value); }
    }

	/// <summary>
	/// The NotJP banner values come from row 3. There int04 is allowed to be null, which stores 0
	/// for ServerPercentNendBannerNotJP.
	/// </summary>
	public const int ServerActiveBannerDefaultNotJP   = 0;//1の時バナー広告とネイティブ広告表示
    public const string ServerActiveBannerSaveNotJP   = "ServerActiveBannerSaveNotJP";//表示ゲームでのみ
    public static int ServerActiveBannerNotJP
    {
        get { return PlayerPrefs.GetInt(ServerActiveBannerSaveNotJP); }
        set { PlayerPrefs.SetInt(ServerActiveBannerSaveNotJP, value); }
    }

	public const int ServerPercentAdMobBannerDefaultNotJP   = 50;
    public const string ServerPercentAdMobBannerSaveNotJP   = "ServerPercentAdMobBannerSaveNotJP";
    public static int ServerPercentAdMobBannerNotJP
    {
        get { return PlayerPrefs.GetInt(ServerPercentAdMobBannerSaveNotJP); }
        set { PlayerPrefs.SetInt(ServerPercentAdMobBannerSaveNotJP, value); }
    }

	public const int ServerPercentNendBannerDefaultNotJP   = 50;
    public const string ServerPercentNendBannerSaveNotJP   = "ServerPercentNendBannerSaveNotJP";
    public static int ServerPercentNendBannerNotJP
    {
        get { return PlayerPrefs.GetInt(ServerPercentNendBannerSaveNotJP); }
        set { PlayerPrefs.SetInt(ServerPercentNendBannerSaveNotJP, value); }
    }

	/// <summary>
	/// The NotJP interstitial values come from row 2, in the same column order as row 0. Its int04
	/// is also allowed to be null.
	/// </summary>
	public const int ServerActiveInterstitialDefaultNotJP   = 0;//2,3,4,5,6または1の時表示ゲームでのみ
    public const string ServerActiveInterstitialSaveNotJP   = "ServerActiveInterstitialSaveNotJP";
    public static int ServerActiveInterstitialNotJP
    {
        get { return PlayerPrefs.GetInt(ServerActiveInterstitialSaveNotJP); }
        set { PlayerPrefs.SetInt(ServerActiveInterstitialSaveNotJP, value); }
    }

    public const int ServerCountInterstitialDefaultNotJP = 1;//よんだあと起動するまでのページ数 0の時は起動関係なく行う
    public const string ServerCountInterstitialSaveNotJP   = "ServerCountInterstitialSaveNotJP";
    public static int ServerCountInterstitialNotJP
    {
        get { return PlayerPrefs.GetInt(ServerCountInterstitialSaveNotJP); }
        set { PlayerPrefs.SetInt(ServerCountInterstitialSaveNotJP, value); }
    }

	public const int ServerPercentAdMobInterstitialDefaultNotJP   = 40;//2,3,4,5,6
    public const string ServerPercentAdMobInterstitialSaveNotJP   = "ServerPercentAdMobInterstitialSaveNotJP";
    public static int ServerPercentAdMobInterstitialNotJP
    {
        get { return PlayerPrefs.GetInt(ServerPercentAdMobInterstitialSaveNotJP); }
        set { PlayerPrefs.SetInt(ServerPercentAdMobInterstitialSaveNotJP, value); }
    }

	public const int ServerPercentNendInterstitialDefaultNotJP   = 40;//2,3,4,5,6
    public const string ServerPercentNendInterstitialSaveNotJP   = "ServerPercentNendInterstitialSaveNotJP";
    public static int ServerPercentNendInterstitialNotJP
    {
        get { return PlayerPrefs.GetInt(ServerPercentNendInterstitialSaveNotJP); }
        set { PlayerPrefs.SetInt(ServerPercentNendInterstitialSaveNotJP, value); }
    }
    #endregion
    #region 独自制レビュー設定
    /// <summary>
    /// The JP review switch and counts come from row 4, int01 to int03. The dialog texts come from
    /// row 6 and the button URLs from row 8.
    /// </summary>
    public const int ServerReviewActiveDefaultJP = 0;//1の時表示
    public const string ServerReviewActiveSaveJP = "ServerReviewActiveSaveJP";
    public static int ServerReviewActiveJP
    {
        get { return PlayerPrefs.GetInt(ServerReviewActiveSaveJP); }
        set { PlayerPrefs.SetInt(ServerReviewActiveSaveJP, value); }
    }
    /// <summary>
    /// Row 4 int02 sets this value. Nothing here checks its range, so callers get whatever the
    /// server sends, 0 or a negative number included.
    /// </summary>
    public const int ServerReviewFirstCountDefaultJP = 3;//このreview数より達成していたら表示
    public const string ServerReviewFirstCountSaveJP = "ServerReviewFirstCountSaveJP";
    public static int ServerReviewFirstCountJP
    {
        get { return PlayerPrefs.GetInt(ServerReviewFirstCountSaveJP); }
        set { PlayerPrefs.SetInt(ServerReviewFirstCountSaveJP, value); }
    }
    public const int ServerReviewSecoundCountDefaultJP = 5;//このreview間隔で表示
    public const string ServerReviewSecoundCountSaveJP = "ServerReviewSecoundCountSaveJP";
    public static int ServerReviewSecoundCountJP
    {
        get { return PlayerPrefs.GetInt(ServerReviewSecoundCountSaveJP); }
        set { PlayerPrefs.SetInt(ServerReviewSecoundCountSaveJP, value); }
    }
    /// <summary>
    /// This Default and the other review-text Defaults are written into PlayerPrefs only by
    /// FirstCheck. After the first successful load, the stored values come from the server rows
    /// instead.
    /// </summary>
    public const string ServerReviewFirstTextDefaultJP = "リバーシ楽しんでる？";
    public const string ServerReviewFirstTextSaveJP = "ServerReviewFirstTextSaveJP";
    public static string ServerReviewFirstTextJP
    {
        get { return PlayerPrefs.GetString(ServerReviewFirstTextSaveJP); }
        set { PlayerPrefs.SetString(ServerReviewFirstTextSaveJP , value); }
    }
    public const string ServerReviewFirstUpperTextDefaultJP = "はい";
    public const string ServerReviewFirstUpperTextSaveJP = "ServerReviewFirstUpperTextSaveJP";
    public static string ServerReviewFirstUpperTextJP
    {
        get { return PlayerPrefs.GetString(ServerReviewFirstUpperTextSaveJP); }
        set { PlayerPrefs.SetString(ServerReviewFirstUpperTextSaveJP , value); }
    }
    public const string ServerReviewFirstDownerTextDefaultJP = "あんまり";
    public const string ServerReviewFirstDownerTextSaveJP = "ServerReviewFirstDownerTextSaveJP";
    public static string ServerReviewFirstDownerTextJP
    {
        get { return PlayerPrefs.GetString(ServerReviewFirstDownerTextSaveJP); }
        set { PlayerPrefs.SetString(ServerReviewFirstDownerTextSaveJP , value); }
    }
    public const string ServerReviewSecondTextDefaultJP = "GooglePlayでレビューかいてよ。";
    public const string ServerReviewSecondTextSaveJP = "ServerReviewSecondTextSaveJP";
    public static string ServerReviewSecondTextJP
    {
        get { return PlayerPrefs.GetString(ServerReviewSecondTextSaveJP); }
        set { PlayerPrefs.SetString(ServerReviewSecondTextSaveJP , value); }
    }
    public const string ServerReviewSecondUpperTextDefaultJP = "いいよ";
    public const string ServerReviewSecondUpperTextSaveJP = "ServerReviewSecondUpperTextSaveJP";
    public static string ServerReviewSecondUpperTextJP
    {
        get { return PlayerPrefs.GetString(ServerReviewSecondUpperTextSaveJP); }
        set { PlayerPrefs.SetString(ServerReviewSecondUpperTextSaveJP , value); }
    }
    public const string ServerReviewSecondDownerTextDefaultJP = "いやだ";
    public const string ServerReviewSecondDownerTextSaveJP = "ServerReviewSecondDownerTextSaveJP";
    public static string ServerReviewSecondDownerTextJP
    {
        get { return PlayerPrefs.GetString(ServerReviewSecondDownerTextSaveJP); }
        set { PlayerPrefs.SetString(ServerReviewSecondDownerTextSaveJP , value); }
    }
    public const string ServerReviewThirdTextDefaultJP = "フィードバックくれない？";
    public const string ServerReviewThirdTextSaveJP = "ServerReviewThirdTextSaveJP";
    public static string ServerReviewThirdTextJP
    {
        get { return PlayerPrefs.GetString(ServerReviewThirdTextSaveJP); }
        set { PlayerPrefs.SetString(ServerReviewThirdTextSaveJP , value); }
    }
    public const string ServerReviewThirdUpperTextDefaultJP = "いいよ";
    public const string ServerReviewThirdUpperTextSaveJP = "ServerReviewThirdUpperTextSaveJP";
    public static string ServerReviewThirdUpperTextJP
    {
        get { return PlayerPrefs.GetString(ServerReviewThirdUpperTextSaveJP); }
        set { PlayerPrefs.SetString(ServerReviewThirdUpperTextSaveJP , value); }
    }
    public const string ServerReviewThirdDownerTextDefaultJP = "いやだ";
    public const string ServerReviewThirdDownerTextSaveJP = "ServerReviewThirdDownerTextSaveJP";
    public static string ServerReviewThirdDownerTextJP
    {
        get { return PlayerPrefs.GetString(ServerReviewThirdDownerTextSaveJP); }
        set { PlayerPrefs.SetString(ServerReviewThirdDownerTextSaveJP , value); }
    }
    /// <summary>
    /// The URL properties hold an empty string as their seeded value. The load callback may write
    /// null into them, because it copies string cells from rows 8 and 9 without checks.
    /// </summary>
    public const string ServerReviewFirstUpperURLDefaultJP = "";
    public const string ServerReviewFirstUpperURLSaveJP = "ServerReviewFirstUpperURLSaveJP";
    public static string ServerReviewFirstUpperURLJP
    {
        get { return PlayerPrefs.GetString(ServerReviewFirstUpperURLSaveJP); }
        set { PlayerPrefs.SetString(ServerReviewFirstUpperURLSaveJP , value); }
    }
    public const string ServerReviewFirstDownerURLDefaultJP = "";
    public const string ServerReviewFirstDownerURLSaveJP = "ServerReviewFirstDownerURLSaveJP";
    public static string ServerReviewFirstDownerURLJP
    {
        get { return PlayerPrefs.GetString(ServerReviewFirstDownerURLSaveJP); }
        set { PlayerPrefs.SetString(ServerReviewFirstDownerURLSaveJP , value); }
    }
    /// <summary>
    /// This is the only JP review URL with a non-empty seed, and it matches the literal written in
    /// FirstCheck. Changing one without the other makes the first launch differ from this constant.
    /// </summary>
    public const string ServerReviewSecondUpperURLDefaultJP = "market://details?id=com.obveza.reversir2";
    public const string ServerReviewSecondUpperURLSaveJP = "ServerReviewSecondUpperURLSaveJP";
    public static string ServerReviewSecondUpperURLJP
    {
        get { return PlayerPrefs.GetString(ServerReviewSecondUpperURLSaveJP); }
        set { PlayerPrefs.SetString(ServerReviewSecondUpperURLSaveJP , value); }
    }
    public const string ServerReviewSecondDownerURLDefaultJP = "";
    public const string ServerReviewSecondDownerURLSaveJP = "ServerReviewSecondDownerURLSaveJP";
    public static string ServerReviewSecondDownerURLJP
    {
        get { return PlayerPrefs.GetString(ServerReviewSecondDownerURLSaveJP); }
        set { PlayerPrefs.SetString(ServerReviewSecondDownerURLSaveJP , value); }
    }
    public const string ServerReviewThirdUpperURLDefaultJP = "";
    public const string ServerReviewThirdUpperURLSaveJP = "ServerReviewThirdUpperURLSaveJP";
    public static string ServerReviewThirdUpperURLJP
    {
        get { return PlayerPrefs.GetString(ServerReviewThirdUpperURLSaveJP); }
        set { PlayerPrefs.SetString(ServerReviewThirdUpperURLSaveJP , value); }
    }
    public const string ServerReviewThirdDownerURLDefaultJP = "";
    public const string ServerReviewThirdDownerURLSaveJP = "ServerReviewThirdDownerURLSaveJP";
    public static string ServerReviewThirdDownerURLJP
    {
        get { return PlayerPrefs.GetString(ServerReviewThirdDownerURLSaveJP); }
        set { PlayerPrefs.SetString(ServerReviewThirdDownerURLSaveJP , value); }
    }

    /// <summary>
    /// The NotJP review switch and counts come from row 5. Its texts come from row 7 and its URLs
    /// from row 9, so each group sits one row after its JP counterpart.
    /// </summary>
    public const int ServerReviewActiveDefaultNotJP = 0;//1の時表示
    public const string ServerReviewActiveSaveNotJP = "ServerReviewActiveSaveNotJP";
    public static int ServerReviewActiveNotJP
    {
        get { return PlayerPrefs.GetInt(ServerReviewActiveSaveNotJP); }
        set { PlayerPrefs.SetInt(ServerReviewActiveSaveNotJP, value); }
    }
    public const int ServerReviewFirstCountDefaultNotJP = 3;//このreview数より達成していたら表示
    public const string ServerReviewFirstCountSaveNotJP = "ServerReviewFirstCountSaveNotJP";
    public static int ServerReviewFirstCountNotJP
    {
        get { return PlayerPrefs.GetInt(ServerReviewFirstCountSaveNotJP); }
        set { PlayerPrefs.SetInt(ServerReviewFirstCountSaveNotJP, value); }
    }
    public const int ServerReviewSecoundCountDefaultNotJP = 5;//このreview間隔で表示
    public const string ServerReviewSecoundCountSaveNotJP = "ServerReviewSecoundCountSaveNotJP";
    public static int ServerReviewSecoundCountNotJP
    {
        get { return PlayerPrefs.GetInt(ServerReviewSecoundCountSaveNotJP); }
        set { PlayerPrefs.SetInt(ServerReviewSecoundCountSaveNotJP, value); }
    }
    /// <summary>
    /// These English defaults also appear in the built-in fallback row 8 of GetKey. If the server
    /// is unreachable on the first launch, the stored text stays the same.
    /// </summary>
    public const string ServerReviewFirstTextDefaultNotJP = "Enjoying Reversi News?";
    public const string ServerReviewFirstTextSaveNotJP = "ServerReviewFirstTextSaveNotJP";
    public static string ServerReviewFirstTextNotJP
    {
        get { return PlayerPrefs.GetString(ServerReviewFirstTextSaveNotJP); }
        set { PlayerPrefs.SetString(ServerReviewFirstTextSaveNotJP , value); }
    }
    public const string ServerReviewFirstUpperTextDefaultNotJP = "Yes!";
    public const string ServerReviewFirstUpperTextSaveNotJP = "ServerReviewFirstUpperTextSaveNotJP";
    public static string ServerReviewFirstUpperTextNotJP
    {
        get { return PlayerPrefs.GetString(ServerReviewFirstUpperTextSaveNotJP); }
        set { PlayerPrefs.SetString(ServerReviewFirstUpperTextSaveNotJP , value); }
    }
    public const string ServerReviewFirstDownerTextDefaultNotJP = "Not really";
    public const string ServerReviewFirstDownerTextSaveNotJP = "ServerReviewFirstDownerTextSaveNotJP";
    public static string ServerReviewFirstDownerTextNotJP
    {
        get { return PlayerPrefs.GetString(ServerReviewFirstDownerTextSaveNotJP); }
        set { PlayerPrefs.SetString(ServerReviewFirstDownerTextSaveNotJP , value); }
    }
    public const string ServerReviewSecondTextDefaultNotJP = "How about a rating on the GooglePlay, then?";
    public const string ServerReviewSecondTextSaveNotJP = "ServerReviewSecondTextSaveNotJP";
    public static string ServerReviewSecondTextNotJP
    {
        get { return PlayerPrefs.GetString(ServerReviewSecondTextSaveNotJP); }
        set { PlayerPrefs.SetString(ServerReviewSecondTextSaveNotJP , value); }
    }
    public const string ServerReviewSecondUpperTextDefaultNotJP = "Ok, sure";
    public const string ServerReviewSecondUpperTextSaveNotJP = "ServerReviewSecondUpperTextSaveNotJP";
    public static string ServerReviewSecondUpperTextNotJP
    {
        get { return PlayerPrefs.GetString(ServerReviewSecondUpperTextSaveNotJP); }
        set { PlayerPrefs.SetString(ServerReviewSecondUpperTextSaveNotJP , value); }
    }
    public const string ServerReviewSecondDownerTextDefaultNotJP = "No, thanks";
    public const string ServerReviewSecondDownerTextSaveNotJP = "ServerReviewSecondDownerTextSaveNotJP";
    public static string ServerReviewSecondDownerTextNotJP
    {
        get { return PlayerPrefs.GetString(ServerReviewSecondDownerTextSaveNotJP); }
        set { PlayerPrefs.SetString(ServerReviewSecondDownerTextSaveNotJP , value); }
    }
    public const string ServerReviewThirdTextDefaultNotJP = "Would you mind giving us some feedback?";
    public const string ServerReviewThirdTextSaveNotJP = "ServerReviewThirdTextSaveNotJP";
    public static string ServerReviewThirdTextNotJP
    {
        get { return PlayerPrefs.GetString(ServerReviewThirdTextSaveNotJP); }
        set { PlayerPrefs.SetString(ServerReviewThirdTextSaveNotJP , value); }
    }
    public const string ServerReviewThirdUpperTextDefaultNotJP = "Ok, sure";
    public const string ServerReviewThirdUpperTextSaveNotJP = "ServerReviewThirdUpperTextSaveNotJP";
    public static string ServerReviewThirdUpperTextNotJP
    {
        get { return PlayerPrefs.GetString(ServerReviewThirdUpperTextSaveNotJP); }
        set { PlayerPrefs.SetString(ServerReviewThirdUpperTextSaveNotJP , value); }
    }
    public const string ServerReviewThirdDownerTextDefaultNotJP = "No, thanks";
    public const string ServerReviewThirdDownerTextSaveNotJP = "ServerReviewThirdDownerTextSaveNotJP";
    public static string ServerReviewThirdDownerTextNotJP
    {
        get { return PlayerPrefs.GetString(ServerReviewThirdDownerTextSaveNotJP); }
        set { PlayerPrefs.SetString(ServerReviewThirdDownerTextSaveNotJP , value); }
    }
    /// <summary>
    /// As with the JP set, these NotJP URLs start empty and are overwritten from row 9 string01 to
    /// string06 on every load.
    /// </summary>
    public const string ServerReviewFirstUpperURLDefaultNotJP = "";
    public const string ServerReviewFirstUpperURLSaveNotJP = "ServerReviewFirstUpperURLSaveNotJP";
    public static string ServerReviewFirstUpperURLNotJP
    {
        get { return PlayerPrefs.GetString(ServerReviewFirstUpperURLSaveNotJP); }
        set { PlayerPrefs.SetString(ServerReviewFirstUpperURLSaveNotJP , value); }
    }
    public const string ServerReviewFirstDownerURLDefaultNotJP = "";
    public const string ServerReviewFirstDownerURLSaveNotJP = "ServerReviewFirstDownerURLSaveNotJP";
    public static string ServerReviewFirstDownerURLNotJP
    {
        get { return PlayerPrefs.GetString(ServerReviewFirstDownerURLSaveNotJP); }
        set { PlayerPrefs.SetString(ServerReviewFirstDownerURLSaveNotJP , value); }
    }
    public const string ServerReviewSecondUpperURLDefaultNotJP = "market://details?id=com.obveza.reversir2";
    public const string ServerReviewSecondUpperURLSaveNotJP = "ServerReviewSecondUpperURLSaveNotJP";
    public static string ServerReviewSecondUpperURLNotJP
    {
        get { return PlayerPrefs.GetString(ServerReviewSecondUpperURLSaveNotJP); }
        set { PlayerPrefs.SetString(ServerReviewSecondUpperURLSaveNotJP , value); }
    }
    public const string ServerReviewSecondDownerURLDefaultNotJP = "";
    public const string ServerReviewSecondDownerURLSaveNotJP = "ServerReviewSecondDownerURLSaveNotJP";
    public static string ServerReviewSecondDownerURLNotJP
    {
        get { return PlayerPrefs.GetString(ServerReviewSecondDownerURLSaveNotJP); }
        set { PlayerPrefs.SetString(ServerReviewSecondDownerURLSaveNotJP , value); }
    }
    public const string ServerReviewThirdUpperURLDefaultNotJP = "";
    public const string ServerReviewThirdUpperURLSaveNotJP = "ServerReviewThirdUpperURLSaveNotJP";
    public static string ServerReviewThirdUpperURLNotJP
    {
        get { return PlayerPrefs.GetString(ServerReviewThirdUpperURLSaveNotJP); }
        set { PlayerPrefs.SetString(ServerReviewThirdUpperURLSaveNotJP , value); }
    }
    public const string ServerReviewThirdDownerURLDefaultNotJP = "";
    public const string ServerReviewThirdDownerURLSaveNotJP = "ServerReviewThirdDownerURLSaveNotJP";
    public static string ServerReviewThirdDownerURLNotJP
    {
        get { return PlayerPrefs.GetString(ServerReviewThirdDownerURLSaveNotJP); }
        set { PlayerPrefs.SetString(ServerReviewThirdDownerURLSaveNotJP , value); }
    }
    #endregion
    #region 大粒デバック修正用
    /// <summary>
    /// A second first-launch flag, kept separate from ServerFirst. A device that already has
    /// ServerFirst set still gets the numbered login-bonus and divine entries seeded once.
    /// </summary>
    public const string ServerFirst2Save      = "ServerFirst2Save";
    public static int ServerFirst2
    {
        get { return PlayerPrefs.GetInt(ServerFirst2Save); }
        set { PlayerPrefs.SetInt(ServerFirst2Save, value); }
    }

    /// <summary>
    /// The keys in this region are private, and their getters carry inline fallbacks in place of
    /// Default constants. A device that has never loaded rows 20 to 22 still gets usable numbers.
    /// </summary>
    private const string ServerNewLifeRepairTimeSave   = "ServerNewLifeRepairTimeSave";
    public static int ServerNewLifeRepairTime
    {
        get { return PlayerPrefs.GetInt(ServerNewLifeRepairTimeSave, 1200); }
        set { PlayerPrefs.SetInt(ServerNewLifeRepairTimeSave, value); }
    }

    /// <summary>
    /// The fallback 8*60*60 evaluates to 28800. Row 20 int02 replaces it once the extended response
    /// arrives.
    /// </summary>
    private const string ServerNewDivineTimeSave   = "ServerNewDivineTimeSave";
    public static int ServerNewDivineTime
    {
        get { return PlayerPrefs.GetInt(ServerNewDivineTimeSave, (8*60*60)); }
        set { PlayerPrefs.SetInt(ServerNewDivineTimeSave, value); }
    }

    /// <summary>
    /// The fallback 5*24*60*60 evaluates to 432000. It is written from row 20 int03.
    /// </summary>
    private const string ServerNewReturnTimeSave   = "ServerNewReturnTimeSave";
    public static int ServerNewReturnTime
    {
        get { return PlayerPrefs.GetInt(ServerNewReturnTimeSave, 5*24*60*60); }
        set { PlayerPrefs.SetInt(ServerNewReturnTimeSave, value); }
    }

    /// <summary>
    /// Written from row 20 string02, with no null check. Row 20 string01 is not read.
    /// </summary>
    private const string ServerNewRetrunMessageSave   = "ServerNewRetrunMessageSave";
    public static string ServerNewRetrunMessage
    {
        get { return PlayerPrefs.GetString(ServerNewRetrunMessageSave, "リバーシを遊びませんか？"); }
        set { PlayerPrefs.SetString(ServerNewRetrunMessageSave, value); }
    }

    /// <summary>
    /// The three price properties are filled from row 21 int01 to int03. Until then they fall back
    /// to 20, 10 and 10.
    /// </summary>
    private const string ServerNewPriceAnswerSave      = "ServerNewPriceAnswerSave";
    public static int ServerNewPriceAnswer
    {
        get { return PlayerPrefs.GetInt(ServerNewPriceAnswerSave, 20); }
        set { PlayerPrefs.SetInt(ServerNewPriceAnswerSave, value); }
    }
    private const string ServerNewPriceHintSave      = "ServerNewPriceHintSave";
    public static int ServerNewPriceHint
    {
        get { return PlayerPrefs.GetInt(ServerNewPriceHintSave, 10); }
        set { PlayerPrefs.SetInt(ServerNewPriceHintSave, value); }
    }
    private const string ServerNewPriceLifeSave      = "ServerNewPriceLifeSave";
    public static int ServerNewPriceLife
    {
        get { return PlayerPrefs.GetInt(ServerNewPriceLifeSave, 10); }
        set { PlayerPrefs.SetInt(ServerNewPriceLifeSave, value); }
    }

    /// <summary>
    /// Row 22 int01 sets this value. The callback first compares it with the stored value to decide
    /// whether SaveData.VideoDayLimitHint needs resetting.
    /// </summary>
    private const string ServerNewLimitDayHintSave      = "ServerNewLimitDayHintSave";
    public static int ServerNewLimitDayHint
    {
        get { return PlayerPrefs.GetInt(ServerNewLimitDayHintSave, 10); }
        set { PlayerPrefs.SetInt(ServerNewLimitDayHintSave, value); }
    }
    /// <summary>
    /// Row 22 int02 is stored here directly, with no comparison or side effect.
    /// </summary>
    private const string ServerNewLimitPlayHintSave      = "ServerNewLimitPlayHintSave";
    public static int ServerNewLimitPlayHint
    {
        get { return PlayerPrefs.GetInt(ServerNewLimitPlayHintSave, 2); }
        set { PlayerPrefs.SetInt(ServerNewLimitPlayHintSave, value); }
    }
    /// <summary>
    /// The fallback of 3 is what the comparison in the callback sees on a device that has never
    /// stored this key. A server value of 3 then causes no change to SaveData.VideoDayLimitLife.
    /// </summary>
    private const string ServerNewLimitDayLifeSave      = "ServerNewLimitDayLifeSave";
    public static int ServerNewLimitDayLife
    {
        get { return PlayerPrefs.GetInt(ServerNewLimitDayLifeSave, 3); }
        set { PlayerPrefs.SetInt(ServerNewLimitDayLifeSave, value); }
    }

    /// <summary>
    /// Login-bonus values are stored one key per day, formed by appending the number to this
    /// prefix. For example, num 3 gives the key ServerNewLoginBonusSave3.
    /// </summary>
    private const string ServerNewLoginBonusSave   = "ServerNewLoginBonusSave";
    /// <summary>
    /// No range check is done on num: any integer makes its own key. The seeding and the load only
    /// ever use 1 to 7.
    /// </summary>
    public static void ServerNewLoginBonusRecord(int num,int value)
    {
        PlayerPrefs.SetInt(ServerNewLoginBonusSave + num, value);
    }
    /// <summary>
    /// Returns 1 for a day number that has never been recorded. Day 8, for example, reads 1,
    /// because nothing in this class stores it.
    /// </summary>
    public static int ServerNewLoginBonusLoad(int num)
    {
        return PlayerPrefs.GetInt(ServerNewLoginBonusSave + num, 1);
    }

    /// <summary>
    /// Same numbered-key scheme as the login bonus. FirstCheck seeds 1 to 4 with 10, 20, 30 and 40,
    /// and row 24 overwrites them. Unrecorded numbers read 1.
    /// </summary>
    private const string ServerNewDivineParcentSave   = "ServerNewDivineParcentSave";
    public static void ServerNewDivineParcentRecord(int num,int value)
    {
        PlayerPrefs.SetInt(ServerNewDivineParcentSave + num, value);
    }
    public static int ServerNewDivineParcentLoad(int num)
    {
        return PlayerPrefs.GetInt(ServerNewDivineParcentSave + num, 1);
    }

    /// <summary>
    /// Numbered entries 1 to 4 are seeded with 5, 3, 2 and 1, then replaced from row 25 int01 to
    /// int04. Any other number reads the fallback of 1.
    /// </summary>
    private const string ServerNewDivineNumSave   = "ServerNewDivineNumSave";
    public static void ServerNewDivineNumRecord(int num,int value)
    {
        PlayerPrefs.SetInt(ServerNewDivineNumSave + num, value);
    }
    public static int ServerNewDivineNumLoad(int num)
    {
        return PlayerPrefs.GetInt(ServerNewDivineNumSave + num, 1);
    }

    /// <summary>
    /// Written from row 27 string02. The fallback applies only before the first extended load
    /// stores a value, and a null from the server is stored as it is.
    /// </summary>
    public const string ServerOriginalMarketURLSave   = "ServerOriginalMarketURLSave";
    public static string ServerOriginalMarketURL
    {
        get { return PlayerPrefs.GetString(ServerOriginalMarketURLSave, "market://details?id=com.obveza.reversir2"); }
        set { PlayerPrefs.SetString(ServerOriginalMarketURLSave, value); }
    }

    /// <summary>
    /// Row 27 int02 sets this value, and row 27 int01 feeds InductionResult below. Until then the
    /// fallbacks are 10 and 1.
    /// </summary>
    public const string InductionMaxCountSave   = "InductionMaxCountSave";
    public static int InductionMaxCount
    {
        get { return PlayerPrefs.GetInt(InductionMaxCountSave, 10); }
        set { PlayerPrefs.SetInt(InductionMaxCountSave, value); }
    }

    public const string InductionResultSave   = "InductionResultSave";
    public static int InductionResult
    {
        get { return PlayerPrefs.GetInt(InductionResultSave, 1); }
        set { PlayerPrefs.SetInt(InductionResultSave, value); }
    }
    #endregion

    /// <summary>
    /// A public constant of 0, not referred to within this class.
    /// </summary>
    public const int ACTIVE = 0;

    /// <summary>
    /// Assigns the static instance before any Start runs, so the load callback can reach loadAction
    /// whenever the response arrives. A second component of this type would replace the reference.
    /// </summary>
    void Awake()
    {
        instance = this;
    }

	/// <summary>
	/// FirstCheck runs before GetKey, so first-launch values are already stored when the load
	/// begins. Anything the callback writes later replaces them.
	/// </summary>
	void Start()
    {
        FirstCheck();

        GetKey();
	}

    /// <summary>
    /// Each block runs once per device, guarded by its own flag. Each flag is set to 1 before the
    /// values are written, so a repeat call in the same session skips the block.
    /// </summary>
    void FirstCheck()
    {
        // ServerFirst reads 0 only when its key has never been stored.
        if(ServerFirst == 0)
        {
            ServerFirst = 1;

            // These numbers repeat the Default constants of the ad region. They must be kept in
            // step by hand, because the block writes literals, not the constants.
            ServerActiveBannerJP = 0;
            ServerPercentAdMobBannerJP = 50;
            ServerPercentNendBannerJP = 50;
            ServerActiveInterstitialJP = 0;
            ServerCountInterstitialJP = 1;
            ServerPercentAdMobInterstitialJP = 40;
            ServerPercentNendInterstitialJP = 40;

            ServerActiveBannerNotJP = 0;
            ServerPercentAdMobBannerNotJP = 50;
            ServerPercentNendBannerNotJP = 50;
            ServerActiveInterstitialNotJP = 0;
            ServerCountInterstitialNotJP = 1;
            ServerPercentAdMobInterstitialNotJP = 40;
            ServerPercentNendInterstitialNotJP = 40;

            // The review block mixes constants and literals. Some entries use the Default
            // constants and others, such as the upper and lower button texts, repeat the same
            // strings as literals.
            ServerReviewActiveJP = 0;
            ServerReviewFirstCountJP = 3;
            ServerReviewSecoundCountJP = 5;
            ServerReviewFirstTextJP  = ServerReviewFirstTextDefaultJP;
            ServerReviewFirstUpperTextJP = ServerReviewFirstUpperTextDefaultJP;
            ServerReviewFirstDownerTextJP = ServerReviewFirstDownerTextDefaultJP;
            ServerReviewSecondTextJP = ServerReviewSecondTextDefaultJP;
            ServerReviewSecondUpperTextJP = "いいよ";
            ServerReviewSecondDownerTextJP = "いやだ";
            ServerReviewThirdTextJP = ServerReviewThirdTextDefaultJP;
            ServerReviewThirdUpperTextJP = "いいよ";
            ServerReviewThirdDownerTextJP = "いやだ";
            ServerReviewFirstUpperURLJP = string.Empty;
            ServerReviewFirstDownerURLJP = string.Empty;
            // This URL literal matches ServerReviewSecondUpperURLDefaultJP and the NotJP constant,
            // and it is written again for the NotJP set below.
            ServerReviewSecondUpperURLJP = "market://details?id=com.obveza.reversir2";
            ServerReviewSecondDownerURLJP = string.Empty;
            ServerReviewThirdUpperURLJP = string.Empty;
            ServerReviewThirdDownerURLJP = string.Empty;

            ServerReviewActiveNotJP = 0;
            ServerReviewFirstCountNotJP = 3;
            ServerReviewSecoundCountNotJP = 5;
            ServerReviewFirstTextNotJP  = ServerReviewFirstTextDefaultNotJP;
            ServerReviewFirstUpperTextNotJP = ServerReviewFirstUpperTextDefaultNotJP;
            ServerReviewFirstDownerTextNotJP = ServerReviewFirstDownerTextDefaultNotJP;
            ServerReviewSecondTextNotJP = ServerReviewSecondTextDefaultNotJP;
            ServerReviewSecondUpperTextNotJP = "Ok, sure";
            ServerReviewSecondDownerTextNotJP = "No, thanks";
            ServerReviewThirdTextNotJP = ServerReviewThirdTextDefaultNotJP;
            ServerReviewThirdUpperTextNotJP = "Ok, sure";
            ServerReviewThirdDownerTextNotJP = "No, thanks";
            ServerReviewFirstUpperURLNotJP = string.Empty;
            ServerReviewFirstDownerURLNotJP = string.Empty;
            ServerReviewSecondUpperURLNotJP = "market://details?id=com.obveza.reversir2";
            ServerReviewSecondDownerURLNotJP = string.Empty;
            ServerReviewThirdUpperURLNotJP = string.Empty;
            ServerReviewThirdDownerURLNotJP = string.Empty;

            // The first block ends with an explicit PlayerPrefs.Save, which flushes the seeded
            // values right away. The ServerFirst2 block below has no Save call of its own.
            PlayerPrefs.Save();
        }

        // Runs independently of the first block, so a device that already had ServerFirst set
        // still gets these numbered entries on the first launch that includes this check.
        if(ServerFirst2 == 0)
        {
            ServerFirst2 = 1;


            // The bonus entries for days 1 to 6 are seeded with 1. Day 7 gets 3.
            ServerNewLoginBonusRecord(1,1); // ログインボーナス100個
            ServerNewLoginBonusRecord(2,1); // ログインボーナス1000個
            ServerNewLoginBonusRecord(3,1); // ログインボーナス25個
            ServerNewLoginBonusRecord(4,1); // ログインボーナス250個
            ServerNewLoginBonusRecord(5,1); // ログインボーナス5ボルト
            ServerNewLoginBonusRecord(6,1); // ログインボーナス30ボルト
            ServerNewLoginBonusRecord(7,3);

            // The four percentage entries are seeded with ascending values, 10 to 40. Row 24 of
            // the extended response replaces them in the same order.
            ServerNewDivineParcentRecord(1,10); // 乱数10%
            ServerNewDivineParcentRecord(2,20); // 乱数20%
            ServerNewDivineParcentRecord(3,30); // 乱数30%
            ServerNewDivineParcentRecord(4,40); // 乱数40%

            // The four count entries are seeded with descending values, 5 down to 1. Row 25 of the
            // extended response replaces them.
            ServerNewDivineNumRecord(1,5);
            ServerNewDivineNumRecord(2,3);
            ServerNewDivineNumRecord(3,2);
            ServerNewDivineNumRecord(4,1);
        }
    }

    /// <summary>
    /// Static, so it can be called again at any time to reload. The delegate is built only once and
    /// cached in loadCallback, and each call passes that same delegate to LoadMain.
    /// </summary>
    public static void GetKey()
    {
        // On later calls the existing delegate is reused, so the closure is not rebuilt.
        if(loadCallback == null)
        {
            // Everything the load does happens in this callback. It writes through the property
            // setters, and each write is stored in PlayerPrefs right away.
            loadCallback = delegate(Cross.WebService.Main m)
            {
                // A null response, a null data array and an empty array are all handled the same
                // way: the callback falls back to the built-in table.
                if (m == null || m.data == null || m.data.Length == 0)
                {
                    // The built-in table has ten rows, indexes 0 to 9. That covers the ad and
                    // review mappings below and always reaches the early return.
                    m = new Cross.WebService.Main();
                    m.data = new Cross.WebService.Main.Data[]
                    {
                        new Cross.WebService.Main.Data(1, 0, 1, 40, 0, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null),
                        new Cross.WebService.Main.Data(2, 0, null, ServerScreeenShotDefault, 0, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null),
                        new Cross.WebService.Main.Data(3, 0, 1, 40, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null),
                        new Cross.WebService.Main.Data(4, 0, null, ServerScreeenShotDefault, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null),
                        new Cross.WebService.Main.Data(5, 0, 3, 5, null, null, null, null, null, null, null, "応援お願いします", "少しでもよいアプリになるように日々改善を行っております。★5レビューで応援していただけると開発者一同、大変励みになります。", "応援する", "market://details?id=com.obveza.reversir2", "後で評価する", null, "やめておく", null, null, null, null, null, null),
                        new Cross.WebService.Main.Data(6, 0, 3, 5, null, null, null, null, null, null, null, "Cheer thank you, We have been made to improve day-to-day to be even a little good app. ★ 5 review and you are able to support the developer Everyone", "it will be very encouraging.", "Support", "market://details?id=com.obveza.reversir2", "Later evaluation", null, "You quit", null, null, null, null, null, null),
                        new Cross.WebService.Main.Data(7, null, null, null, null, null, null, null, null, null, null, "リバーシは好きですか？", ServerReviewFirstUpperTextDefaultJP, ServerReviewFirstDownerTextDefaultJP, "少しでもよいアプリになるように日々改善を行っております。★5レビューで応援していただけると開発者一同、大変励みになります。", "応援する", "いやだ", "少しでもよいアプリになるようにフィードバックをくれませんか？", "いいよ", "いやだ", null, null, null, null),
                        new Cross.WebService.Main.Data(8, null, null, null, null, null, null, null, null, null, null, ServerReviewFirstTextDefaultNotJP, ServerReviewFirstUpperTextDefaultNotJP, ServerReviewFirstDownerTextDefaultNotJP, ServerReviewSecondTextDefaultNotJP, "Ok, sure", "No, thanks", ServerReviewThirdTextDefaultNotJP, "Ok, sure", "No, thanks", null, null, null, null),
                        new Cross.WebService.Main.Data(9, null, null, null, null, null, null, null, null, null, null, null, null, "market://details?id=com.obveza.reversir2", null, null, null, null, null, null, null, null, null, null),
                        new Cross.WebService.Main.Data(10, null, null, null, null, null, null, null, null, null, null, null, null, "market://details?id=com.obveza.reversir2", null, null, null, null, null, null, null, null, null, null),
                    };
                }
		        // From here on, rows are read by fixed position, not by any id. A non-empty
		        // response therefore needs at least ten rows in this order, and each cell read
		        // with .Value must hold a number, or an InvalidOperationException stops the
		        // callback partway.
		        ServerActiveInterstitialJP = m.data[0].int01.Value;
		        ServerCountInterstitialJP = m.data[0].int02.Value;
		        ServerPercentAdMobInterstitialJP = m.data[0].int03.Value;
		        ServerPercentNendInterstitialJP = m.data[0].int04.Value;
		        // Row 1 int02 is not read. Only the active flag and the two banner percentages are
		        // stored for JP.
		        ServerActiveBannerJP = m.data[1].int01.Value;
		        ServerPercentAdMobBannerJP = m.data[1].int03.Value;
		        ServerPercentNendBannerJP = m.data[1].int04.Value;
		        // Row 2 is the NotJP interstitial row. It has the same column order as row 0,
		        // except that int04 may be null.
		        ServerActiveInterstitialNotJP = m.data[2].int01.Value;
		        ServerCountInterstitialNotJP = m.data[2].int02.Value;
		        ServerPercentAdMobInterstitialNotJP = m.data[2].int03.Value;
                // A null int04 stores 0 instead of throwing. Built-in row 2 does have an int04
                // value, but a server row without one still loads.
                if (null == m.data[2].int04)
                {
		            ServerPercentNendInterstitialNotJP = 0;
                }
                else
                {
		            ServerPercentNendInterstitialNotJP = m.data[2].int04.Value;
                }
		        // Row 3 is the NotJP banner row. As with row 1, int02 is skipped.
		        ServerActiveBannerNotJP = m.data[3].int01.Value;
		        ServerPercentAdMobBannerNotJP = m.data[3].int03.Value;
                // Built-in row 3 is the case that needs this branch: if its int04 cell is null,
                // ServerPercentNendBannerNotJP stores 0.
                if (null == m.data[3].int04)
                {
		            ServerPercentNendBannerNotJP = 0;
                }
                else
                {
		            ServerPercentNendBannerNotJP = m.data[3].int04.Value;
                }

                // Runs after the eight JP and NotJP ad values are stored, but before any review
                // value. Moving this call changes what the listener sees.
                if(instance != null && instance.loadAction != null)
                {
                    instance.loadAction();
                }
		        // Rows 4 and 6 together make up the JP review set. Row 4 holds the numbers and row
		        // 6 string01 to string09 the nine texts, in dialog order.
		        ServerReviewActiveJP = m.data[4].int01.Value;
		        ServerReviewFirstCountJP = m.data[4].int02.Value;
		        ServerReviewSecoundCountJP = m.data[4].int03.Value;
		        // The string cells are copied with no null check. A null cell from the server
		        // replaces a stored text with null, or with whatever PlayerPrefs stores for a null
		        // string.
		        ServerReviewFirstTextJP = m.data[6].string01;
		        ServerReviewFirstUpperTextJP  = m.data[6].string02;
		        ServerReviewFirstDownerTextJP = m.data[6].string03;
		        ServerReviewSecondTextJP = m.data[6].string04;
		        ServerReviewSecondUpperTextJP  = m.data[6].string05;
		        ServerReviewSecondDownerTextJP = m.data[6].string06;
		        ServerReviewThirdTextJP = m.data[6].string07;
		        ServerReviewThirdUpperTextJP = m.data[6].string08;
		        ServerReviewThirdDownerTextJP = m.data[6].string09;
                // Row 8 string01 to string06 hold the six JP button URLs, in the same upper and
                // lower order as the texts.
                ServerReviewFirstUpperURLJP  = m.data[8].string01;
                ServerReviewFirstDownerURLJP  = m.data[8].string02;
                ServerReviewSecondUpperURLJP  = m.data[8].string03;
                ServerReviewSecondDownerURLJP  = m.data[8].string04;
                ServerReviewThirdUpperURLJP  = m.data[8].string05;
                ServerReviewThirdDownerURLJP  = m.data[8].string06;
		        // The NotJP set mirrors the JP one, with rows 5, 7 and 9 in place of 4, 6 and 8.
		        ServerReviewActiveNotJP = m.data[5].int01.Value;
		        ServerReviewFirstCountNotJP = m.data[5].int02.Value;
		        ServerReviewSecoundCountNotJP = m.data[5].int03.Value;
		        // Built-in row 8 reuses the NotJP Default constants, so a fallback load writes
		        // back the same English texts that FirstCheck seeded.
		        ServerReviewFirstTextNotJP = m.data[7].string01;
		        ServerReviewFirstUpperTextNotJP  = m.data[7].string02;
		        ServerReviewFirstDownerTextNotJP = m.data[7].string03;
		        ServerReviewSecondTextNotJP = m.data[7].string04;
		        ServerReviewSecondUpperTextNotJP  = m.data[7].string05;
		        ServerReviewSecondDownerTextNotJP = m.data[7].string06;
		        ServerReviewThirdTextNotJP = m.data[7].string07;
		        ServerReviewThirdUpperTextNotJP = m.data[7].string08;
		        ServerReviewThirdDownerTextNotJP = m.data[7].string09;
                // After this line, every setting that the built-in table can supply has been
                // written.
                ServerReviewFirstUpperURLNotJP  = m.data[9].string01;
                ServerReviewFirstDownerURLNotJP  = m.data[9].string02;
                ServerReviewSecondUpperURLNotJP  = m.data[9].string03;
                ServerReviewSecondDownerURLNotJP  = m.data[9].string04;
                ServerReviewThirdUpperURLNotJP  = m.data[9].string05;
                ServerReviewThirdDownerURLNotJP  = m.data[9].string06;

                // The built-in table ends here: the later settings keep their stored values.
                if(m.data.Length <= 10)
                {
                    return;
                }
                // Past this point, a response with more than ten rows must have at least 28,
                // because rows 10 to 27 are all read by index.
                string NewVer	  = m.data[10].string01;
                // The dotted version strings are split into tmp1 and tmp2, but the decision below
                // uses only the two integer codes.
                string currentVer = Application.version;
                string[] tmp1 = NewVer.Split('.');
                string[] tmp2 = currentVer.Split('.');
                bool isNewVer = false;
                // The installed code comes from Utility.VersionCode and the server's code from row
                // 10 int01. For example, 12 against 11 sets isNewVer, while equal codes do not.
                int currentVersion = Utility.VersionCode;
                int tmpVer = m.data[10].int01.Value;
                if(tmpVer > currentVersion)
                {
                    isNewVer = true;
                }
                else
                {
                    isNewVer = false;
                }
                // newAppVerAction runs during the callback, before the later rows are stored. A
                // handler that reads those settings still sees their previous values.
                if(isNewVer && newAppVerAction != null)
                {
                    newAppVerAction();
                }
                // Row 11 int01 is the one cell in this part that may be null. RateDialogShowCount
                // then keeps its current value.
                if(m.data[11].int01.HasValue == true)
                {
                    RateDialogShowCount = m.data[11].int01.Value;
                }
                // Row 11 string01 is not read. The JP and US texts alternate from string02 to
                // string07.
                RateDialogTitleJP = m.data[11].string02;
                RateDialogTitleUS = m.data[11].string03;
                RateDialogMessageJP = m.data[11].string04;
                RateDialogMessageUS = m.data[11].string05;
                RateDialogRateButtonJP = m.data[11].string06;
                RateDialogRateButtonUS = m.data[11].string07;
		        // Row 12 holds the two cool-time values and the life count limit.
		        ServerVideoCoolTimeLife = m.data[12].int01.Value;
		        ServerVideoCoolTimeBoost = m.data[12].int02.Value;
				// The stored count is compared before being overwritten, so
				// LoginTimer.LifeWatchLimit is reset only when the server's limit changes. For
				// example, stored 5 and server 7 sets it to 7, and the next load with 7 leaves it
				// alone.
				if(ServerVideoCountLimitLife != m.data[12].int03.Value)
				{
					LoginTimer.LifeWatchLimit = m.data[12].int03.Value;
				}
		        ServerVideoCountLimitLife = m.data[12].int03.Value;
				// Row 13 fills the "1" group of ad values. The "2" group has no row in this
				// mapping.
				ServerUnityAds1 = m.data[13].int01.Value;
				ServerAppLovin1 = m.data[13].int02.Value;
				ServerAdColony1 = m.data[13].int03.Value;
				ServerChartboost1 = m.data[13].int04.Value;
                // Row 14 string01 replaces the static initializer for the rest of the session. It
                // is not persisted, so the next launch starts from the initializer again.
                ServerTitleOpenUrl = m.data[14].string01;
                // Rows 15 and 16 each supply a single int01 that goes into a plain static field.
                ServerAdfurikunPercent = m.data[15].int01.Value;
                ServerLoginBonusVideoSuccessPercent = m.data[16].int01.Value;

                // Row 17 fills the "3" group. Their getter fallbacks stop mattering once this
                // runs.
                ServerUnityAds3 = m.data[17].int01.Value;
                ServerAppLovin3 = m.data[17].int02.Value;
                ServerAdColony3 = m.data[17].int03.Value;
                ServerChartboost3 = m.data[17].int04.Value;

                // Rows 18 and 19 configure two ExitDialog buttons. Within each row, string01 is
                // the title, string03 the English title and string02 the URL.
                ExitDialog.ServerUrlButtonUse = m.data[18].int01.Value;
                ExitDialog.ServerButtonTitleString = m.data[18].string01;
                ExitDialog.ServerButtonTitleStringEN = m.data[18].string03;
                ExitDialog.ServerButtonUrlString = m.data[18].string02;

                // The second button takes the same column layout from row 19.
                ExitDialog.ServerUrlButtonUse2 = m.data[19].int01.Value;
                ExitDialog.ServerButtonTitleString2 = m.data[19].string01;
                ExitDialog.ServerButtonTitleStringEN2 = m.data[19].string03;
                ExitDialog.ServerButtonUrlString2 = m.data[19].string02;

                // Row 20 int01 to int03 and string02 replace the fallback-backed timer and message
                // properties.
                ServerNewLifeRepairTime = m.data[20].int01.Value;
                ServerNewDivineTime = m.data[20].int02.Value;
                ServerNewReturnTime = m.data[20].int03.Value;
                ServerNewRetrunMessage = m.data[20].string02;

                // Row 21 supplies three prices. Nothing here checks their range.
                ServerNewPriceAnswer = m.data[21].int01.Value;
                ServerNewPriceHint = m.data[21].int02.Value;
                ServerNewPriceLife = m.data[21].int03.Value;

                // This runs before ServerNewLimitDayHint is overwritten below, so the day's hint
                // limit is reset only on the load where the server's value changes. Example:
                // stored 10, server 15, so the hint limit is set to 15.
                if(ServerNewLimitDayHint != m.data[22].int01.Value)
                {
                    SaveData.VideoDayLimitHint = m.data[22].int01.Value;
                }
                ServerNewLimitDayHint = m.data[22].int01.Value;
                // The play-hint limit has no side effect on SaveData, unlike the day limits around
                // it.
                ServerNewLimitPlayHint = m.data[22].int02.Value;
                // Same ordering as the hint limit above. When the server value differs,
                // SaveData.VideoDayLimitLife gets the new life limit, and only then is the stored
                // value replaced.
                if(ServerNewLimitDayLife != m.data[22].int03.Value)
                {
                    SaveData.VideoDayLimitLife = m.data[22].int03.Value;
                }
                ServerNewLimitDayLife = m.data[22].int03.Value;
                // SaveData.LifeMax is assigned on every extended load, with no comparison against
                // a previous value.
                SaveData.LifeMax = m.data[22].int04.Value;

                // The counter gives the record calls the numbers 1 to 7 in order. Row 23 int01
                // goes to ServerNewLoginBonusSave1, and so on up to int07 for day 7.
                int i = 1;
                ServerNewLoginBonusRecord(i++,m.data[23].int01.Value); // ログインボーナス100個
                ServerNewLoginBonusRecord(i++,m.data[23].int02.Value); // ログインボーナス1000個
                ServerNewLoginBonusRecord(i++,m.data[23].int03.Value); // ログインボーナス25個
                ServerNewLoginBonusRecord(i++,m.data[23].int04.Value); // ログインボーナス250個
                ServerNewLoginBonusRecord(i++,m.data[23].int05.Value); // ログインボーナス5ボルト
                ServerNewLoginBonusRecord(i++,m.data[23].int06.Value); // ログインボーナス30ボルト
                ServerNewLoginBonusRecord(i++,m.data[23].int07.Value);

                // The counter is reset to 1 so the four percentage cells of row 24 go to entries 1
                // to 4.
                i = 1;
                ServerNewDivineParcentRecord(i++,m.data[24].int01.Value);
                ServerNewDivineParcentRecord(i++,m.data[24].int02.Value);
                ServerNewDivineParcentRecord(i++,m.data[24].int03.Value);
                ServerNewDivineParcentRecord(i++,m.data[24].int04.Value);

                // Reset again, so row 25 maps onto count entries 1 to 4 in the same order.
                i = 1;
                ServerNewDivineNumRecord(i++,m.data[25].int01.Value);
                ServerNewDivineNumRecord(i++,m.data[25].int02.Value);
                ServerNewDivineNumRecord(i++,m.data[25].int03.Value);
                ServerNewDivineNumRecord(i++,m.data[25].int04.Value);

                // Row 26 string02 to string07 are parsed into the first six PriceUsArray slots.
                // float.Parse throws on null or non-numeric text, which ends the callback before
                // row 27 is stored. Row 26 string01 is not read.
                PurchaseShopManager.PriceUsArray[0] = float.Parse(m.data[26].string02);
                PurchaseShopManager.PriceUsArray[1] = float.Parse(m.data[26].string03);
                PurchaseShopManager.PriceUsArray[2] = float.Parse(m.data[26].string04);
                PurchaseShopManager.PriceUsArray[3] = float.Parse(m.data[26].string05);
                PurchaseShopManager.PriceUsArray[4] = float.Parse(m.data[26].string06);
                PurchaseShopManager.PriceUsArray[5] = float.Parse(m.data[26].string07);

                // The last row, 27, feeds both Induction values and ServerOriginalMarketURL, so
                // these are the final writes of a full load.
                InductionResult = m.data[27].int01.Value;
                InductionMaxCount = m.data[27].int02.Value;

                // Row 27 string02 is used here, and string01 of that row is not read.
                ServerOriginalMarketURL = m.data[27].string02;

            };
        }
        // Starts the load with the cached delegate. Whether the callback runs at once or later
        // depends on LoadMain, so code after GetKey should not assume the values are already
        // updated.
        Cross.WebService.Service.LoadMain(loadCallback);
    }
    /// <summary>
    /// Created on the first GetKey call and kept for the life of the process, so every later reload
    /// uses the same delegate.
    /// </summary>
    private static System.Action<Cross.WebService.Main> loadCallback = null;
}
