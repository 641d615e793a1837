namespace Cross.WebService
{
	/// <summary>
	/// The base of the server's list replies.
	/// </summary>
	[System.Serializable]
	public class UtilityJsonObject
	{
	}
}
