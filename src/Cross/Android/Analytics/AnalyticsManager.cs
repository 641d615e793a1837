/*
 * Forwards screen views and events to a Java class through the static calls of AndroidBase,
 * passing the inspector-set id first in both. Each call does nothing when no instance exists, Skip
 * is set, the id is empty, or no Java object is available.
 */
using UnityEngine;

namespace Cross.Android.Analytics
{
	public class AnalyticsManager : AndroidBase<AnalyticsManager>
	{
		protected override string ClassName
		{
			get { return "com.obveza.analytics.AnalyticsManager"; }
		}

		[SerializeField]
		private string id = string.Empty;

		/// <summary>
		/// Empty when no instance exists, which makes both senders return early.
		/// </summary>
		private static string Id
		{
			get
			{
				if (Singleton<AnalyticsManager>.Instance == null)
				{
					return string.Empty;
				}
				return Singleton<AnalyticsManager>.Instance.id;
			}
		}

		public static void SendScreenView(string page)
		{
			if (Singleton<AnalyticsManager>.Instance == null || Skip||
				string.IsNullOrEmpty(Id))
			{
				return;
			}

			if (!ExistAndroidJavaObject)
			{
				return;
			}

			CallStatic("sendScreenView", Id, page);
		}

		public static void SendEvent(string category, string action, string label)
		{
			if (Singleton<AnalyticsManager>.Instance == null || Skip ||
				string.IsNullOrEmpty(Id))
			{
				return;
			}

			if (!ExistAndroidJavaObject)
			{
				return;
			}

			CallStatic("sendEvent", Id, category, action, label);
		}
	}
}
