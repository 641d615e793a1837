namespace Cross
{
	/// <summary>
	/// The buttons of a server dialog.
	/// </summary>
	public enum DialogButtonType
	{
		Left = 0,
		Center = 1,
	}
}
