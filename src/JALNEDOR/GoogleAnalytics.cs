/*
 * Sends Google Analytics Measurement Protocol hits for screen views and events. A scene instance
 * supplies the tracking id and runs coroutines. Static LogScreen and LogEvent find that instance,
 * build the URL once per hit type from device and app details, and append escaped values. They
 * then start Thread, which waits on a WWW request and passes its error string to a callback that
 * logs the outcome.
 */
using System.Collections;
using UnityEngine;

namespace JALNEDOR
{
	/// <summary>
	/// Google Analytics
	/// </summary>
	public class GoogleAnalytics : MonoBehaviour
	{
		static GoogleAnalytics _instance;
		/// <summary>
		/// Falls back to searching the scene when Awake has not run or the cached object is gone; a
		/// null result makes the logging methods do nothing.
		/// </summary>
		static GoogleAnalytics Instance
		{
			get
			{
                if(_instance == null)
				{
    				_instance = FindObjectOfType<GoogleAnalytics>();
				}
				return _instance;
			}
		}

		[SerializeField] string _trackingId;

		static string[] _screenUrl;
		static string[] _eventUrl;

		void Awake()
		{
			// Awake overwrites the cache, so the most recently awakened instance wins.
			_instance = this;
		}

		/// <summary>
		/// 画面名の送信
		/// </summary>
		/// <param name="title">画面名</param>
		public static void LogScreen(string title)
		{
			if (Instance == null) return;

			// The URL parts are built on first use only, so screen size, tracking id and the other
			// values are captured then and later changes are not picked up.
			if (_screenUrl == null)
			{
				_screenUrl = new string[]
				{
					"https://www.google-analytics.com/collect?" +
					"v=1&" +
					"ul=" + WWW.EscapeURL(Application.systemLanguage.ToString()) +
					"&t=appview" +
					"&sr=" + Screen.width + "x" + Screen.height +
					"&an=" + WWW.EscapeURL(Application.productName) +
					"&a=448166238" +
					"&tid=" + Instance._trackingId +
					"&aid=" + Application.bundleIdentifier +
					"&cid=" + WWW.EscapeURL(SystemInfo.deviceUniqueIdentifier) +
					"&_u=.sB" +
					"&av=" + Application.version +
					"&_v=ma1b3" +
					"&cd=",
					"&qt=2500" +
					"&z=185"
				};
			}

			// The escaped title goes between the two cached parts, filling the cd parameter.
			string loadUrl = _screenUrl[0] + WWW.EscapeURL(title) + _screenUrl[1];
			System.Action<string> action = (error) =>
			{
				if (string.IsNullOrEmpty(error))
				{
					Debug.Log("LogEvent : title=" + title);
				}
				else
				{
					Debug.LogError("LogEvent : title=" + title + "\nerror : " + error);
				}
			};

			Instance.StartCoroutine(Thread(loadUrl, action));
		}

		/// <summary>
		/// イベントの送信
		/// </summary>
		/// <param name="eventName">イベント名</param>
		/// <param name="description">詳細説明</param>
		public static void LogEvent(string eventName, string description)
		{
			if (Instance == null) return;

			if (_eventUrl == null)
			{
				_eventUrl = new string[]
				{
					"https://www.google-analytics.com/collect?" +
					"v=1&" +
					"ul=" + WWW.EscapeURL(Application.systemLanguage.ToString()) +
					"&t=event" +
					"&sr=" + Screen.width + "x" + Screen.height +
					"&an=" + WWW.EscapeURL(Application.productName) +
					"&a=448166238" +
					"&tid=" + Instance._trackingId +
					"&aid=" + Application.bundleIdentifier +
					"&cid=" + WWW.EscapeURL(SystemInfo.deviceUniqueIdentifier) +
					"&_u=.sB" +
					"&av=" + Application.version +
					"&_v=ma1b3" +
					"&ec=",
					"&ea=",
					"&qt=2500" +
					"&z=185"
				};
			}

			// Three parts: the escaped event name fills ec and the escaped description fills ea.
			string loadUrl = _eventUrl[0] + WWW.EscapeURL(eventName) + _eventUrl[1] + WWW.EscapeURL(description) + _eventUrl[2];
			System.Action<string> action = (error) =>
			{
				if (string.IsNullOrEmpty(error))
				{
					Debug.Log("LogEvent : eventName=" + eventName + ", description=" + description);
				}
				else
				{
					Debug.LogError("LogEvent : eventName=" + eventName + ", description=" + description + "\nerror : " + error);
				}
			};

			Instance.StartCoroutine(Thread(loadUrl, action));
		}

		static IEnumerator Thread(string url, System.Action<string> result)
		{
			Debug.Log(url);
			// The using block disposes of the request after the callback has run.
			using (WWW www = new WWW(url))
			{
				// Polls once per frame; the callbacks treat a null or empty error string as
				// success.
				while (!www.isDone)
				{
					yield return null;
				}

				if (result != null)
				{
					result(www.error);
				}
			}
		}
	}
}
