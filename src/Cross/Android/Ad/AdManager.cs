/*
 * Holds ad settings and the current ad table, and routes per-ad events to registered controllers.
 * On Start the singleton requests the table from the server through JsonManager. A parsed reply
 * becomes AdTable and is saved to PlayerPrefs, while a failed or unparsed reply falls back to that
 * saved copy. Once AdTable is set, Judge finds a row by id and draws one of up to ten weighted
 * outcomes, and GetAdStatus reads a row by position; before that both report nothing. Controllers
 * go into a static list, and the instance On* handlers forward events to the one whose Id matches.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Cross.Android.Ad
{
	public class AdManager : Singleton<AdManager>
	{
		#pragma warning disable 0414
		#region AdInfomation class
		/// <summary>
		/// Inspector-serialized settings with one nested group per ad source, each holding the unit
		/// ids, keys or codes that source's ad kinds need; field initializers create every group,
		/// so none is null on a fresh instance.
		/// </summary>
		[Serializable]
		public class AdInfomation
		{
			public Mediation mediation = new Mediation();

			[Serializable]
			public class Mediation
			{
				[Serializable]
				public class Banner
				{
					public string adUnitId = string.Empty;
				}
				public Banner banner = new Banner();

				[Serializable]
				public class Interstitial
				{
					public string adUnitId = string.Empty;
				}
				public Interstitial interstitial = new Interstitial();
			}

			public AdMob adMob = new AdMob();

			[Serializable]
			public class AdMob
			{
				[Serializable]
				public class Interstitial
				{
					public string adUnitId = string.Empty;
				}
				public Interstitial interstitial = new Interstitial();

				public enum Size
				{
					Banner
					, MediumRectangle
					, FullBanner
					, Leaderboad
					, SmartBanner
				}

				[Serializable]
				public class Dialog
				{
					public string adUnitId = string.Empty;
					public Size size = Size.MediumRectangle;
				}
				public Dialog dialog = new Dialog();
			}

			public Nend nend = new Nend();
			[Serializable]
			public class Nend
			{
				[Serializable]
				public class Banner
				{
					public string apiKey;
					public int spotID;
				}
				public Banner banner = new Banner();

				[Serializable]
				public class Interstitial
				{
					public string apiKey;
					public int spotID;
				}
				public Interstitial interstitial = new Interstitial();

				[Serializable]
				public class Icon
				{
					public string apiKey;
					public int spotID;
				}
				public Icon icon = new Icon();

				[Serializable]
				public class Dialog
				{
					public string apiKey;
					public int spotID;
				}
				public Dialog dialog = new Dialog();
			}

			public Aster aster = new Aster();
			[Serializable]
			public class Aster
			{
				[Serializable]
				public class Icon
				{
					public string mediaCode = string.Empty;
				}
				public Icon icon = new Icon();
			}

			public GameFeat gameFeat = new GameFeat();
			[Serializable]
			public class GameFeat
			{
				[SerializeField]
				private TextAsset androidManifest = null;
				[SerializeField]
				private string siteId = string.Empty;

				[Serializable]
				public class Icon
				{
					public int span = 30;
				}
				public Icon icon = new Icon();

				public void OnValidate()
				{
				}
			}

			public DirectTap directTap = new DirectTap();
			[Serializable]
			public class DirectTap
			{
				[Serializable]
				public class Icon
				{
					public string appCode;
				}
				public Icon icon = new Icon();
			}

			public AppliPromotion appliPromotion = new AppliPromotion();
			[Serializable]
			public class AppliPromotion
			{
				[Serializable]
				public class Interstitial
				{
					public string androidAppKey;
				}
				public Interstitial interstitial = new Interstitial();
			}

			public InMobi inMobi = new InMobi();
			[Serializable]
			public class InMobi
			{
				[Serializable]
				public class Banner
				{
					public string appId;
				}
				public Banner banner = new Banner();
			}

			/// <summary>
			/// Forwarded from AdManager.OnValidate when inspector values change; only the GameFeat
			/// group is passed on.
			/// </summary>
			public void OnValidate()
			{
				if (gameFeat != null)
				{
					gameFeat.OnValidate();
				}
			}
		}
		#endregion

		[SerializeField]
		private AdInfomation adInfomation = null;
		/// <summary>
		/// Reads the serialized settings through the singleton; null when no AdManager instance
		/// exists or none was assigned.
		/// </summary>
		public static AdInfomation AdInfomationData
		{
			get { return Singleton<AdManager>.Instance == null ? null : Singleton<AdManager>.Instance.adInfomation; }
		}
		public static GameObject GameObject
		{
			get { return Instance == null ? null : Instance.gameObject; }
		}
		/// <summary>
		/// Null until a load finishes; set only inside LoadAdTable's callbacks, either to the
		/// parsed reply or to the PlayerPrefs copy.
		/// </summary>
		public static AdTable AdTable { get; private set; }
		/// <summary>
		/// True for a fallback copy as well as a fresh reply; IsConnect tells the two apart.
		/// </summary>
		public static bool IsLoaded
		{
			get { return AdTable != null; }
		}
		/// <summary>
		/// Receives the table when Start's load ends; it is read at that moment, so it may be
		/// assigned any time before.
		/// </summary>
		public static Action<AdTable> StartExecute { get; set; }

		private const bool UpdateAdTable = false;
		/// <summary>
		/// True only after a server reply parsed into a non-null table; every fallback path sets it
		/// false.
		/// </summary>
		public static bool IsConnect { get; set; }

		private void OnValidate()
		{
			if (adInfomation != null)
			{
				adInfomation.OnValidate();
			}
		}

		/// <summary>
		/// Static wrapper built once and reused by every Start; it looks up StartExecute when
		/// called, so a handler assigned later is still the one run.
		/// </summary>
		private static Action<AdTable> et = null;
		private void Start()
		{
			if (et == null)
			{
				et = (adTable) =>
				{
					if (StartExecute != null)
					{
						StartExecute(adTable);
					}
				};
			}

			LoadAdTable(et);
		}

		public static string CountryCode {
			get { return Utility.CountryCode; }
		}

		public const string OldAdTableKey = "Cross.AdManager.OldAdTableKey";
		private static AdTable oldAdTable = null;
		/// <summary>
		/// Fallback copy of the ad table kept in PlayerPrefs as one comma-separated string of 12
		/// fields per row: id, active, state01 to state05, then string01 to string05; state06 to
		/// state10 are not stored. The getter parses it once and caches the result for later reads.
		/// </summary>
		public static AdTable OldAdTable
		{
			get
			{
				if (oldAdTable == null)
				{
					var p = PlayerPrefs.GetString(OldAdTableKey, string.Empty);
					if (string.IsNullOrEmpty(p))
					{
						return null;
					}

					var splitArray = p.Split(new string[] { "," }, StringSplitOptions.None);
					if (splitArray == null || splitArray.Length <= 0)
					{
						return null;
					}

					var temp = new AdTable();
					// Whole rows only: 25 fields make 25 / 12 = 2 rows and the last field is
					// dropped.
					temp.list = new AdTable.Status[splitArray.Length / 12];
					var splitIndex = 0;
					for (int i = 0, lenI = temp.list.Length; i < lenI; i++)
					{
						int id = 0;
						int active = 0;
						int state01 = 0, state02 = 0, state03 = 0, state04 = 0, state05 = 0;
						string string01 = string.Empty, string02 = string.Empty, string03 = string.Empty, string04 = string.Empty, string05 = string.Empty;
						if (splitArray.Length <= splitIndex)
						{
							break;
						}
						// int.TryParse leaves the value 0 when a field is not a number, so a
						// damaged entry reads as 0 rather than throwing.
						int.TryParse(splitArray[splitIndex], out id);
						splitIndex++;

						if (splitArray.Length <= splitIndex)
						{
							break;
						}
						int.TryParse(splitArray[splitIndex], out active);
						splitIndex++;

						if (splitArray.Length <= splitIndex)
						{
							break;
						}
						int.TryParse(splitArray[splitIndex], out state01);
						splitIndex++;

						if (splitArray.Length <= splitIndex)
						{
							break;
						}
						int.TryParse(splitArray[splitIndex], out state02);
						splitIndex++;

						if (splitArray.Length <= splitIndex)
						{
							break;
						}
						int.TryParse(splitArray[splitIndex], out state03);
						splitIndex++;

						if (splitArray.Length <= splitIndex)
						{
							break;
						}
						int.TryParse(splitArray[splitIndex], out state04);
						splitIndex++;

						if (splitArray.Length <= splitIndex)
						{
							break;
						}
						int.TryParse(splitArray[splitIndex], out state05);
						splitIndex++;

						if (splitArray.Length <= splitIndex)
						{
							break;
						}
						string01 = splitArray[splitIndex];
						splitIndex++;

						if (splitArray.Length <= splitIndex)
						{
							break;
						}
						string02 = splitArray[splitIndex];
						splitIndex++;

						if (splitArray.Length <= splitIndex)
						{
							break;
						}
						string03 = splitArray[splitIndex];
						splitIndex++;

						if (splitArray.Length <= splitIndex)
						{
							break;
						}
						string04 = splitArray[splitIndex];
						splitIndex++;

						if (splitArray.Length <= splitIndex)
						{
							break;
						}
						string05 = splitArray[splitIndex];
						splitIndex++;

						temp.list[i] = new AdTable.Status(id, active, state01, state02, state03, state04, state05, string01, string02, string03, string04, string05);
					}
					oldAdTable = temp;
				}
				return oldAdTable;
			}
			// A null table, or one with no rows, stores an empty string, which the getter reads
			// back as null when it has nothing cached.
			set
			{
				var temp = value;
				if (temp == null)
				{
					PlayerPrefs.SetString(OldAdTableKey, string.Empty);
					PlayerPrefs.Save();
					return;
				}
				if (temp.list == null || temp.list.Length <= 0)
				{
					PlayerPrefs.SetString(OldAdTableKey, string.Empty);
					PlayerPrefs.Save();
					return;
				}

				var str = string.Empty;
				for (int i = 0, len = temp.list.Length; i < len; i++)
				{
					// Null rows leave no fields behind, so later rows move up a slot when read
					// back.
					if (temp.list[i] == null)
					{
						continue;
					}

					// Each field gets a trailing comma: one row with id 3, active 1, state01 50
					// and strings a to e builds 3,1,50,0,0,0,0,a,b,c,d,e, plus a final comma.
					str += temp.list[i].id.ToString() + ",";
					str += temp.list[i].active.ToString() + ",";
					str += temp.list[i].state01.ToString() + ",";
					str += temp.list[i].state02.ToString() + ",";
					str += temp.list[i].state03.ToString() + ",";
					str += temp.list[i].state04.ToString() + ",";
					str += temp.list[i].state05.ToString() + ",";

					str += temp.list[i].string01 + ",";
					str += temp.list[i].string02 + ",";
					str += temp.list[i].string03 + ",";
					str += temp.list[i].string04 + ",";
					str += temp.list[i].string05 + ",";
				}
				// Drops the comma after the last field so the getter's split yields exactly 12
				// fields per row.
				str = str.Remove(str.Length - 1, 1);

				PlayerPrefs.SetString(OldAdTableKey, str);
				PlayerPrefs.Save();
			}
		}
		/// <summary>
		/// Answers at once from memory when an instance exists and a table is already loaded;
		/// otherwise starts a server request whose three callbacks choose between the reply and the
		/// cached copy.
		/// </summary>
		public static void LoadAdTable(Action<AdTable> result)
		{
			if (Instance != null && AdTable != null && result != null)
			{
				result(AdTable);
				return;
			}

			LoadAdTable((jm) =>
			{
				// With no operation to read, result gets null and the cached copy is not used.
				if (jm == null)
				{
					IsConnect = false;
					if (result != null)
					{
						result(null);
					}
				}
				else
				{
					try
					{
						// A parse failure leaves AdTable null; the finally callback then falls back to
						// the cached copy and reports it, and the cache is kept.
						AdTable = jm.GetJson<AdTable>();
					} catch {

					}
					IsConnect = AdTable != null;
					if (!IsConnect)
					{
						return;
					}

					try
					{
						// Saves the fresh table as the next fallback; a storage error is swallowed
						// so result below still runs.
						OldAdTable = AdTable;
					}
					catch
					{
						
					}

					if (result != null)
					{
						result(AdTable);
					}
				}
				return;
			}, (jm) =>
			{
				// The failure callback acts only while no table is loaded, so after a good fetch it
				// does not call result a second time.
				if (AdTable == null)
				{
					IsConnect = false;
					AdTable = OldAdTable;
					if (result != null)
					{
						result(AdTable);
					}
				}
				return;
			}, (jm) =>
			{
				// Only a reply that did not parse is left to here; a failure was already reported.
				if (AdTable == null && string.IsNullOrEmpty(jm.Error))
				{
					IsConnect = false;
					AdTable = OldAdTable;
					if (result != null)
					{
						result(AdTable);
					}
				}
				return ;
			});
		}
		/// <summary>
		/// Creates the operation for the ad table address and starts it; if JsonManager.Create
		/// returns null, nothing starts and none of the three callbacks runs.
		/// </summary>
		public static void LoadAdTable(Action<JsonOperation> success, Action<JsonOperation> failure, Action<JsonOperation> @finally)
		{
			JsonOperation jm = JsonManager.Create(Url.LoadAdTable
				, success
				, failure
				, @finally

				, "a"
				, "a");

			if (jm == null)
			{
				return;
			}
			jm.Start();
		}

		/// <summary>
		/// Uses the enum's numeric value as the row id to look up.
		/// </summary>
		public static void Judge(AdSetting setting, Action<int, AdTable.Status> result)
		{
			Judge((int)setting, result);
		}
		/// <summary>
		/// Result code 0 means no ad: no table, no row with that id, an inactive row, or a draw
		/// that picked nothing. Codes 1 to 10 name the state field that won the draw. The row
		/// passed back is null only when none was found.
		/// </summary>
		public static void Judge(int setting, Action<int, AdTable.Status> result)
		{
			var goalId = setting;

			if (AdTable == null || AdTable.list == null)
			{
				result(0, null);
				return;
			}

			AdTable.Status temp = null;
			for (int i = 0, len = AdTable.list.Length; i < len; i++)
			{
				if (AdTable.list[i] == null)
				{
					continue;
				}

				if (AdTable.list[i].id == goalId)
				{
					temp = AdTable.list[i];
					break;
				}
			}

			// Outside Japanese, a row with id setting + 1000 overrides the plain row when present:
			// for setting 5, row 1005 is used if it exists, else row 5.
			if (!Utility.Japanese)
			{
				for (int i = 0, len = AdTable.list.Length; i < len; i++)
				{
					if (AdTable.list[i] == null)
					{
						continue;
					}

					if (AdTable.list[i].id == goalId + 1000)
					{
						temp = AdTable.list[i];
						break;
					}
				}
			}

			if (temp == null)
			{
				result(0, null);
				return;
			}
			// An inactive row is still passed back so the caller can read its fields.
			if (temp.active == 0)
			{
				result(0, temp);
				return;
			}

			// Each positive state is tried in turn against the chance left. Integer
			// Random.Range(0, n) gives 0 to n - 1, so a hit has chance state / n, and a miss takes
			// that state out of n. Overall each state then wins with its value out of 100 when
			// they sum to 100 or less: with state01 30 and state02 50, code 1 comes 30%, code 2
			// comes 70% × 50/70 = 50%, and 0 the other 20%.
			var temp100 = 100;
			if (temp.state01 > 0)
			{
				if (UnityEngine.Random.Range(0, temp100) < temp.state01)
				{
					result(1, temp);
					return;
				}
				temp100 -= temp.state01;
			}
			if (temp.state02 > 0)
			{
				if (UnityEngine.Random.Range(0, temp100) < temp.state02)
				{
					result(2, temp);
					return;
				}
				temp100 -= temp.state02;
			}
			if (temp.state03 > 0)
			{
				if (UnityEngine.Random.Range(0, temp100) < temp.state03)
				{
					result(3, temp);
					return;
				}
				temp100 -= temp.state03;
			}
			if (temp.state04 > 0)
			{
				if (UnityEngine.Random.Range(0, temp100) < temp.state04)
				{
					result(4, temp);
					return;
				}
				temp100 -= temp.state04;
			}
			if (temp.state05 > 0)
			{
				if (UnityEngine.Random.Range(0, temp100) < temp.state05)
				{
					result(5, temp);
					return;
				}
				temp100 -= temp.state05;
			}
			if (temp.state06 > 0)
			{
				if (UnityEngine.Random.Range(0, temp100) < temp.state06)
				{
					result(6, temp);
					return;
				}
				temp100 -= temp.state06;
			}
			if (temp.state07 > 0)
			{
				if (UnityEngine.Random.Range(0, temp100) < temp.state07)
				{
					result(7, temp);
					return;
				}
				temp100 -= temp.state07;
			}
			if (temp.state08 > 0)
			{
				if (UnityEngine.Random.Range(0, temp100) < temp.state08)
				{
					result(8, temp);
					return;
				}
				temp100 -= temp.state08;
			}
			if (temp.state09 > 0)
			{
				if (UnityEngine.Random.Range(0, temp100) < temp.state09)
				{
					result(9, temp);
					return;
				}
				temp100 -= temp.state09;
			}
			if (temp.state10 > 0)
			{
				if (UnityEngine.Random.Range(0, temp100) < temp.state10)
				{
					result(10, temp);
					return;
				}
				temp100 -= temp.state10;
			}

			// Reached when no state hit, which for states summing under 100 happens with the
			// leftover chance.
			result(0, temp);
		}

		/// <summary>
		/// Static registry shared by all AdManager instances; GetAdController and CloseAll read it
		/// in registration order.
		/// </summary>
		private static List<AdController> adController = new List<AdController>();
		/// <summary>
		/// Ignores null and already registered controllers. It walks backward so removing a null
		/// entry does not skip the next item.
		/// </summary>
		public static void RegisterAdController(AdController adController)
		{
			if (adController == null)
			{
				return;
			}

			if (AdManager.adController == null)
			{
				AdManager.adController = new List<AdController>();
			}

			var list = AdManager.adController;
			for (int i = list.Count - 1; i >= 0; i--)
			{
				if (list[i] == null)
				{
					list.RemoveAt(i);
				}
				else if (list[i] == adController)
				{
					return;
				}
			}
			list.Add(adController);
		}

		/// <summary>
		/// Asks every registered, non-null controller to close.
		/// </summary>
		public static void CloseAll()
		{
			if (adController == null || adController.Count <= 0)
			{
				return;
			}

			for (int i = 0, len = adController.Count; i < len; i++)
			{
				if (adController[i] == null)
				{
					continue;
				}
				adController[i].Close();
			}
		}

		/// <summary>
		/// Each On* handler finds the controller whose Id equals id and forwards one event to it;
		/// an unknown id is ignored.
		/// </summary>
		public void OnLoadStart(string id)
		{
			var temp = GetAdController(id);
			if (temp == null)
			{
				return;
			}
			temp.OnLoadStart();
		}
		public void OnLoadSuccess(string id)
		{
			var temp = GetAdController(id);
			if (temp == null)
			{
				return;
			}
			temp.OnLoadSuccess();
		}
		public void OnLoadFailure(string id)
		{
			var temp = GetAdController(id);
			if (temp == null)
			{
				return;
			}
			temp.OnLoadFailure();
		}

		public void OnShowStart(string id)
		{
			var temp = GetAdController(id);
			if (temp == null)
			{
				return;
			}
			temp.OnShowStart();
		}
		public void OnShowSuccess(string id)
		{
			var temp = GetAdController(id);
			if (temp == null)
			{
				return;
			}
			temp.OnShowSuccess();
		}
		public void OnShowFailure(string id)
		{
			var temp = GetAdController(id);
			if (temp == null)
			{
				return;
			}
			temp.OnShowFailure();
		}

		public void OnCloseStart(string id)
		{
			var temp = GetAdController(id);
			if (temp == null)
			{
				return;
			}
			temp.OnCloseStart();
		}
		public void OnCloseSuccess(string id)
		{
			var temp = GetAdController(id);
			if (temp == null)
			{
				return;
			}
			temp.OnCloseSuccess();
		}
		public void OnCloseFailure(string id)
		{
			var temp = GetAdController(id);
			if (temp == null)
			{
				return;
			}
			temp.OnCloseFailure();
		}

		public void OnClickAd(string id)
		{
			var temp = GetAdController(id);
			if (temp == null)
			{
				return;
			}
			temp.OnClickAd();
		}

		public void OnLeaveApplication(string id)
		{
			var temp = GetAdController(id);
			if (temp == null)
			{
				return;
			}
			temp.OnLeaveApplication();
		}

		public void OnReturnFromAd(string id)
		{
			var temp = GetAdController(id);
			if (temp == null)
			{
				return;
			}
			temp.OnReturnFromAd();
		}

		/// <summary>
		/// Returns the first registered controller with an equal Id, or null.
		/// </summary>
		protected AdController GetAdController(string id)
		{
			if (adController == null)
			{
				return null;
			}

			for (int i = 0, len = adController.Count; i < len; i++)
			{
				if (adController[i] == null)
				{
					continue;
				}
				if (adController[i].Id == id)
				{
					return adController[i];
				}
			}
			return null;
		}

		public static AdTable.Status GetAdStatus(AdSetting adSetting)
		{
			return GetAdStatus((int)adSetting);
		}
		/// <summary>
		/// Looks up by position in list, not by id as Judge does; returns null when no table is
		/// loaded or index is past the end, and may return a null entry.
		/// </summary>
		public static AdTable.Status GetAdStatus(int index)
		{
			if (AdTable == null
				|| AdTable.list == null
				|| AdTable.list.Length <= index)
			{
				return null;
			}
			return AdTable.list[index];
		}
	}
}
