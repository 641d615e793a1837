/*
 * iOS.ID gathers identifier strings for several ad services as constants and static fields.
 * GoogleMobileAdScript copies the two AdMob IDs into its own static fields, and its banner switch
 * has an empty body.
 */
using UnityEngine;
public class GoogleMobileAdScript : MonoBehaviour {
    public static GoogleMobileAdScript instance { get; private set; }
    /// <summary>
    /// Copied once when this class's statics initialize; the iOS.ID fields are static rather than
    /// const, so later changes to them are not seen here.
    /// </summary>
    public static string AdMobMediationID = iOS.ID.AdMobMediationID;
    public static string AdMobInterstitialID = iOS.ID.AdMobInterstitialID;

    public int bannerViewCount = 0;
    public void SetBannerActive(bool active) {
    }
}
namespace iOS
{
    public class ID : MonoBehaviour
    {
        public const string UnityAdsAppId = "YOUR_UNITY_ADS_APP_ID";
        //Nend
        public const string NendUnterStitialapiKey = "YOUR_NEND_API_KEY";
        public const string NendUnterStitialspotID = "YOUR_NEND_SPOT_ID";

        //** AdMOB
        public static string AdMobMediationID = "ca-app-pub-0000000000000000/0000000000";
        public static string AdMobInterstitialID = "ca-app-pub-0000000000000000/0000000000";


        public const string AdColonyAppId = "YOUR_ADCOLONY_APP_ID";
        public const string AdColonyZoneId = "YOUR_ADCOLONY_ZONE_ID";

        public const string AdtechStudioCId = "YOUR_ADTECH_STUDIO_C_ID";
        public const string AdtechStudioDMId = "YOUR_ADTECH_STUDIO_DM_ID";

        // AdStir
        public const string AdstirMedia = "YOUR_ADSTIR_MEDIA_ID";
    }
}
