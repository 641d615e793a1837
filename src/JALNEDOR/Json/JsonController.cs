using System;
using Cross;

namespace JALNEDOR.Json
{
	/// <summary>
	/// The base of the replies read through JsonController.
	/// </summary>
	[Serializable]
	public class JsonBase
	{
	}

	/// <summary>
	/// Posts keyValues to url as soon as it is made, then hands the parsed reply to respond, or
	/// calls failure when the request fails.
	/// </summary>
	public class JsonController<T> where T : JsonBase
	{
		public JsonController(string url, Action<T> respond, Action failure, params object[] keyValues)
		{
			JsonManager.Create(url
				, (JsonOperation jo) => { if (respond != null) respond(jo.GetJson<T>()); }
				, (JsonOperation jo) => { if (failure != null) failure(); }
				, null
				, keyValues).Start();
		}
	}
}
