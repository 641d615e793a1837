/*
 * Chooses and shows banner and interstitial ads, picking AdMob, Nend or nothing from
 * server-supplied percentages that differ for Japanese-language devices. Static entry points such
 * as ResultInterstitialShow only set static flags. The component's Update reads those flags each
 * frame: it reloads the AdMob interstitial, spins a loading image and shows the ad once
 * LoadingTimer runs out. Start runs its setup once per process through the static Init flag. That
 * setup loads an interstitial and opens a banner, either right away or through ServerKeyGet's
 * loadAction callback. HandleAdClosed marks the current interstitial for destruction on the next
 * reload and hides the loading backdrop.
 */
using UnityEngine;
using GoogleMobileAds.Api;

public class AdMobManager : MonoBehaviour
{
	/// <summary>
	/// Set by LoadAdMob and cleared by Update after it calls RequestInterstitial, so a reload asked
	/// for from static code happens on the next frame.
	/// </summary>
	public static bool AdMobInterstitialLoad;
	public static bool AdMobInterstitialShow;

	/// <summary>
	/// Counts down only while an interstitial is pending in Update; ResultInterstitialShow resets
	/// it to LoadingSetTime, and below -5 Update hides the loading backdrop.
	/// </summary>
	public static float LoadingTimer = 1f;
	public static float LoadingSetTime = 1f;

	public string Android_Banner;
	public string Android_Interstitial;
	public string ios_Banner;
	public string ios_Interstitial;

	InterstitialAd interstitial;
	AdRequest request;
	/// <summary>
	/// Set when the ad closes; tells RequestInterstitial to destroy the old ad before creating a
	/// new one.
	/// </summary>
	bool is_close_interstitial = false;

	/// <summary>
	/// Static, so the setup in Start runs only for the first AdMobManager started, even after later
	/// scene loads.
	/// </summary>
	public static bool Init;

	public static bool NendInterstitialLoad;
	public static bool NendInterstitialShow;

	public string nendApiKey = string.Empty;
	public string nendSpotId = string.Empty;

	public string nend_ios_ApiKey = string.Empty;
	public string nend_ios_SpotId = string.Empty;

	public static int ResultInterstitialCount;
	/// <summary>
	/// Number of ResultInterstitialShow calls needed before an ad is rolled for; the server value
	/// used depends on JPUser.
	/// </summary>
	public static int ResultInterstitialMax
	{
		get
		{
			if (JPUser())
			{
				return ServerKeyGet.ServerCountInterstitialJP;
			}
			else
			{
				return ServerKeyGet.ServerCountInterstitialNotJP;
			}
		}
	}

	public GameObject loadingBack;
	public GameObject loadingImage;

	public static bool LoadingFlg;

	float rotateTimer = 0f;

	public bool initializeInterstitial;

	public static bool InterstitialCall;

	// Use this for initialization
	void Start()
	{
		if (!Init)
		{
            RequestInterstitial();

			if (ServerKeyGet.instance != null)
			{
				// With a ServerKeyGet present, BannerOpen is handed over as its loadAction instead
				// of being called now.
				ServerKeyGet.instance.loadAction = BannerOpen;
			}
			else
			{
				BannerOpen();
			}

			// Pre-arms the AdMob show flag; Update still shows nothing until InterstitialCall is
			// also set.
			if (initializeInterstitial)
			{
				AdMobInterstitialShow = true;
			}
				
			Init = true;
		}
	}

	public static bool LoadingActiveFalse;

	enum AdPercentType
	{
		AdMob,
		Nend,
		None,
	}

	/// <summary>
	/// Start-up delay before Update may show an interstitial; counted down every frame and never
	/// reset.
	/// </summary>
	float intestitialTimer = 1f;

	void BannerOpen()
	{
		int bannerActive = 0;
		if (JPUser())
		{
			bannerActive = ServerKeyGet.ServerActiveBannerJP;
		}
		else
		{
			bannerActive = ServerKeyGet.ServerActiveBannerNotJP;
		}

		// A nonzero banner active value turns banners off entirely; only zero lets the percentages
		// decide.
		if (bannerActive == 0)
		{
			// 各バナーのパーセント取得
			float AdMobPercent = 0f;
			float NendPercent = 0f;

			if (JPUser())
			{
				AdMobPercent = ServerKeyGet.ServerPercentAdMobBannerJP;
				NendPercent = ServerKeyGet.ServerPercentNendBannerJP;
			}
			else
			{
				AdMobPercent = ServerKeyGet.ServerPercentAdMobBannerNotJP;
				NendPercent = ServerKeyGet.ServerPercentNendBannerNotJP;
			}

			// 各パーセントの合計を100で引いた残りをNoneのパーセントに設定する
			float NonePercent = 100 - (AdMobPercent + NendPercent);
			// Example: AdMob 70 and Nend 20 leave None 10; AdMob 80 and Nend 40 would give -20,
			// clamped to 0 so only the two networks share the roll.
			if (NonePercent < 0)
			{
				NonePercent = 0;
			}

			float[] probs = new float[] { AdMobPercent, NendPercent, NonePercent };
			int result = OneChoose(probs);
			// OneChoose returns an index in the same order as the enum: AdMob, Nend, None.
			AdPercentType adPercentType = (AdPercentType)result;

			switch (adPercentType)
			{
				case AdPercentType.AdMob:
				RequestBanner();
					break;
				case AdPercentType.Nend:
					break;
			}
		}
	}

	// Update is called once per frame
	void Update()
	{
		intestitialTimer -= Time.deltaTime;

		// AdMob リロード
		if (AdMobInterstitialLoad)
		{
            RequestInterstitial();
			AdMobInterstitialLoad = false;
		}

		// Nend ロード
		if (NendInterstitialLoad)
		{
			NendInterstitialLoad = false;
		}

		// The spinner and the show run only once the ad has loaded, the start-up delay has passed
		// and ResultInterstitialShow has requested an ad.
		if (interstitial != null && interstitial.IsLoaded() && intestitialTimer < 0f && InterstitialCall)
		{
			if (LoadingFlg)
			{
				loadingBack.gameObject.SetActive(true);
				LoadingFlg = false;
			}

			rotateTimer -= Time.deltaTime;

			if (rotateTimer < 0f)
			{
				// Turns the image 30 degrees every 0.05 seconds, about 600 degrees per second.
				rotateTimer = 0.05f;

				// 読み込み中の画像を回す
				loadingImage.gameObject.transform.eulerAngles = new Vector3(0, 0, loadingImage.gameObject.transform.eulerAngles.z + 30);
			}

			LoadingTimer -= Time.deltaTime;

			// タイマーが0に近くなったら、広告を表示する
			if (LoadingTimer < 0f)
			{

				// AdMob インタースティシャル
				if (AdMobInterstitialShow)
				{
					interstitial.Show();
				}
				else if (NendInterstitialShow)
				{
				}

				// All request flags are cleared even when neither show flag was set, so one timer
				// run always ends the pending request.
				AdMobInterstitialShow = false;
				NendInterstitialShow = false;
				InterstitialCall = false;
			}
		}

		// 読み込み中の画像とBackを非表示にする
		if (LoadingActiveFalse || LoadingTimer < -5f)
		{
			// Hides the backdrop after an ad closes, or once LoadingTimer, which only counts down
			// while an ad is pending, falls below -5.
			loadingBack.gameObject.SetActive(false);
		}
	}


	/// <summary>
	/// リザルトインタースティシャルをロードする
	/// </summary>
	public static void ResultInterstitialLoad()
	{
		// AdModインタースティシャルロード
		LoadAdMob();

		// Nendインタースティシャルロード
		LoadNend();
	}

	/// <summary>
	/// リザルトインタースティシャルを表示する
	/// </summary>
	public static void ResultInterstitialShow()
	{
		// キルスイッチがONの場合は、AdMod、Nendどちらも表示無し
		if (JPUser())
		{
			// Returning here also skips the counter increment, so calls made while disabled don't
			// count toward ResultInterstitialMax.
			if (ServerKeyGet.ServerActiveInterstitialJP != 0) return;
		}
		else
		{
			if (ServerKeyGet.ServerActiveInterstitialNotJP != 0) return;
		}

		ResultInterstitialCount++;
		// Example: with a max of 3, the third call rolls for an ad and the count goes back to 0
		// whatever the roll gives.
		if (ResultInterstitialCount >= ResultInterstitialMax)
		{
			// 各インタースティシャルのパーセント取得
			float AdMobPercent = 0f;
			float NendPercent = 0f;

			if (JPUser())
			{
				AdMobPercent = ServerKeyGet.ServerPercentAdMobInterstitialJP;
				NendPercent = ServerKeyGet.ServerPercentNendInterstitialJP;
			}
			else
			{
				AdMobPercent = ServerKeyGet.ServerPercentAdMobInterstitialNotJP;
				NendPercent = ServerKeyGet.ServerPercentNendInterstitialNotJP;
			}

			// 各パーセントの合計を100で引いた残りをNoneのパーセントに設定する
			float NonePercent = 100 - (AdMobPercent + NendPercent);
			if(NonePercent < 0)
			{
				NonePercent = 0;
			}

			// パーセンテージ配列の作成
			float[] probs = new float[] { AdMobPercent, NendPercent, NonePercent };
			int result = OneChoose(probs);

			// 表示する広告の取得（AdMod or Nend　or　None）
			AdPercentType adPercentType = (AdPercentType)result;

			// 表示する広告の条件分岐
			switch (adPercentType)
			{
					// AdMod
				case AdPercentType.AdMob:
					ShowAdMob();
					InterstitialCall = true;
					break;

					// Nend
				case AdPercentType.Nend:
					ShowNend();
					InterstitialCall = true;
					break;

					// 何も表示しない
				case AdPercentType.None:
					break;
			}

			// The timer is reset only when an ad was chosen, starting the LoadingSetTime countdown
			// that Update waits on.
			if(InterstitialCall)
			{
				LoadingFlg = true;
				LoadingTimer = LoadingSetTime;
			}

			ResultInterstitialCount = 0;
		}
	}

	/// <summary>
	/// AdMob インタースティシャル ロード
	/// </summary>
	public static void LoadAdMob()
	{
		AdMobInterstitialLoad = true;
	}

	/// <summary>
	/// AdMob インタースティシャル 表示
	/// </summary>
	public static void ShowAdMob()
	{
		AdMobInterstitialShow = true;
	}

	/// <summary>
	/// Nend インタースティシャル ロード
	/// </summary>
	public static void LoadNend()
	{
		// Clearing this keeps the loading backdrop visible for the new ad until it closes or times
		// out.
		LoadingActiveFalse = false;
		NendInterstitialLoad = true;
	}

	/// <summary>
	/// Nend インタースティシャル 表示
	/// </summary>
	public static void ShowNend()
	{
		LoadingActiveFalse = false;
		NendInterstitialShow = true;
	}

	public void RequestBanner()
	{
		string adUnitId = Android_Banner;

		BannerView bannerView = new BannerView(adUnitId, AdSize.Banner, AdPosition.Bottom);
		AdRequest request = new AdRequest.Builder().Build();

		bannerView.LoadAd(request);
	}

    public void RequestInterstitial()
    {
        string adUnitId = Android_Interstitial;

        if (is_close_interstitial)
        {
            // The previous ad is destroyed only after it has closed, since only HandleAdClosed
            // sets the flag.
            interstitial.Destroy();
        }

        interstitial = new InterstitialAd(adUnitId);
        // Each new ad gets its own close handler, which feeds back into the next reload through
        // is_close_interstitial.
        interstitial.OnAdClosed += HandleAdClosed;
        request = new AdRequest.Builder().Build();

        interstitial.LoadAd(request);
        is_close_interstitial = false;
    }

    void HandleAdClosed(object sender, System.EventArgs e)
    {
		is_close_interstitial = true;
		LoadingActiveFalse = true;
		loadingBack.gameObject.SetActive(false);
    }

	/// <summary>
	/// 配列に渡されたパーセントから、当選した値を返す
	/// 各パーセントの合計は100の配列が渡される想定
	/// </summary>
	/// <param name="probs"></param>
	/// <returns></returns>
	static int OneChoose(float[] probs)
	{
		// 確率の合計を求める
		float total = 0;
		// Summing instead of assuming 100 lets weights that don't add up to 100 still work in
		// proportion.
		foreach (float elem in probs)
		{
			total += elem;
		}

		// ランダムで当選値を決める
		float randomPoint = UnityEngine.Random.value * total;

		// Example: probs {70, 20, 10} give total 100; a point of 85 is not below 70, drops to 15,
		// is below 20, so index 1 (Nend) wins.
		for (int i = 0; i < probs.Length; i++)
		{
			if (randomPoint < probs[i])
			{
				return i;
			}
			else
			{
				randomPoint -= probs[i];
			}
		}
		// Reached when the roll equals the total, as when Random.value is 1 or all weights are 0;
		// the last entry, None, is then chosen.
		return probs.Length - 1;
	}

	public static bool JPUser()
	{
		// Japanese is decided only by the device's system language, compared by its enum name.
		string language = Application.systemLanguage.ToString();

		if (language == "Japanese")
		{
			return true;
		}
		else
		{
			return false;
		}
	}
}
