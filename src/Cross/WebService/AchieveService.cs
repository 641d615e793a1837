/*
 * Loads achievement data over the web. Every LoadAchieve overload ends in the four-argument one,
 * which joins the requested ids, creates a JsonOperation through JsonManager, starts it at once
 * and returns it to the caller.
 */
using UnityEngine;
using System;
using UnityEngine.Networking;

namespace Cross.WebService {
	public class AchieveService {

		const bool UpdateAchieveTable = false;

		public static bool IsConnect { get; set; }

		public static AchieveDataObject AchieveDataObject { get; private set; }

		public static JsonOperation LoadAchieve() {
			return LoadAchieve(null);
		}

		public static JsonOperation LoadAchieve(Action<AchieveDataObject> result) {
			// This wrapper goes in the finally slot; it parses the response into AchieveDataObject
			// and hands result null when the operation is null.
			Action<JsonOperation> success = jo => {
				AchieveDataObject dataObject = jo != null ? jo.GetJson<AchieveDataObject>() : null;
				if(result != null) {
					result(dataObject);
				}
			};
			return LoadAchieve(null, null, success);
		}

		public static JsonOperation LoadAchieve(Action<JsonOperation> success, Action<JsonOperation> failure, Action<JsonOperation> @finally) {
			return LoadAchieve(success, failure, @finally, null);
		}

		public static JsonOperation LoadAchieve(Action<JsonOperation> success, Action<JsonOperation> failure, Action<JsonOperation> @finally, params int[] id) {
			// Ids are joined with underscores, e.g. 3, 7, 9 becomes 3_7_9; a null or empty array
			// leaves the string empty, as with the overload that passes null.
			string ids = string.Empty;
			if(id != null && id.Length > 0) {
				for(int i = 0, max = id.Length; i < max; ++i) {
					if(string.IsNullOrEmpty(ids)) {
						ids += id[i];
					} else {
						ids += "_" + id[i];
					}
				}
			}

			JsonOperation jo = JsonManager.Create("https://lb2.reversi.example/ReversiBeginnerWeb/rest/achieve/loadAchieve", success, failure, @finally, "id", ids);


			jo.Start();

			return jo;
		}

    }
}
