namespace Cross.WebService
{
	/// <summary>
	/// The user as the server's user calls return it.
	/// </summary>
	[System.Serializable]
	public class User
	{
		public string generateId;
		public int userId;
		public string publicId;
		public string userName;
		public string countryCode;
		public int int01;
	}
}
