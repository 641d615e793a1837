namespace Cross
{
	/// <summary>
	/// The dialogs shown from the server's data.
	/// </summary>
	public enum DialogId
	{
		ServerData = 0,
	}
}
