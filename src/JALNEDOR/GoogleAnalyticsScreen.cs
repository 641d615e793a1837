/*
 * Reports a screen view with the configured title each time the object is enabled, unless onEnable
 * is cleared.
 */
using UnityEngine;

namespace JALNEDOR
{
	/// <summary>
	/// GoogleAnalytics スクリーン発行用のサンプル
	/// </summary>
	public class GoogleAnalyticsScreen : MonoBehaviour
	{
		[SerializeField] protected string title = "Title";
		[SerializeField] protected bool onEnable = true;

		void OnEnable()
		{
			if (onEnable)
			{
				GoogleAnalytics.LogScreen(title);
			}
		}
	}
}
