/*
 * Sends a screen view for page each time this component becomes enabled.
 */
using UnityEngine;

namespace Cross.Android.Analytics
{
	public class AnalyticsPageView : MonoBehaviour
	{
		public string page = "Title";

		private void OnEnable()
		{
			AnalyticsManager.SendScreenView(page);
		}
	}
}
