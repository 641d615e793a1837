/*
 * At start, configures the AdColony SDK with the static app ID and with the zone ID passed twice.
 */
using UnityEngine;

public class AdColonyManager: MonoBehaviour {

	public static string AppId = "YOUR_ADCOLONY_APP_ID";

	public static string ZoneId = "YOUR_ADCOLONY_ZONE_ID";

	void Start ()
	{
		AdColony.Configure (
			"version:1.0.2,store:google", 
			AppId, 
			new string[] { ZoneId, ZoneId });
	}
}
