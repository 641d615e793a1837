/*
 * Sends a configurable Google Analytics event whenever the object is enabled, if _onEnable is set,
 * or when a UI button calls OnClick.
 */
using UnityEngine;

namespace JALNEDOR
{
	/// <summary>
	/// GoogleAnalytics イベント発行用のサンプル
	/// </summary>
	public class GoogleAnalyticsEvent : MonoBehaviour
	{
		[SerializeField] bool _onEnable;
		[SerializeField] string _eventName = "Click";
		[SerializeField] string _description = string.Empty;

		void OnEnable()
		{
			if (_onEnable)
			{
				GoogleAnalytics.LogEvent(_eventName, _description);
			}
		}

		/// <summary>
		/// イベント送信（Button OnClick 用）
		/// </summary>
		public void OnClick()
		{
			GoogleAnalytics.LogEvent(_eventName, _description);
		}
	}
}
