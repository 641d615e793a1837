namespace Cross.WebService
{
	/// <summary>
	/// Rows of the mini game table.
	/// </summary>
	[System.Serializable]
	public class MiniGameData : UtilityJsonObject
	{
		public Status[] list;

		public class Status
		{
			public string generate_id;
			public string country_code;
			public string string01;
			public string string02;
			public int? type, level, grade, rate, point, icon, play, win, lose, other;
			public string data;
		}
	}
}
