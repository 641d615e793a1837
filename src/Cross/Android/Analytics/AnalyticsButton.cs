/*
 * Sends the inspector-set category, action and label as one analytics event each time OnClick
 * runs.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Cross.Android.Analytics
{
	public class AnalyticsButton : MonoBehaviour
	{
		public string category = "Title";
		public string action = "Click";
		public string label = "Title_Play";

		public void OnClick()
		{
			AnalyticsManager.SendEvent(category, action, label);
		}
	}
}
