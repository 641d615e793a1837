// Stand-in for the AdColony SDK: every zone is active, and a video plays to the end.
public static class AdColony
{
	public delegate void VideoFinishedDelegate(bool adShown);
	public static VideoFinishedDelegate OnVideoFinished;
	internal static string[] zones = new string[0];
	public static void Configure(string appVersion, string appId, params string[] zoneIds) { zones = zoneIds; }
	public static string StatusForZone(string zoneId) { return "active"; }
	public static bool ShowVideoAd(string zoneId)
	{
		OnVideoFinished?.Invoke(true);
		return true;
	}
}

public static class AdColonyButton
{
	/// <summary>Plays a video of the first configured zone.</summary>
	public static void PlayAVideo() { AdColony.ShowVideoAd(AdColony.zones.Length > 0 ? AdColony.zones[0] : ""); }
}
