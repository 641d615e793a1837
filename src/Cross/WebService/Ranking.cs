using System;

namespace Cross.WebService
{
	/// <summary>
	/// ランキング
	/// </summary>
	[System.Serializable]
	public class Ranking : UtilityJsonObject
	{
		/// <summary>
		/// ステータスリスト
		/// </summary>
		public Status[] list;

		/// <summary>
		/// Nullable numbers mean any field can be missing from a ranking entry.
		/// </summary>
		public class Status
		{
			/// <summary>
			/// genarate id
			/// </summary>
			public string generateId;
			/// <summary>
			/// country code
			/// </summary>
			public string countryCode;
			/// <summary>
			/// name
			/// </summary>
			public string userName;
			/// <summary>
			/// score
			/// </summary>
			public int? score;
			/// <summary>
			/// daily
			/// </summary>
			public int? daily;
			/// <summary>
			/// total
			/// </summary>
			public int? total;
			/// <summary>
			/// 整数1
			/// </summary>
			public int? int01;
			/// <summary>
			/// 整数
			/// </summary>
			public int? int02;
			/// <summary>
			/// 整数
			/// </summary>
			public int? int03;
			/// <summary>
			/// 更新？
			/// </summary>
			public DateTime updateDatetime;
		}
	}
}
