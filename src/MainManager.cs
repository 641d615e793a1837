/*
 * Runs once after startup, with Initialize reached from the base Update: it restores or creates
 * the user's generate ID through the content server, sends country data, and starts the AppLovin
 * SDK. A successful login then sends daily history and country code, sets up Firebase analytics
 * and reports the referrer. Static helpers find the three interstitial ad controllers on the
 * singleton and load or show them, and Check fetches a server value into UnityAdsJudge.
 */
using UnityEngine;
using Cross;
using Cross.Android.Ad;
using Cross.Android;
using Cross.WebService;
using JALNEDOR.Referrer;
using System;
using Firebase.Analytics;

public class MainManager : MainManagerBase
{
	public    const bool   IsDebug = false;																// デバッグスイッチ

	public const string GenerateIdKeySave = "GenerateIdKeySave";

	public static MainManager instanceS;																// インスタンス（static）

	public    static int    CurrentDatabaseVersion;													// データベースバージョン

	[SerializeField] AdController banner;																// バナー広告
	[SerializeField] AdController interstitial;															// インタースティシャル広告
	[SerializeField] AdController interstitialStage;													// ステージインタースティシャル広告
	[SerializeField] AdController interstitialStage2Te;												// ステージインタースティシャル広告2 手

	[SerializeField] GoogleMobileAdScript banner_iOS;													// iOS広告
	static   GoogleMobileAdScript interstitial_iOS;													// iOS広告

	private bool bannerFlg;
	public    static int UnityAdsJudge;
	private float bannerTimer = 10;

	[SerializeField] GameObject mediationTarget = null;												// Mediation対象ターゲット
	[SerializeField] GameObject mediationCamera = null;

	/// <summary>
	/// Counts failed logins across all login calls; it is never reset, so the limit covers every
	/// login attempt made by this instance.
	/// </summary>
	int loginCount;																						// ログイン試行回数
	const int LoginLimit = 5;																			// ログイン試行回数上限

	static Action<Cross.WebService.Main> kk;

	/// <summary>
	/// PlayerPrefs copy of the generate ID, kept alongside the file-backed Utility.GenerateId so
	/// that either copy can restore the other.
	/// </summary>
	public static string GenerateIdKey
	{
		get { return PlayerPrefs.GetString( GenerateIdKeySave ); }
		set { PlayerPrefs.SetString( GenerateIdKeySave , value ); }
	}

	protected override void Initialize()															// --------------- 初期化
	{
		instanceS = this;

		// コンテンツサーバを登録してとりあえずゲーム開始
		RegisterAndLogin();

		Service.UpdateCountryCode(Utility.CountryCodeSimOrLanguage, null);								// 国情報を送信

		AppLovin.InitializeSdk();
	}

	private void InitializeRegister()																 // --------------- コンテンツサーバにユーザーを登録（通常ゲーム）
	{
	}


	private void OnRegisterFinish(int userId)														// --------------- 登録完了（通常ゲーム）
	{
	}

	private void RegisterAndLogin(){
		// Declared as null first so the register lambda and the retry inside login can call it;
		// register only runs after login has been assigned.
		Action login = null;

		Action register = () =>
		{
			Service.UserRegister((u1) =>																// ジェネレートIDが無ければ登録
			{
				// ユーザー登録に失敗した場合
				if (u1 == null || string.IsNullOrEmpty(u1.generateId)){
					// A failed registration returns without logging in or retrying.
					return;
				} else {
					// 初回登録の設定を行う

					if (string.IsNullOrEmpty(Utility.GenerateId)) {
						InitializeRegister ();														// ユーザーデータを初期化
					}

					// これまで保存されているジェネレートIDと異なっていればアップデート
					if (Utility.GenerateId != u1.generateId) {
						// Only written when the server's ID differs, so an unchanged ID causes no
						// file or prefs write.
						Utility.GenerateId = u1.generateId;											// ジェネレートIDを保存
						GenerateIdKey = u1.generateId;												// プリファレンス保存
						PlayerPrefs.Save ();														// プリファレンスに保存
					}

					// Registration is always followed by a normal login using the saved ID.
					login();
				}
			});
		};
		
		login = () =>
		{
			Service.UserLogin(	(u1) =>																		// ジェネレートIDがあれば、ログインして通常プレイ開始
			{
				// ログインに失敗した場合
				if (u1 == null || string.IsNullOrEmpty(u1.generateId)){
					Debug.Log ("!!!!! Loginできない : "+loginCount);
					loginCount++;																// ログイン試行回数カウント

					// 上限試行回数の範囲内ならサブルーチンを再度呼び出す
					if (loginCount < LoginLimit) {
						// Five failures in total stop the retries: counts 1 to 4 call login again,
						// count 5 does not.
						login ();
					}
					return;
				}
				// Non-positive user IDs skip OnRegisterFinish, whose body is empty.
				if (u1.userId > 0){
					OnRegisterFinish(u1.userId);
				}

				// ユーザーのデータ送信
				Service.UpdateUserDailyHistory (null, null, null);
				Service.UpdateCountryCode(Utility.CountryCodeSimOrLanguage, null);					// 国情報を送信
				InitializeFirebase (u1.generateId);
				ReferrerManager.SendReferrerTypeUser (u1.generateId);
			});
		};

		// Reconciles the two stores first by copying whichever copy of the ID exists into the
		// empty one, so both agree before the choice between register and login.
		if (string.IsNullOrEmpty (Utility.GenerateId) && !string.IsNullOrEmpty (GenerateIdKey)) {	// ジェネレートIDがプリファレンスにのみある場合
			Utility.GenerateId = GenerateIdKey;
		}
		if (!string.IsNullOrEmpty (Utility.GenerateId) && string.IsNullOrEmpty (GenerateIdKey)) {	// ジェネレートIDがストレージのみある場合
			GenerateIdKey = Utility.GenerateId;
			PlayerPrefs.Save (); 																	// プリファレンスに保存
		}

		if (string.IsNullOrEmpty(Utility.GenerateId))												// ジェネレートIDが無い場合かつ以前のジェネレートIDがストレージにも保存されていない場合
		{
			// 初回登録
			register ();
		}
		else																						// ジェネレートIDがある場合かつ以前のジェネレートIDがストレージにも保存されいている場合
		{
			// 再ログイン
			login();
		}

	}

	// バナーアクティブフラグ
	private void BannerActive()
	{
		this.bannerFlg = true;
	}

	// フレーム処理
	protected override void Update ()
	{
		base.Update ();
	}

	# region Ad Access Method 広告メソッドアクセス
	/// <summary>
	/// Returns null when there is no singleton, when it carries no MainManager component, or when
	/// the interstitial field is not assigned; GetInterstitialStage and GetInterstitialStage2Te
	/// apply the same checks to their own fields.
	/// </summary>
	public static AdController GetInterstitial (){
		if (Singleton<MainManagerBase>.Instance == null){
			return null;
		}
		MainManager manager = Singleton<MainManagerBase>.Instance.GetComponent<MainManager> ();
		if (manager == null) {
			return null;
		}
		if (manager.interstitial == null) {
			return null;
		}
		return manager.interstitial;
	}

	public static void LoadInterstitial (){
		AdController ad = GetInterstitial ();
		if (ad == null) {
			return;
		}
		ad.Load ();
	}

	/// <summary>
	/// When no controller is found this returns without calling result, so callers get no callback
	/// at all.
	/// </summary>
	public static void ShowInterstitial (Action<bool> result){
		AdController ad = GetInterstitial ();
		if (ad == null) {
			return;
		}
		ad.Show (result);
	}



	public static AdController GetInterstitialStage (){
		if (Singleton<MainManagerBase>.Instance == null){
			return null;
		}
		MainManager manager = Singleton<MainManagerBase>.Instance.GetComponent<MainManager> ();
		if (manager == null) {
			return null;
		}
		if (manager.interstitialStage == null) {
			return null;
		}
		return manager.interstitialStage;
	}

	public static void LoadInterstitialStage (){
		AdController ad = GetInterstitialStage ();
		if (ad == null) {
			return;
		}
		ad.Load ();
	}

	public static void ShowInterstitialStage (Action<bool> result){
		AdController ad = GetInterstitialStage ();
		if (ad == null) {
			return;
		}
		ad.Show (result);
	}



	public static AdController GetInterstitialStage2Te (){
		if (Singleton<MainManagerBase>.Instance == null){
			return null;
		}
		MainManager manager = Singleton<MainManagerBase>.Instance.GetComponent<MainManager> ();
		if (manager == null) {
			return null;
		}
		if (manager.interstitialStage2Te == null) {
			return null;
		}
		return manager.interstitialStage2Te;
	}

	public static void LoadInterstitialStage2Te (){
		AdController ad = GetInterstitialStage2Te ();
		if (ad == null) {
			return;
		}
		ad.Load ();
	}

	public static void ShowInterstitialStage2Te (Action<bool> result){
		AdController ad = GetInterstitialStage2Te ();
		if (ad == null) {
			return;
		}
		ad.Show (result);
	}
	#endregion Ad Access Method 広告メソッドアクセス

	/// <summary>
	/// Only a false argument triggers a server check; true does nothing.
	/// </summary>
	public static void AdCheck(bool aa)
	{
		
		if (aa == true) {
		
		} else {
			
			Check ();
		}
	}
		
	public static void Check()
	{
		// The callback is built once and cached in kk, so repeated checks reuse it.
		if (kk == null) {
			kk = (Cross.WebService.Main m) =>
			{
				if (m == null || m.data.Length == 0 || m.data [0] == null) {
					return;
				}

				// int02 of the first data row becomes UnityAdsJudge; a missing response, empty
				// data or a null value leaves the previous value unchanged.
				int? so = m.data [0].int02;
				if (!so.HasValue) {
					return;
				}

				UnityAdsJudge = so.Value;
			};
		}

		Service.LoadMain(kk);
	}

	/// <summary>
	/// Records the login with Firebase Analytics, using the generate ID as the user ID; if
	/// dependencies are not available it first calls FixDependenciesAsync, checks again in the
	/// continuation and runs setup there, or logs an error if they are still missing.
	/// </summary>
	private void InitializeFirebase(string userId ){
		// Firebase 処理
		Action setup = () => {
			// Set user
			FirebaseAnalytics.SetAnalyticsCollectionEnabled (true);
			FirebaseAnalytics.SetUserProperty(
				FirebaseAnalytics.UserPropertySignUpMethod,
				"Google");
			FirebaseAnalytics.SetUserId (userId);
			FirebaseAnalytics.LogEvent(
				FirebaseAnalytics.EventLogin);
		};

		var dependencyStatus = Firebase.FirebaseApp.CheckDependencies();
		if (dependencyStatus == Firebase.DependencyStatus.Available) {
			setup ();
		} else {
			Firebase.FirebaseApp.FixDependenciesAsync().ContinueWith(task => {
				dependencyStatus = Firebase.FirebaseApp.CheckDependencies();
				if (dependencyStatus == Firebase.DependencyStatus.Available) {
					setup ();
				} else {
					Debug.LogError(
						"Could not resolve all Firebase dependencies: " + dependencyStatus);
				}
			});
		}
	}
}
