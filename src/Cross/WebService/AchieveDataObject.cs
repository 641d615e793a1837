/*
 * Describes the shape of an achievement list response: an array of Status entries whose fields are
 * all nullable ints.
 */
using UnityEngine;
using System;

namespace Cross.WebService {
	[Serializable]
	public class AchieveDataObject : UtilityJsonObject {

		public Status[] list;

		public class Status {
			public int? achieve_type;
			public int? achieve_num;
			public int? present_type;
			public int? present_num;
			public int? int01;
			public int? int02;
			public int? int03;
		}
	}
}
