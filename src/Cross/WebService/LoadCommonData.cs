/*
 * Maps a JSON reply to a list of entries, each with five optional counters.
 */
using UnityEngine;
using LitJson;
namespace Cross.WebService
{
	[System.Serializable]
	public class LoadCommonData : UtilityJsonObject  {
		public Status[] list;

		public class Status {
			public int? excellent, great, good, shoot, shootAll;

		}

	}

	
}
