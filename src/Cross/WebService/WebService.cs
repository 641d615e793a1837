/*
 * Wraps server REST endpoints in static Service methods, and defines a MonoBehaviour base class
 * that times a stage play and reports how it ends. Each Service method builds a JsonOperation
 * through JsonManager.Create with name/value form fields, starts it and returns it. Most endpoints
 * come as overload chains: the shorter overloads fill in the device id, app version or country
 * from Utility, and the typed overloads wrap a callback that reads the reply with GetJson. The
 * user wrappers store the parsed reply in the static User property, which every caller shares.
 * StagePlayStatus expects Play first; after that, only the first Finish or Interruption does
 * anything.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using LitJson;

namespace Cross.WebService
{
	///***************/
	///* 汎用サービス */
	///***************/
	public class Service
	{
		#region プロパティ
		/// <summary>
		/// Last user record parsed from a reply. Only the User-typed wrappers of LoadUserStatus,
		/// UserRegister, UserLogin, UpdateUserName and UpdateCountryCode assign it, and they set it
		/// to null when their callback receives no operation. The overloads that take raw
		/// JsonOperation callbacks leave it untouched.
		/// </summary>
		public static User User { get; private set; }
		#endregion

		#region メイン
		/// <summary>
		/// メイン生成
		/// </summary>
		public static JsonOperation LoadMain ()
		{
			// The cast picks the Action<Main> overload, because a bare null would be ambiguous
			// between the one-argument overloads.
			return LoadMain ((Action<Main>)null);
		}
		/// <summary>
		/// メイン生成
		/// </summary>
		public static JsonOperation LoadMain (Action<Main> result)
		{
			// Turns the raw operation into a Main object, or passes null when no operation
			// arrives, so the caller's callback always gets one argument, possibly null.
			Action<JsonOperation> success = (JsonOperation jo) => {
				var json = (jo != null)? jo.GetJson<Main>() : null;
				if (result != null)
					result (json);
			};
			// The wrapper goes in the third, finally slot with no success or failure handler, so
			// the caller's callback is tied to completion rather than to success alone.
			return LoadMain (null, null, success);
		}
		/// <summary>
		/// メイン生成
		/// </summary>
		public static JsonOperation LoadMain (Action<JsonOperation> success, Action<JsonOperation> failure, Action<JsonOperation> @finally)
		{
			// Passing null to the params array gives the next overload a null id, which it turns
			// into an empty "id" field.
			return LoadMain (success, failure, @finally, null);
		}
		/// <summary>
		/// メイン生成
		/// </summary>
		public static JsonOperation LoadMain (Action<JsonOperation> success, Action<JsonOperation> failure, Action<JsonOperation> @finally, params int[] id)
		{
			// Joins the ids with underscores, for example {3, 7, 12} becomes "3_7_12" and {5}
			// becomes "5". A null or empty array leaves ids as the empty string, and that empty
			// string is still sent as the "id" field.
			var ids = "";
			if (id != null && id.Length > 0) {
				for (int i = 0, countI = id.Length; i < countI; i++) {
					// The first element is appended without a separator; every later one is
					// prefixed with "_". A leading id of any value is still written, because the
					// check is on the accumulated string, not on the number.
					if (string.IsNullOrEmpty (ids)) {
						ids += id [i];
					} else {
						ids += "_" + id [i];
					}
				}
			}

			var ope = JsonManager.Create ("https://api.example/ReversiBeginnerWeb/rest/main/loadMain"
				, success
				, failure
				, @finally
				, "id", ids
			);
			// The request starts before the operation is returned, so callers get an already
			// running operation and need not call Start themselves.
			ope.Start ();
			return ope;
		}
		#endregion

		#region ダイアログ
		/// <summary>
		/// 全てダイアログを読み込む
		/// </summary>
		public static JsonOperation LoadDialog (Action<DialogJsonObject> result)
		{
			// Same wrapping as LoadMain: the reply is read as a DialogJsonObject, or null when no
			// operation is given.
			Action<JsonOperation> success = (JsonOperation jo) => {
				var json = (jo != null)? jo.GetJson<DialogJsonObject>() : null;
				if (result != null)
					result (json);
			};
			// The wrapper again occupies the finally slot, with success and failure left null.
			return LoadDialog (null, null, success);
		}
		/// <summary>
		/// 全てダイアログを読み込む
		/// </summary>
		public static JsonOperation LoadDialog (Action<JsonOperation> success, Action<JsonOperation> failure, Action<JsonOperation> @finally)
		{
			var ope = JsonManager.Create ("https://api.example/ReversiBeginnerWeb/rest/dialog/loadDialog"
				, success
				, failure
				, @finally
				, "a", "a"
			);
			// Unlike the neighbouring endpoints, this one guards against Create returning null; in
			// that case nothing starts and null is returned to the caller.
			if (ope != null) {
				ope.Start ();
			}
			return ope;
		}
		#endregion

		#region ユーザ
		/// <summary>
		/// ユーザ状態収得
		/// </summary>
		public static JsonOperation LoadUserStatus (Action<User> success, Action<User> failure)
		{
			// On success, the reply is parsed into the shared User property and then handed to the
			// caller. A failure reply never overwrites User.
			Action<JsonOperation> sc = (JsonOperation jo) => {
				User = (jo != null)? jo.GetJson<User> () : null;
				if (success != null) {
					success.Invoke (User);
				}
			};

			// The failure wrapper parses the reply into a local User only, so a failed status call
			// leaves the stored User as it was.
			Action<JsonOperation> fa = (JsonOperation jo) => {
				var json = (jo != null)? jo.GetJson<User> () : null;
				if (failure != null) {
					failure.Invoke (json);
				}
			};

			// Uses the device id from Utility with no finally handler. An empty id makes the next
			// overload call fa(null), so the caller's failure callback receives null.
			return LoadUserStatus (Utility.GenerateId, sc, fa, null);
		}
		/// <summary>
		/// ユーザ状態収得
		/// </summary>
		public static JsonOperation LoadUserStatus (string generateId, Action<JsonOperation> success, Action<JsonOperation> failure, Action<JsonOperation> @finally)
		{
			JsonOperation ope = null;
			// Without an id, no request is made; failure and then finally are invoked
			// synchronously with null, and the method returns null. Callers must therefore accept
			// both a null return and a null argument in their callbacks.
			if (string.IsNullOrEmpty (generateId)) {
				if (failure != null) {
					failure (null);
				}
				if (@finally != null) {
					@finally (null);
				}
			} else {
				ope = JsonManager.Create ("https://api.example/ReversiBeginnerWeb/rest/user/loadStatus"
					, success
					, failure
					, @finally
					, "generateId", generateId
				);
				ope.Start ();
			}
			return ope;
		}
		/// <summary>
		/// インストール直後に登録する
		/// </summary>
		public static JsonOperation UserRegister (Action<User> result)
		{
			// Registration result replaces the shared User; the caller then reads the same object
			// through the callback.
			Action<JsonOperation> sc = (JsonOperation jo) => {
				User = (jo != null)? jo.GetJson<User> () : null;
				if (result != null) {
					result.Invoke (User);
				}
			};
			return UserRegister (null, null, sc);
		}
		/// <summary>
		/// インストール直後に登録する.
		/// </summary>
		public static JsonOperation UserRegister (Action<JsonOperation> success, Action<JsonOperation> failure, Action<JsonOperation> @finally)
		{
			// Registration always sends an empty user name, with country, app version and device
			// model taken from Utility.
			return UserRegister (Utility.CountryCodeSim, string.Empty, Utility.VersionCode, Utility.DeviceModel, success, failure, @finally);
		}
		/// <summary>
		/// インストール直後に登録する.
		/// </summary>
		public static JsonOperation UserRegister (string countryCode, string userName, int appVer, string model, Action<JsonOperation> success, Action<JsonOperation> failure, Action<JsonOperation> @finally)
		{
			// appVer is sent as its decimal string, for example 42 becomes "42". Unlike login,
			// registration has no empty-id check because it does not send generateId.
			var ope = JsonManager.Create ("https://api.example/ReversiBeginnerWeb/rest/user/register"
				, success
				, failure
				, @finally
				, "countryCode", countryCode
				, "userName", userName
				, "appVer", appVer.ToString ()
				, "model", model
			);
			ope.Start ();
			return ope;
		}
		/// <summary>
		/// ユーザログイン
		/// </summary>
		public static JsonOperation UserLogin (Action<User> result)
		{
			// The shortest login overload fills in both the device id and the app version from
			// Utility.
			return UserLogin (Utility.GenerateId, Utility.VersionCode, result);
		}
		/// <summary>
		/// ユーザログイン
		/// </summary>
		public static JsonOperation UserLogin (string generateId, Action<User> result)
		{
			return UserLogin (generateId, Utility.VersionCode, result);
		}
		/// <summary>
		/// ユーザログイン
		/// </summary>
		public static JsonOperation UserLogin (string generateId, int appVer, Action<User> result)
		{
			// A completed login replaces the shared User, and the callback receives that same
			// value, or null when no operation arrives.
			Action<JsonOperation> sc = (JsonOperation jo) => {
				User = (jo != null)? jo.GetJson<User> () : null;
				if (result != null) {
					result.Invoke (User);
				}
			};
			// The User wrapper is passed as the finally handler, so it also runs when the login
			// fails or is skipped for an empty id. In those cases User is set to null before the
			// callback.
			return UserLogin (generateId, appVer, null, null, sc);
		}
		/// <summary>
		/// ユーザログイン
		/// </summary>
		public static JsonOperation UserLogin (Action<JsonOperation> success, Action<JsonOperation> failure, Action<JsonOperation> @finally)
		{
			return UserLogin (Utility.GenerateId, Utility.VersionCode, success, failure, @finally);
		}
		/// <summary>
		/// ユーザログイン
		/// </summary>
		public static JsonOperation UserLogin (string generateId, int appVer, Action<JsonOperation> success, Action<JsonOperation> failure, Action<JsonOperation> @finally)
		{
			JsonOperation ope = null;
			// Same empty-id rule as LoadUserStatus: failure(null), then finally(null), then a null
			// return, with no request sent.
			if (string.IsNullOrEmpty (generateId)) {
				if (failure != null) {
					failure (null);
				}
				if (@finally != null) {
					@finally (null);
				}
			} else {
				ope = JsonManager.Create ("https://api.example/ReversiBeginnerWeb/rest/user/login"
					, success
					, failure
					, @finally
					, "generateId", generateId
					, "appVer", appVer.ToString ()
				);
				ope.Start ();
			}
			return ope;
		}
		/// <summary>
		/// ユーザ名変更
		/// </summary>
		public static JsonOperation UpdateUserName (string userName, Action<User> result)
		{
			// A rename reply replaces the shared User. Because this wrapper is the finally
			// handler, a skipped or failed rename clears User when it receives no operation.
			Action<JsonOperation> sc = (JsonOperation jo) => {
				User = (jo != null)? jo.GetJson<User> () : null;
				if (result != null) {
					result.Invoke (User);
				}
			};
			return UpdateUserName (userName, null, null, sc);
		}
		/// <summary>
		/// ユーザ名変更
		/// </summary>
		public static JsonOperation UpdateUserName (string userName, Action<JsonOperation> success, Action<JsonOperation> failure, Action<JsonOperation> @finally)
		{
			// The id comes from Utility; only the new name is supplied by the caller.
			return UpdateUserName (Utility.GenerateId, userName, success, failure, @finally);
		}
		/// <summary>
		/// ユーザ名変更
		/// </summary>
		public static JsonOperation UpdateUserName (string generateId, string userName, Action<JsonOperation> success, Action<JsonOperation> failure, Action<JsonOperation> @finally)
		{
			JsonOperation ope = null;
			// An empty id short-circuits the rename the same way: both callbacks get null and
			// nothing is sent.
			if (string.IsNullOrEmpty (generateId)) {
				if (failure != null) {
					failure (null);
				}
				if (@finally != null) {
					@finally (null);
				}
			} else {
				ope = JsonManager.Create ("https://api.example/ReversiBeginnerWeb/rest/user/updateUserName", success, failure, @finally
					, "generateId", generateId
					, "userName", userName
				);
				ope.Start ();
			}
			return ope;
		}
		#endregion

		#region ステージ解放
		/// <summary>
		/// 共通操作履歴DB登録.
		/// </summary>
		public static JsonOperation InsertCommonHistory (int? type, string string01, string string02, string string03, int? int01, int? int02, int? int03, int? int04, int? int05, int? int06, int? int07, int? int08, int? int09, int? int10, int? int11, int? int12, int? int13, int? int14, int? int15, int? int16, int? int17, int? int18, int? int19, int? int20, int? int21, int? int22, int? int23, int? int24, int? int25, int? int26, int? int27, int? int28, int? int29, int? int30, Action<JsonOperation> success, Action<JsonOperation> failure, Action<JsonOperation> @finally)
		{
			// Every parameter is passed as a field, so the nullable ints go through as int? values
			// and the strings as strings. Conversion of a null value is left to
			// JsonManager.Create.
			var ope = JsonManager.Create ("https://api.example/ReversiBeginnerWeb/rest/history/insertCommonHistory"
				, success
				, failure
				, @finally
				, "type", type
				, "string01", string01
				, "string02", string02
				, "string03", string03
				, "int01", int01
				, "int02", int02
				, "int03", int03
				, "int04", int04
				, "int05", int05
				, "int06", int06
				, "int07", int07
				, "int08", int08
				, "int09", int09
				, "int10", int10
				, "int11", int11
				, "int12", int12
				, "int13", int13
				, "int14", int14
				, "int15", int15
				, "int16", int16
				, "int17", int17
				, "int18", int18
				, "int19", int19
				, "int20", int20
				, "int21", int21
				, "int22", int22
				, "int23", int23
				, "int24", int24
				, "int25", int25
				, "int26", int26
				, "int27", int27
				, "int28", int28
				, "int29", int29
				, "int30", int30
			);
			ope.Start ();
			return ope;
		}
		/// <summary>
		/// ステージプレイ履歴DB登録.
		/// </summary>
		public static JsonOperation AddStageHistoryPlay (int stageId, int stageVer, int playTime, StageResultType resultType, int? int01, int? int02, int? int03, int? int04, int? int05, Action<JsonOperation> success, Action<JsonOperation> failure, Action<JsonOperation> @finally)
		{
			// resultType is sent as its numeric string, for example Failure becomes "2" and
			// Interruption becomes "3". stageId, stageVer and playTime are passed as ints rather
			// than strings.
			var ope = JsonManager.Create ("https://api.example/ReversiBeginnerWeb/rest/history/addStageHistoryPlay"
				, success
				, failure
				, @finally
				, "stageId", stageId
				, "stageVer", stageVer
				, "playTime", playTime
				, "resultType", ((int)resultType).ToString ()
				, "int01", int01
				, "int02", int02
				, "int03", int03
				, "int04", int04
				, "int05", int05
			);
			ope.Start ();
			return ope;
		}
		/// <summary>
		/// ステージプレイ履歴継続DB更新.
		/// </summary>
		public static JsonOperation UpdateStageHistoryContinue (int stageId, int stageVer, Action<JsonOperation> success, Action<JsonOperation> failure, Action<JsonOperation> @finally)
		{
			// Both values are converted to decimal strings here, for example stage 12 version 3
			// sends "12" and "3".
			var ope = JsonManager.Create ("https://api.example/ReversiBeginnerWeb/rest/history/updateStageHistoryContinue"
				, success
				, failure
				, @finally
				, "stageId", stageId.ToString ()
				, "stageVer", stageVer.ToString ()
			);
			ope.Start ();
			return ope;
		}
		#endregion

		#region ログインボーナスDB更新
		/// <summary>
		/// ログインボーナスDB更新
		/// </summary>
		public static JsonOperation UpdateUserDailyHistory (Action<JsonOperation> success, Action<JsonOperation> failure, Action<JsonOperation> @finally)
		{
			// Fills in the device id from Utility before the empty-id check below.
			return UpdateUserDailyHistory (Utility.GenerateId, success, failure, @finally);
		}
		/// <summary>
		/// ログインボーナスDB更新
		/// </summary>
		public static JsonOperation UpdateUserDailyHistory (string generateId, Action<JsonOperation> success, Action<JsonOperation> failure, Action<JsonOperation> @finally)
		{
			JsonOperation ope = null;
			// With no id, the daily update is not sent; failure and finally receive null and the
			// return value is null.
			if (string.IsNullOrEmpty (generateId)) {
				if (failure != null) {
					failure (null);
				}
				if (@finally != null) {
					@finally (null);
				}
			} else {
				ope = JsonManager.Create ("https://api.example/ReversiBeginnerWeb/rest/history/updateUserDailyHistory"
					, success
					, failure
					, @finally
					, "generateId", generateId
				);
				ope.Start ();
			}
			return ope;
		}
		#endregion

		#region 汎用int
		/// <summary>
		/// 汎用整数項目01を更新する
		/// </summary>
		public static JsonOperation UpdateInt01 (int value, Action<JsonOperation> success, Action<JsonOperation> failure, Action<JsonOperation> @finally)
		{
			// Each UpdateIntNN pair follows the same pattern: the short form supplies
			// Utility.GenerateId, and the long form passes its fixed slot number to UpdateInt.
			return UpdateInt01 (Utility.GenerateId, value, success, failure, @finally);
		}
		/// <summary>
		/// 汎用整数項目01を更新する
		/// </summary>
		public static JsonOperation UpdateInt01 (string generateId, int value, Action<JsonOperation> success, Action<JsonOperation> failure, Action<JsonOperation> @finally)
		{
			// Slot 1 maps to the int01 endpoint and field in the switch of UpdateInt.
			return UpdateInt (1, generateId, value, success, failure, @finally);
		}
		/// <summary>
		/// 汎用整数項目02を更新する
		/// </summary>
		public static JsonOperation UpdateInt02 (int value, Action<JsonOperation> success, Action<JsonOperation> failure, Action<JsonOperation> @finally)
		{
			return UpdateInt02 (Utility.GenerateId, value, success, failure, @finally);
		}
		/// <summary>
		/// 汎用整数項目02を更新する
		/// </summary>
		public static JsonOperation UpdateInt02 (string generateId, int value, Action<JsonOperation> success, Action<JsonOperation> failure, Action<JsonOperation> @finally)
		{
			return UpdateInt (2, generateId, value, success, failure, @finally);
		}
		/// <summary>
		/// 汎用整数項目03を更新する
		/// </summary>
		public static JsonOperation UpdateInt03 (int value, Action<JsonOperation> success, Action<JsonOperation> failure, Action<JsonOperation> @finally)
		{
			return UpdateInt03 (Utility.GenerateId, value, success, failure, @finally);
		}
		/// <summary>
		/// 汎用整数項目03を更新する
		/// </summary>
		public static JsonOperation UpdateInt03 (string generateId, int value, Action<JsonOperation> success, Action<JsonOperation> failure, Action<JsonOperation> @finally)
		{
			return UpdateInt (3, generateId, value, success, failure, @finally);
		}
		/// <summary>
		/// 汎用整数項目04を更新する
		/// </summary>
		public static JsonOperation UpdateInt04 (int value, Action<JsonOperation> success, Action<JsonOperation> failure, Action<JsonOperation> @finally)
		{
			return UpdateInt04 (Utility.GenerateId, value, success, failure, @finally);
		}
		/// <summary>
		/// 汎用整数項目04を更新する
		/// </summary>
		public static JsonOperation UpdateInt04 (string generateId, int value, Action<JsonOperation> success, Action<JsonOperation> failure, Action<JsonOperation> @finally)
		{
			return UpdateInt (4, generateId, value, success, failure, @finally);
		}
		/// <summary>
		/// 汎用整数項目05を更新する
		/// </summary>
		public static JsonOperation UpdateInt05 (int value, Action<JsonOperation> success, Action<JsonOperation> failure, Action<JsonOperation> @finally)
		{
			return UpdateInt05 (Utility.GenerateId, value, success, failure, @finally);
		}
		/// <summary>
		/// 汎用整数項目05を更新する
		/// </summary>
		public static JsonOperation UpdateInt05 (string generateId, int value, Action<JsonOperation> success, Action<JsonOperation> failure, Action<JsonOperation> @finally)
		{
			return UpdateInt (5, generateId, value, success, failure, @finally);
		}
		/// <summary>
		/// 汎用整数項目06を更新する
		/// </summary>
		public static JsonOperation UpdateInt06 (int value, Action<JsonOperation> success, Action<JsonOperation> failure, Action<JsonOperation> @finally)
		{
			return UpdateInt06 (Utility.GenerateId, value, success, failure, @finally);
		}
		/// <summary>
		/// 汎用整数項目06を更新する
		/// </summary>
		public static JsonOperation UpdateInt06 (string generateId, int value, Action<JsonOperation> success, Action<JsonOperation> failure, Action<JsonOperation> @finally)
		{
			return UpdateInt (6, generateId, value, success, failure, @finally);
		}
		/// <summary>
		/// 汎用整数項目07を更新する
		/// </summary>
		public static JsonOperation UpdateInt07 (int value, Action<JsonOperation> success, Action<JsonOperation> failure, Action<JsonOperation> @finally)
		{
			return UpdateInt07 (Utility.GenerateId, value, success, failure, @finally);
		}
		/// <summary>
		/// 汎用整数項目07を更新する
		/// </summary>
		public static JsonOperation UpdateInt07 (string generateId, int value, Action<JsonOperation> success, Action<JsonOperation> failure, Action<JsonOperation> @finally)
		{
			return UpdateInt (7, generateId, value, success, failure, @finally);
		}
		/// <summary>
		/// 汎用整数項目08を更新する
		/// </summary>
		public static JsonOperation UpdateInt08 (int value, Action<JsonOperation> success, Action<JsonOperation> failure, Action<JsonOperation> @finally)
		{
			return UpdateInt08 (Utility.GenerateId, value, success, failure, @finally);
		}
		/// <summary>
		/// 汎用整数項目08を更新する
		/// </summary>
		public static JsonOperation UpdateInt08 (string generateId, int value, Action<JsonOperation> success, Action<JsonOperation> failure, Action<JsonOperation> @finally)
		{
			return UpdateInt (8, generateId, value, success, failure, @finally);
		}
		/// <summary>
		/// 汎用整数項目09を更新する
		/// </summary>
		public static JsonOperation UpdateInt09 (int value, Action<JsonOperation> success, Action<JsonOperation> failure, Action<JsonOperation> @finally)
		{
			return UpdateInt09 (Utility.GenerateId, value, success, failure, @finally);
		}
		/// <summary>
		/// 汎用整数項目09を更新する
		/// </summary>
		public static JsonOperation UpdateInt09 (string generateId, int value, Action<JsonOperation> success, Action<JsonOperation> failure, Action<JsonOperation> @finally)
		{
			return UpdateInt (9, generateId, value, success, failure, @finally);
		}
		/// <summary>
		/// 汎用整数項目10を更新する
		/// </summary>
		public static JsonOperation UpdateInt10 (int value, Action<JsonOperation> success, Action<JsonOperation> failure, Action<JsonOperation> @finally)
		{
			return UpdateInt10 (Utility.GenerateId, value, success, failure, @finally);
		}
		/// <summary>
		/// 汎用整数項目10を更新する
		/// </summary>
		public static JsonOperation UpdateInt10 (string generateId, int value, Action<JsonOperation> success, Action<JsonOperation> failure, Action<JsonOperation> @finally)
		{
			return UpdateInt (10, generateId, value, success, failure, @finally);
		}

		/// <summary>
		/// Maps a slot number from 1 to 10 to its endpoint and to the form field that carries the
		/// value; for example, index 4 sends the value under "int04".
		/// </summary>
		public static JsonOperation UpdateInt (int index, string generateId, int value, Action<JsonOperation> success, Action<JsonOperation> failure, Action<JsonOperation> @finally)
		{
			switch (index) {
			case 1:
				return UpdateInt ("https://api.example/ReversiBeginnerWeb/rest/user/updateInt01", "int01", generateId, value, success, failure, @finally);
			case 2:
				return UpdateInt ("https://api.example/ReversiBeginnerWeb/rest/user/updateInt02", "int02", generateId, value, success, failure, @finally);
			case 3:
				return UpdateInt ("https://api.example/ReversiBeginnerWeb/rest/user/updateInt03", "int03", generateId, value, success, failure, @finally);
			case 4:
				return UpdateInt ("https://api.example/ReversiBeginnerWeb/rest/user/updateInt04", "int04", generateId, value, success, failure, @finally);
			case 5:
				return UpdateInt ("https://api.example/ReversiBeginnerWeb/rest/user/updateInt05", "int05", generateId, value, success, failure, @finally);
			case 6:
				return UpdateInt ("https://api.example/ReversiBeginnerWeb/rest/user/updateInt06", "int06", generateId, value, success, failure, @finally);
			case 7:
				return UpdateInt ("https://api.example/ReversiBeginnerWeb/rest/user/updateInt07", "int07", generateId, value, success, failure, @finally);
			case 8:
				return UpdateInt ("https://api.example/ReversiBeginnerWeb/rest/user/updateInt08", "int08", generateId, value, success, failure, @finally);
			case 9:
				return UpdateInt ("https://api.example/ReversiBeginnerWeb/rest/user/updateInt09", "int09", generateId, value, success, failure, @finally);
			case 10:
				return UpdateInt ("https://api.example/ReversiBeginnerWeb/rest/user/updateInt10", "int10", generateId, value, success, failure, @finally);
			}
			// An index outside 1 to 10 returns null without sending anything and without invoking
			// any callback, unlike the empty-id case, which calls failure and finally.
			return null;
		}

		/// <summary>
		/// Shared sender for all the integer slots. The post argument names the field that carries
		/// value, next to generateId.
		/// </summary>
		public static JsonOperation UpdateInt (string url, string post, string generateId, int value, Action<JsonOperation> success, Action<JsonOperation> failure, Action<JsonOperation> @finally)
		{
			JsonOperation ope = null;
			// Empty-id rule as elsewhere: failure(null), finally(null), and a null return.
			if (string.IsNullOrEmpty (generateId)) {
				if (failure != null) {
					failure (null);
				}
				if (@finally != null) {
					@finally (null);
				}
			} else {
				ope = JsonManager.Create (url, success, failure, @finally
					, "generateId", generateId 
					, post, value.ToString ()
				);
				ope.Start ();
			}
			return ope;
		}
		#endregion

		#region サーバー時間
		public static JsonOperation LoadServerTime (Action<JsonOperation> success, Action<JsonOperation> failure, Action<DateTime> result)
		{
			// Used as the finally handler, so result is called whenever the operation completes.
			// It receives the reply's serverTime, or default(DateTime), which is
			// DateTime.MinValue, when there is no operation or the reply does not parse.
			Action<JsonOperation> s = (JsonOperation j) => {
				ServerJsonObject json = null;
				if (j != null) {
					json = j.GetJson<ServerJsonObject> ();
				}
				if (json == null) {
					if (result != null) {
						result (default(DateTime));
					}
				} else {
					if (result != null) {
						result (json.serverTime);
					}
				}
			};

			// The caller's success and failure handlers are forwarded unchanged, and the time
			// extraction occupies the finally slot.
			var ope = JsonManager.Create (
				"https://api.example/ReversiBeginnerWeb/rest/main/loadServerTime"
				, success
				, failure
				, s
				, "a", "a"
			);
			ope.Start ();
			return ope;
		}
		#endregion

		#region 国情報
		/// <summary>
		/// 国情報の変更
		/// </summary>
		public static JsonOperation UpdateCountryCode (string countryCode, Action<User> result)
		{
			// A country change reply replaces the shared User; as the finally handler, it sets
			// User to null when no operation is passed.
			Action<JsonOperation> sc = (JsonOperation jo) => {
				User = (jo != null)? jo.GetJson<User> () : null;
				if (result != null) {
					result.Invoke (User);
				}
			};
			return UpdateCountryCode (countryCode, null, null, sc);
		}
		/// <summary>
		/// 国情報の変更
		/// </summary>
		public static JsonOperation UpdateCountryCode (string countryCode, Action<JsonOperation> success, Action<JsonOperation> failure, Action<JsonOperation> @finally)
		{
			// The id comes from Utility; the caller supplies only the new country code.
			return UpdateCountryCode (Utility.GenerateId, countryCode, success, failure, @finally);
		}
		/// <summary>
		/// 国情報の変更
		/// </summary>
		public static JsonOperation UpdateCountryCode (string generateId, string countryCode, Action<JsonOperation> success, Action<JsonOperation> failure, Action<JsonOperation> @finally)
		{
			JsonOperation ope = null;
			// Without an id, no update is sent; failure and finally get null, and null is
			// returned.
			if (string.IsNullOrEmpty (generateId)) {
				if (failure != null) {
					failure (null);
				}
				if (@finally != null) {
					@finally (null);
				}
			} else {
				ope = JsonManager.Create ("https://api.example/ReversiBeginnerWeb/rest/user/updateCountryCode", success, failure, @finally
					, "generateId", generateId
					, "countryCode", countryCode
				);
				ope.Start ();
			}
			return ope;
		}
		#endregion

		#region 他の操作履歴
		/// <summary>
		/// 他の共通操作履歴DB登録.
		/// </summary>
		public static JsonOperation InsertOtherCommonHistory (int? type, string string01, string string02, string string03, int? int01, int? int02, int? int03, int? int04, int? int05, int? int06, int? int07, int? int08, int? int09, int? int10, int? int11, int? int12, int? int13, int? int14, int? int15, int? int16, int? int17, int? int18, int? int19, int? int20, int? int21, int? int22, int? int23, int? int24, int? int25, int? int26, int? int27, int? int28, int? int29, int? int30, Action<JsonOperation> success, Action<JsonOperation> failure, Action<JsonOperation> @finally)
		{
			// Same field layout as InsertCommonHistory, sent to the otherHistory endpoint instead
			// of history.
			var ope = JsonManager.Create ("https://api.example/ReversiBeginnerWeb/rest/otherHistory/insertOtherCommonHistory"
				, success
				, failure
				, @finally
				, "type", type
				, "string01", string01
				, "string02", string02
				, "string03", string03
				, "int01", int01
				, "int02", int02
				, "int03", int03
				, "int04", int04
				, "int05", int05
				, "int06", int06
				, "int07", int07
				, "int08", int08
				, "int09", int09
				, "int10", int10
				, "int11", int11
				, "int12", int12
				, "int13", int13
				, "int14", int14
				, "int15", int15
				, "int16", int16
				, "int17", int17
				, "int18", int18
				, "int19", int19
				, "int20", int20
				, "int21", int21
				, "int22", int22
				, "int23", int23
				, "int24", int24
				, "int25", int25
				, "int26", int26
				, "int27", int27
				, "int28", int28
				, "int29", int29
				, "int30", int30
			);
			ope.Start ();
			return ope;
		}
		#endregion

		/// <summary>
		/// 操作履歴ステージ結果フラグ
		/// </summary>
		public enum StageResultType
		{
			/// <summary>なし</summary>
			None		=	0,
			/// <summary>成功</summary>
			Success		=	1,
			/// <summary>失敗</summary>
			Failure		=	2,
			/// <summary>中断</summary>
			Interruption	=	3,
		}
	}

	/// <summary>
	/// ステージプレイ状況.
	/// </summary>
	public abstract class StagePlayStatus : MonoBehaviour
	{
		/// <summary>
		/// Stage identity captured by Play and reused by every report this component sends.
		/// </summary>
		protected int stageId;
		protected int stageVer;
		/// <summary>
		/// Seconds of play accumulated frame by frame while Timer is subscribed; reports truncate
		/// it to whole seconds.
		/// </summary>
		protected float time;
		/// <summary>
		/// Per-frame callback list run from Update; Timer is the only handler this class adds, and
		/// Finish clears the whole list.
		/// </summary>
		protected Action update;
		/// <summary>
		/// Set once an interruption report has gone out for the current play; Play resets it.
		/// </summary>
		protected bool interruption;
		/// <summary>
		/// True between Play and the first Finish or Interruption; it gates both so only one end
		/// path runs.
		/// </summary>
		protected bool play;

		/// <summary>
		/// Subclass hook that receives every Finish argument before the common history record is
		/// sent.
		/// </summary>
		protected abstract void FinishExecute (Service.StageResultType resultType, string string02, string string03, int? int03, int? int04, int? int05, int? int06, int? int07, int? int08, int? int09, int? int10, int? int11, int? int12, int? int13, int? int14, int? int15, int? int16, int? int17, int? int18, int? int19, int? int20, int? int21, int? int22, int? int23, int? int24, int? int25, int? int26, int? int27, int? int28, int? int29, int? int30, Action<JsonOperation> success, Action<JsonOperation> failure, Action<JsonOperation> @finally);

		/// <summary>
		/// プレイヤー起動時実行される。
		/// </summary>
		public virtual void Play (int stageId, int stageVer)
		{
			this.stageId = stageId;
			this.stageVer = stageVer;

			// Restarting resets the elapsed time, so a second Play reports only its own duration.
			time = 0f;

			interruption = false;
			// Removing before adding keeps Timer subscribed exactly once, even if Play is called
			// twice without Finish; otherwise time would advance twice per frame.
			update -= Timer;
			update += Timer;
			play = true;
		}

		/// <summary>
		/// Unity calls this once per frame; with update null, as after Finish, nothing runs.
		/// </summary>
		private void Update ()
		{
			if (update != null) {
				update.Invoke ();
			}
		}

		private void Timer ()
		{
			// Adds the frame's duration, so 60 frames at about 0.0167 s each add about 1 s.
			time += Time.deltaTime;
		}

		public void Pause ()
		{
			// Stops accumulating time without ending the play; play stays true, so Finish or
			// Interruption still report.
			update -= Timer;
		}

		public void Resume ()
		{
			// Same remove-then-add pairing as Play, so several Resume calls still subscribe Timer
			// only once.
			update -= Timer;
			update += Timer;
		}

		/// <summary>
		/// ステージプレイ履歴DB登録.
		/// </summary>
		protected virtual void AddStageHistoryPlay (Service.StageResultType resultType, int? int01, int? int02, int? int03, int? int04, int? int05, Action<JsonOperation> success, Action<JsonOperation> failure, Action<JsonOperation> @finally)
		{
			// The float time is cast to int, which truncates toward zero, for example 12.9 seconds
			// is reported as 12.
			Service.AddStageHistoryPlay (stageId, stageVer, (int)time, resultType, int01, int02, int03, int04, int05, success, failure, @finally);
		}

		/// <summary>
		/// 共通操作履歴DB登録.
		/// </summary>
		protected virtual void InsertCommonHistory (string string02, string string03, int? int03, int? int04, int? int05, int? int06, int? int07, int? int08, int? int09, int? int10, int? int11, int? int12, int? int13, int? int14, int? int15, int? int16, int? int17, int? int18, int? int19, int? int20, int? int21, int? int22, int? int23, int? int24, int? int25, int? int26, int? int27, int? int28, int? int29, int? int30, Action<JsonOperation> success, Action<JsonOperation> failure, Action<JsonOperation> @finally)
		{
			// Fixes type at 1 and fills string01 with the device id and int01 and int02 with the
			// stage id and version. This is why the caller's parameters start at string02 and
			// int03.
			Service.InsertCommonHistory (1, Utility.GenerateId, string02, string03, stageId, stageVer, int03, int04, int05, int06, int07, int08, int09, int10, int11, int12, int13, int14, int15, int16, int17, int18, int19, int20, int21, int22, int23, int24, int25, int26, int27, int28, int29, int30, success, failure, @finally);
		}

		/// <summary>
		/// ステージ結果で実行される。
		/// </summary>
		public virtual void Finish (Service.StageResultType resultType, string string02, string string03, int? int03, int? int04, int? int05, int? int06, int? int07, int? int08, int? int09, int? int10, int? int11, int? int12, int? int13, int? int14, int? int15, int? int16, int? int17, int? int18, int? int19, int? int20, int? int21, int? int22, int? int23, int? int24, int? int25, int? int26, int? int27, int? int28, int? int29, int? int30, Action<JsonOperation> success, Action<JsonOperation> failure, Action<JsonOperation> @finally)
		{
			// Without an active play, Finish does nothing, including after an earlier Finish or
			// Interruption.
			if (!play) {
				return;
			}
			play = false;

			// Dropping every per-frame handler stops the timer, so the time reported below no
			// longer grows.
			update = null;
			// The subclass hook runs first, then the common history record is sent. The same
			// success, failure and finally delegates are handed to both calls.
			FinishExecute (resultType, string02, string03, int03, int04, int05, int06, int07, int08, int09, int10, int11, int12, int13, int14, int15, int16, int17, int18, int19, int20, int21, int22, int23, int24, int25, int26, int27, int28, int29, int30, success, failure, @finally);
			InsertCommonHistory (string02, string03, int03, int04, int05, int06, int07, int08, int09, int10, int11, int12, int13, int14, int15, int16, int17, int18, int19, int20, int21, int22, int23, int24, int25, int26, int27, int28, int29, int30, success, failure, @finally);
		}

		/// <summary>
		/// ステージ中断で、サーブに結果を送信するなど必要なことが行われる。
		/// </summary>
		public virtual void Interruption ()
		{
			// Finish sets play to false, so an interruption after a finish sends nothing.
			if (!play) {
				return;
			}
			play = false;

			// Clearing play above already blocks repeats; this flag additionally records that the
			// interruption report went out for this play.
			if (interruption) {
				return;
			}
			interruption = true;

			// Reports elapsed whole seconds with result type Interruption, zeros in the five extra
			// fields, and no callbacks, so the outcome is not observed. Unlike Finish, this path
			// leaves update as it is.
			Service.AddStageHistoryPlay (stageId, stageVer, (int)time, Service.StageResultType.Interruption, 0, 0, 0, 0, 0, null, null, null);
		}

		private void OnDestroy ()
		{
			// Destroying the component during a play reports it as interrupted. If OnDisable
			// already reported, play is false and nothing more is sent.
			Interruption ();
		}

		private void OnDisable ()
		{
			// Unity calls OnDisable before OnDestroy, so a play that ends by disable or destroy is
			// reported here first.
			Interruption ();
		}

		private void OnApplicationQuit ()
		{
			// Quitting the application during a play sends the same single interruption report.
			Interruption ();
		}
	}
}
