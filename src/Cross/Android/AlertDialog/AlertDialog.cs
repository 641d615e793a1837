namespace Cross.Android.AlertDialog
{
	/// <summary>
	/// The phone's own alert dialog.
	/// </summary>
	public class AlertDialog
	{
		/// <summary>
		/// How it is shown: whether a tap outside it closes it.
		/// </summary>
		public class Paramater
		{
			public bool cancelable = true;
		}
	}
}
