namespace Cross.WebService.DbDataService
{
	/// <summary>
	/// One server dialog: its texts in Japanese and English.
	/// </summary>
	[System.Serializable]
	public class DialogDto
	{
		public int id;
		public string title;
		public string message;
		public string leftText;
		public string centerText;
		public string titleEn;
		public string messageEn;
		public string leftTextEn;
		public string centerTextEn;
	}
}
