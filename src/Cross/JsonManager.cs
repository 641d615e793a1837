using System;
using System.Collections;
using UnityEngine;

namespace Cross
{
	/// <summary>
	/// Creates the web requests of the game. The requests run as coroutines on one object that is
	/// kept across scenes, so a reply still arrives after a scene change.
	/// </summary>
	public class JsonManager : MonoBehaviour
	{
		private static JsonManager instance;

		public static JsonManager Instance
		{
			get
			{
				if (instance == null)
				{
					GameObject go = new GameObject("JsonManager");
					DontDestroyOnLoad(go);
					instance = go.AddComponent<JsonManager>();
				}
				return instance;
			}
		}

		/// <summary>
		/// A request to url that posts keyValues (key, value, key, value, ...) as a form. Nothing
		/// is sent until Start.
		/// </summary>
		public static JsonOperation Create(string url, Action<JsonOperation> success, Action<JsonOperation> failure, Action<JsonOperation> @finally, params object[] keyValues)
		{
			return new JsonOperation(url, success, failure, @finally, keyValues);
		}

		public static JsonOperation Create(string url, Action<JsonOperation> success, params object[] keyValues)
		{
			return Create(url, success, null, null, keyValues);
		}
	}

	/// <summary>
	/// One request: success or failure, then finally, are called on the main loop once the reply
	/// has come.
	/// </summary>
	public class JsonOperation
	{
		private readonly Action<JsonOperation> success;
		private readonly Action<JsonOperation> failure;
		private readonly Action<JsonOperation> @finally;
		private readonly object[] keyValues;

		public string Url { get; private set; }
		public string Text { get; private set; }
		public string Error { get; private set; }

		public JsonOperation(string url, Action<JsonOperation> success, Action<JsonOperation> failure, Action<JsonOperation> @finally, object[] keyValues)
		{
			Url = url;
			this.success = success;
			this.failure = failure;
			this.@finally = @finally;
			this.keyValues = keyValues ?? new object[0];
		}

		public void Start()
		{
			JsonManager.Instance.StartCoroutine(Send());
		}

		private IEnumerator Send()
		{
			WWWForm form = new WWWForm();
			for (int i = 0; i + 1 < keyValues.Length; i += 2)
			{
				form.AddField(keyValues[i].ToString(), Format(keyValues[i + 1]));
			}
			WWW www = new WWW(Url, form);
			yield return www;

			Text = www.text;
			Error = www.error;
			if (string.IsNullOrEmpty(Error))
			{
				if (success != null) success(this);
			}
			else
			{
				Debug.Log("JsonOperation " + Url + " : " + Error);
				if (failure != null) failure(this);
			}
			if (@finally != null) @finally(this);
		}

		/// <summary>A null value is sent empty; a date in the server's format.</summary>
		private static string Format(object value)
		{
			if (value == null) return string.Empty;
			if (value is DateTime) return ((DateTime)value).ToString("yyyy-MM-dd HH:mm:ss");
			return value.ToString();
		}

		/// <summary>The reply parsed into T, or null when there is none or it doesn't parse.</summary>
		public T GetJson<T>() where T : class
		{
			if (string.IsNullOrEmpty(Text)) return null;
			try
			{
				return LitJson.JsonMapper.ToObject<T>(Text);
			}
			catch (Exception e)
			{
				Debug.Log("JsonOperation.GetJson " + typeof(T).Name + " : " + e.Message);
				return null;
			}
		}
	}
}
