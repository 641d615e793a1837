/*
 * Builds and starts web requests to a ranking service. Each call passes a URL, then success,
 * failure and finally callbacks, then alternating key and value arguments to JsonManager.Create.
 * It calls Start on the result at once and hands the operation back. Score, total and name updates
 * first need a non-empty generate id; without one they report failure and send nothing. Each
 * ranking load has a chain of overloads that ends in one request builder. That builder keys the
 * query by a date string from TodayDate or LastWeekDate, or by ids joined with underscores.
 */
using UnityEngine;
using System;
using LitJson;

namespace Cross.WebService
{
	public class RankingService
	{

		public static Ranking Ranking{ get; private set;}

		public static RankingTable RankingTable{ get; private set;}

		public static bool IsConnect{ get; set;}

		private const bool UpdateRankingTable = false;

		public RankingService()
		{

		}

		/// <summary>
		/// Uses the stored Utility.GenerateId; the overload below lets a caller pass another id.
		/// </summary>
		public static JsonOperation UpdateScore (int value, Action<JsonOperation> success, Action<JsonOperation> failure, Action<JsonOperation> @finally = null)
		{
			return UpdateScore (Utility.GenerateId, value, success, failure, @finally);
		}

		public static JsonOperation UpdateScore (string generateId,int value, Action<JsonOperation> success, Action<JsonOperation> failure, Action<JsonOperation> @finally = null)
		{
			// Index 1 is the only index UpdateInt maps to a URL, so this routes to the updateScore
			// endpoint with "score" as the post key.
			return UpdateInt (1, generateId, value, success, failure, @finally);
		}

		/// <summary>
		/// Maps an index to an endpoint. Any index other than 1 returns null at once, without
		/// starting a request or calling failure or finally, so callers must check for null.
		/// </summary>
		public static JsonOperation UpdateInt (int index, string generateId, int value, Action<JsonOperation> success, Action<JsonOperation> failure, Action<JsonOperation> @finally = null)
		{
			switch (index) {
			case 1:
				return UpdateInt ("https://ranking.example/ReversiBeginnerWeb/rest/ranking/updateScore", "score", generateId, value, success, failure, @finally);
			}
			return null;
		}

		/// <summary>
		/// Shared sender for single-integer updates. value + "" turns the integer into its decimal
		/// text, so 42 is posted as "42" under the key given in post, alongside "generateId".
		/// </summary>
		public static JsonOperation UpdateInt (string url, string post, string generateId, int value, Action<JsonOperation> success, Action<JsonOperation> failure, Action<JsonOperation> @finally = null)
		{
			JsonOperation result = null;
			// With no id nothing is sent: failure and then finally each get null instead of an
			// operation, and the method returns null, so these callbacks must accept a null
			// argument.
			if (string.IsNullOrEmpty (generateId)) {
				if (failure != null) {
					failure (null);
				}
				if (@finally != null) {
					@finally (null);
				}
			} else {
				result = JsonManager.Create (url, success, failure, @finally, "generateId", generateId, post, value + "");

				result.Start ();
			}
			return result;
		}

		/// <summary>
		/// Same guard and flow as UpdateInt, but always keyed by Utility.GenerateId and posting the
		/// total under "total" to the updateTotal endpoint.
		/// </summary>
		public static JsonOperation UpdateTotal (int total, Action<JsonOperation> success, Action<JsonOperation> failure, Action<JsonOperation> @finally = null)
		{
			JsonOperation result = null;
			if (string.IsNullOrEmpty (Utility.GenerateId)) {
				if (failure != null) {
					failure (null);
				}
				if (@finally != null) {
					@finally (null);
				}
			} else {
				result = JsonManager.Create (
					"https://ranking.example/ReversiBeginnerWeb/rest/ranking/updateTotal", success, failure, @finally, "generateId", Utility.GenerateId, "total", total + "");

				result.Start ();
			}
			return result;
		}

		/// <summary>
		/// Sends one whole ranking row to replaceRanking_. The nullable counters are passed as they
		/// are, the count parameter travels under the key "total", device data comes from Utility,
		/// and "order" is fixed at 1.
		/// </summary>
		public static JsonOperation InsertRanking (string userName, int? score, int? daily, int? count, int? int01, int? int02, int? int03, Action<JsonOperation> success, Action<JsonOperation> failure, Action<JsonOperation> @finally = null)
		{
			JsonOperation result = JsonManager.Create (
				"https://ranking.example/ReversiBeginnerWeb/rest/ranking/replaceRanking_", success, failure, @finally,
				"generate_id", Utility.GenerateId, "country_code", Utility.CountryCode, "user_name", userName, "score", score, "daily", daily, "total", count, "int01", int01, "int02", int02, "int03", int03, "app_ver", Utility.VersionCode, "model", Utility.DeviceModel, "order", 1);
			result.Start ();

			return result;
		}

		/// <summary>
		/// Same request as InsertRanking, except that the generate id comes from the caller, so a
		/// row can be written for an id other than the local one.
		/// </summary>
		public static JsonOperation InsertRankingDebug (string generateId, string userName, int? score, int? daily, int? count, int? int01, int? int02, int? int03, Action<JsonOperation> success, Action<JsonOperation> failure, Action<JsonOperation> @finally = null)
		{
			JsonOperation result = JsonManager.Create (
				"https://ranking.example/ReversiBeginnerWeb/rest/ranking/replaceRanking_", success, failure, @finally,
				"generate_id", generateId, "country_code", Utility.CountryCode, "user_name", userName, "score", score, "daily", daily, "total", count, "int01", int01, "int02", int02, "int03", int03, "app_ver", Utility.VersionCode, "model", Utility.DeviceModel, "order", 1);
			result.Start ();

			return result;
		}


		/// <summary>
		/// Renames the local user's ranking entry. With no generate id it reports failure and
		/// finally with null and returns null, as UpdateTotal does.
		/// </summary>
		public static JsonOperation UpdateName (string name, Action<JsonOperation> success, Action<JsonOperation> failure, Action<JsonOperation> @finally = null)
		{
			JsonOperation result = null;
			if (string.IsNullOrEmpty (Utility.GenerateId)) {
				if (failure != null) {
					failure (null);
				}
				if (@finally != null) {
					@finally (null);
				}
			} else {
				result = JsonManager.Create (
					"https://ranking.example/ReversiBeginnerWeb/rest/ranking/updateRankingName_", success, failure, @finally,
					"generateId", Utility.GenerateId, "userName", name);
				result.Start ();
			}
			return result;
		}

		//週間ランキング読み込み
		public static JsonOperation LoadRankingWeek ()
		{
			return LoadRankingWeek (null);
		}

		public static JsonOperation LoadRankingWeek (Action<Ranking> result)
		{
			Action<JsonOperation> success = (jo) => {
				Ranking ranking = jo != null ? jo.GetJson<Ranking> () : null;
				if (result != null)
					result (ranking);
			};
			return LoadRankingWeek (null, null, success);
		}

		public static JsonOperation LoadRankingWeek (Action<JsonOperation> success, Action<JsonOperation> failure, Action<JsonOperation> @finally)
		{
			return LoadRankingWeek (success, failure, @finally, null);
		}

		public static JsonOperation LoadRankingWeek (Action<JsonOperation> success, Action<JsonOperation> failure, Action<JsonOperation> @finally, params int[] id)
		{
			string search = string.Empty;
			if (id != null && id.Length > 0) {
				for (int i = 0, m = id.Length; i < m; i++) {
					if (string.IsNullOrEmpty (search)) {
						search += id [i];
					} else {
						search += "_" + id [i];
					}
				}
			}
				// Keys the weekly request by the start of the most recent Monday, today included,
				// as produced by LastWeekDate.
				JsonOperation result = JsonManager.Create ("https://ranking.example/ReversiBeginnerWeb/rest/ranking/loadRankingHigh_", success, failure, @finally, "date", LastWeekDate());
			result.Start ();
			return result;		
		}

		//デイリーランキング読み込み
		public static JsonOperation LoadRankingDaily ()
		{
			return LoadRankingDaily (null);
		}

		public static JsonOperation LoadRankingDaily (Action<Ranking> result)
		{
			Action<JsonOperation> success = (jo) => {
				Ranking ranking = jo != null ? jo.GetJson<Ranking> () : null;
				if (result != null)
					result (ranking);
			};
			return LoadRankingDaily (null, null, success);
		}

		public static JsonOperation LoadRankingDaily (Action<JsonOperation> success, Action<JsonOperation> failure, Action<JsonOperation> @finally)
		{
			return LoadRankingDaily (success, failure, @finally, null);
		}

		public static JsonOperation LoadRankingDaily (Action<JsonOperation> success, Action<JsonOperation> failure, Action<JsonOperation> @finally, params int[] id)
		{
			string search = string.Empty;
			if (id != null && id.Length > 0) {
				for (int i = 0, m = id.Length; i < m; i++) {
					if (string.IsNullOrEmpty (search)) {
						search += id [i];
					} else {
						search += "_" + id [i];
					}
				}
			}
				// The daily request is keyed by the start of the current local day from TodayDate.
				JsonOperation result = JsonManager.Create ("https://ranking.example/ReversiBeginnerWeb/rest/ranking/loadRankingDaily_", success, failure, @finally, "date", TodayDate());
			result.Start ();
			return result;		
		}

		//トータルランキング読み込み
		public static JsonOperation LoadRankingTotal ()
		{
			return LoadRankingTotal (null);
		}

		public static JsonOperation LoadRankingTotal (Action<Ranking> result)
		{
			Action<JsonOperation> success = (jo) => {
				Ranking ranking = jo != null ? jo.GetJson<Ranking> () : null;
				if (result != null)
					result (ranking);
			};
			return LoadRankingTotal (null, null, success);
		}

		public static JsonOperation LoadRankingTotal (Action<JsonOperation> success, Action<JsonOperation> failure, Action<JsonOperation> @finally)
		{
			// Passing null ids leaves search empty, so the request built below sends an empty "id"
			// value.
			return LoadRankingTotal (success, failure, @finally, null);
		}

		public static JsonOperation LoadRankingTotal (Action<JsonOperation> success, Action<JsonOperation> failure, Action<JsonOperation> @finally, params int[] id)
		{
			string search = string.Empty;
			// Joins the ids with underscores, so {3, 7, 9} gives "3_7_9". The first id goes in
			// bare because search is still empty at that point, and null or zero ids leave search
			// empty.
			if (id != null && id.Length > 0) {
				for (int i = 0, m = id.Length; i < m; i++) {
					if (string.IsNullOrEmpty (search)) {
						search += id [i];
					} else {
						search += "_" + id [i];
					}
				}
			}
				// Unlike the weekly and daily loads, this request sends the joined ids under "id"
				// rather than a date.
				JsonOperation result = JsonManager.Create ("https://ranking.example/ReversiBeginnerWeb/rest/ranking/loadRankingTotal_", success, failure, @finally, "id", search);
			result.Start ();
			return result;		
		}
		//int01ランキング読み込み
		public static JsonOperation LoadRankingInt01 ()
		{
			return LoadRankingInt01 (null);
		}

		public static JsonOperation LoadRankingInt01 (Action<Ranking> result)
		{
			Action<JsonOperation> success = (jo) => {
				Ranking ranking = jo != null ? jo.GetJson<Ranking> () : null;
				if (result != null)
					result (ranking);
			};
			return LoadRankingInt01 (null, null, success);
		}

		public static JsonOperation LoadRankingInt01 (Action<JsonOperation> success, Action<JsonOperation> failure, Action<JsonOperation> @finally)
		{
			return LoadRankingInt01 (success, failure, @finally, null);
		}

		public static JsonOperation LoadRankingInt01 (Action<JsonOperation> success, Action<JsonOperation> failure, Action<JsonOperation> @finally, params int[] id)
		{
			string search = string.Empty;
			if (id != null && id.Length > 0) {
				for (int i = 0, m = id.Length; i < m; i++) {
					if (string.IsNullOrEmpty (search)) {
						search += id [i];
					} else {
						search += "_" + id [i];
					}
				}
			}
				// Uses the same LastWeekDate key as the weekly load, against the loadRankingInt01_
				// endpoint.
				JsonOperation result = JsonManager.Create ("https://ranking.example/ReversiBeginnerWeb/rest/ranking/loadRankingInt01_", success, failure, @finally, "date", LastWeekDate());
			result.Start ();
			return result;		
		}

		//int02ランキング読み込み
		public static JsonOperation LoadRankingInt02 ()
		{
			return LoadRankingInt02 (null);
		}

		public static JsonOperation LoadRankingInt02 (Action<Ranking> result)
		{
			Action<JsonOperation> success = (jo) => {
				Ranking ranking = jo != null ? jo.GetJson<Ranking> () : null;
				if (result != null)
					result (ranking);
			};
			return LoadRankingInt02 (null, null, success);
		}

		public static JsonOperation LoadRankingInt02 (Action<JsonOperation> success, Action<JsonOperation> failure, Action<JsonOperation> @finally)
		{
			return LoadRankingInt02 (success, failure, @finally, null);
		}

		public static JsonOperation LoadRankingInt02 (Action<JsonOperation> success, Action<JsonOperation> failure, Action<JsonOperation> @finally, params int[] id)
		{
			string search = string.Empty;
			if (id != null && id.Length > 0) {
				for (int i = 0, m = id.Length; i < m; i++) {
					if (string.IsNullOrEmpty (search)) {
						search += id [i];
					} else {
						search += "_" + id [i];
					}
				}
			}
				// Keyed by TodayDate, like the daily load, against the loadRankingInt02_ endpoint.
				JsonOperation result = JsonManager.Create ("https://ranking.example/ReversiBeginnerWeb/rest/ranking/loadRankingInt02_", success, failure, @finally, "date", TodayDate());
			result.Start ();
			return result;		
		}

		//int03ランキング読み込み
		public static JsonOperation LoadRankingInt03 ()
		{
			return LoadRankingInt03 (null);
		}

		public static JsonOperation LoadRankingInt03 (Action<Ranking> result)
		{
			Action<JsonOperation> success = (jo) => {
				Ranking ranking = jo != null ? jo.GetJson<Ranking> () : null;
				if (result != null)
					result (ranking);
			};
			return LoadRankingInt03 (null, null, success);
		}

		public static JsonOperation LoadRankingInt03 (Action<JsonOperation> success, Action<JsonOperation> failure, Action<JsonOperation> @finally)
		{
			return LoadRankingInt03 (success, failure, @finally, null);
		}

		public static JsonOperation LoadRankingInt03 (Action<JsonOperation> success, Action<JsonOperation> failure, Action<JsonOperation> @finally, params int[] id)
		{
			string search = string.Empty;
			if (id != null && id.Length > 0) {
				for (int i = 0, m = id.Length; i < m; i++) {
					if (string.IsNullOrEmpty (search)) {
						search += id [i];
					} else {
						search += "_" + id [i];
					}
				}
			}
				// Sends the joined ids under "id", as LoadRankingTotal does.
				JsonOperation result = JsonManager.Create ("https://ranking.example/ReversiBeginnerWeb/rest/ranking/loadRankingInt03_", success, failure, @finally, "id", search);
			result.Start ();
			return result;		
		}

		/// <summary>
		/// Returns the current local day at one second past midnight. The format writes the hour as
		/// the literal text 00, then the minutes and seconds, so the time part is always 00:00:01.
		/// </summary>
		public static string TodayDate ()
		{
			DateTime dt = DateTime.Now;
			// Drops the time of day from DateTime.Now and sets the seconds to 1, the values that
			// the format's mm and ss then print.
			dt = new DateTime(dt.Year,dt.Month,dt.Day,0,0,1);
			string result = dt.ToString("yyyy-MM-dd 00:mm:ss");
			return result;
		}

		public static string LastWeekDate ()
		{
			DateTime dt = DateTime.Now;
			// Steps back up to six days and stops on a Monday. On a Thursday, i = 3 lands on
			// Monday, on a Sunday i = 6, and a Monday stays put. Once dt is a Monday, no later i up
			// to 6 reaches another Monday, so changing dt inside the loop cannot shift it twice.
			for (int i = 0; i < 7; i++) {			
			TimeSpan sp = new TimeSpan (i, 0, 0, 0);
				if((dt-sp).DayOfWeek == DayOfWeek.Monday) dt -= sp;
			}
			// The found Monday is normalised and formatted exactly as in TodayDate, so the
			// date-keyed endpoints all receive the same string shape.
			dt = new DateTime(dt.Year,dt.Month,dt.Day,0,0,1);
			string result = dt.ToString("yyyy-MM-dd 00:mm:ss");
			return result;
		}

	}

}
