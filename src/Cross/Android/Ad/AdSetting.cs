namespace Cross.Android.Ad
{
	/// <summary>
	/// The ad placements, by their row in the server's ad table.
	/// </summary>
	public enum AdSetting
	{
		Banner = 0,
		Interstitial = 1,
		InterstitialStage = 2,
		InterstitialStage2Te = 3,
	}
}
