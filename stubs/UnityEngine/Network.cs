// Stand-in for Unity's WWW and WWWForm: real HTTP requests. When the setting REVERSI_SERVER names a
// base address (on this machine), every request's scheme and host are replaced by it.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
	public class WWWForm
	{
		internal readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();
		public void AddField(string fieldName, string value) { fields.Add(new KeyValuePair<string, string>(fieldName, value ?? "")); }
	}

	public class WWW : CustomYieldInstruction, IDisposable
	{
		public const string BaseAddressVariable = "REVERSI_SERVER";
		/// <summary>
		/// Requests give up with an error after ten seconds. Unity's WWW has no timeout.
		/// </summary>
		static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
		static readonly List<Task> pending = new List<Task>();
		readonly Task task;

		public string text { get; private set; } = "";
		public string error { get; private set; }
		public bool isDone { get { return task.IsCompleted; } }
		public override bool keepWaiting { get { return !isDone; } }

		public WWW(string url) : this(url, null) { }
		public WWW(string url, WWWForm form)
		{
			task = Send(Address(url), form);
			lock (pending) pending.Add(task);
		}

		static string Address(string url)
		{
			string baseAddress = Environment.GetEnvironmentVariable(BaseAddressVariable);
			if (string.IsNullOrEmpty(baseAddress)) return url;
			return baseAddress.TrimEnd('/') + new Uri(url).PathAndQuery;
		}

		async Task Send(string address, WWWForm form)
		{
			try
			{
				using (HttpResponseMessage response = form == null
					? await client.GetAsync(address).ConfigureAwait(false)
					: await client.PostAsync(address, new FormUrlEncodedContent(form.fields)).ConfigureAwait(false))
				{
					text = System.Text.Encoding.UTF8.GetString(await response.Content.ReadAsByteArrayAsync().ConfigureAwait(false));
					if (!response.IsSuccessStatusCode) error = (int)response.StatusCode + " " + response.ReasonPhrase;
				}
			}
			catch (Exception e) when (e is HttpRequestException || e is TaskCanceledException || e is UriFormatException)
			{
				error = e.Message;
			}
		}

		/// <summary>Blocks until every request sent so far has its answer (or has failed).</summary>
		public static void FinishPending()
		{
			Task[] tasks;
			lock (pending) { tasks = pending.ToArray(); pending.Clear(); }
			Task.WaitAll(tasks);
		}

		public static string EscapeURL(string s) { return Uri.EscapeDataString(s ?? ""); }

		public void Dispose() { }
	}
}
