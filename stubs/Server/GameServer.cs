// Stand-in for the game's own web server (/ReversiBeginnerWeb/rest/...): one small HTTP listener on
// 127.0.0.1 that answers every path the game posts to, from what was posted to it and from its data
// file (data.json: the remote settings rows, presents, incentives, the ad table and dialogs). Users,
// rankings, mini game rows and claimed presents are kept in a store file, when one is given.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Threading;

namespace Server
{
	public sealed class GameServer : IDisposable
	{
		const string Prefix = "/ReversiBeginnerWeb/rest/";
		readonly HttpListener listener = new HttpListener();
		readonly JsonObject data;
		readonly object gate = new object();
		readonly List<JsonObject> users = new List<JsonObject>();
		readonly List<JsonObject> rankings = new List<JsonObject>();
		readonly List<JsonObject> miniGames = new List<JsonObject>();
		readonly Dictionary<string, DateTime> claims = new Dictionary<string, DateTime>();
		readonly string storeFile;
		/// <summary>Every history row posted, with its path.</summary>
		public readonly List<(string path, Dictionary<string, string> form)> History = new List<(string, Dictionary<string, string>)>();

		public string BaseAddress { get; }

		public GameServer(string storeFile = null, string dataFile = null)
		{
			data = JsonNode.Parse(File.ReadAllText(dataFile ?? Path.Combine(AppContext.BaseDirectory, "Server", "data.json"))).AsObject();
			this.storeFile = storeFile;
			if (storeFile != null && File.Exists(storeFile))
			{
				JsonObject store = JsonNode.Parse(File.ReadAllText(storeFile)).AsObject();
				users.AddRange(store["users"].AsArray().Select(u => u.DeepClone().AsObject()));
				rankings.AddRange(store["rankings"].AsArray().Select(u => u.DeepClone().AsObject()));
				miniGames.AddRange(store["miniGames"].AsArray().Select(u => u.DeepClone().AsObject()));
				foreach (var claim in store["claims"].AsObject()) claims[claim.Key] = claim.Value.GetValue<DateTime>();
			}
			var probe = new TcpListener(IPAddress.Loopback, 0);
			probe.Start();
			int port = ((IPEndPoint)probe.LocalEndpoint).Port;
			probe.Stop();
			BaseAddress = "http://127.0.0.1:" + port + "/";
			listener.Prefixes.Add(BaseAddress);
			listener.Start();
			new Thread(Serve) { IsBackground = true }.Start();
		}

		void Serve()
		{
			while (listener.IsListening)
			{
				HttpListenerContext context;
				try { context = listener.GetContext(); }
				catch (Exception) { return; }
				string body = new StreamReader(context.Request.InputStream, Encoding.UTF8).ReadToEnd();
				var form = body.Split('&', StringSplitOptions.RemoveEmptyEntries).Select(p => p.Split('=', 2))
					.ToDictionary(p => WebUtility.UrlDecode(p[0]), p => p.Length > 1 ? WebUtility.UrlDecode(p[1]) : "");
				string path = context.Request.Url.AbsolutePath;
				JsonNode answer = null;
				if (path.StartsWith(Prefix))
					lock (gate)
					{
						answer = Answer(path.Substring(Prefix.Length), form);
						if (storeFile != null) File.WriteAllText(storeFile, new JsonObject
						{
							["users"] = new JsonArray(users.Select(u => u.DeepClone()).ToArray()),
							["rankings"] = new JsonArray(rankings.Select(u => u.DeepClone()).ToArray()),
							["miniGames"] = new JsonArray(miniGames.Select(u => u.DeepClone()).ToArray()),
							["claims"] = new JsonObject(claims.Select(c => KeyValuePair.Create(c.Key, (JsonNode)c.Value))),
						}.ToJsonString());
					}
				byte[] bytes = Encoding.UTF8.GetBytes(answer == null ? "{}" : answer.ToJsonString());
				context.Response.StatusCode = answer == null ? 404 : 200;
				context.Response.ContentType = "application/json; charset=utf-8";
				context.Response.OutputStream.Write(bytes, 0, bytes.Length);
				context.Response.Close();
			}
		}

		static string Get(Dictionary<string, string> form, string key) { return form.TryGetValue(key, out string v) ? v : ""; }
		static JsonNode Int(Dictionary<string, string> form, string key) { return int.TryParse(Get(form, key), out int i) ? i : 0; }
		static string Now() { return DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"); }
		static JsonObject List(IEnumerable<JsonNode> rows) { return new JsonObject { ["list"] = new JsonArray(rows.Select(r => r?.DeepClone()).ToArray()) }; }

		JsonObject User(string generateId) { return users.FirstOrDefault(u => (string)u["generateId"] == generateId); }

		JsonNode Answer(string path, Dictionary<string, string> form)
		{
			string[] parts = path.Split('/');
			string service = parts[0], action = parts.Length > 1 ? parts[1] : "";
			switch (service)
			{
				case "user": return UserAnswer(action, form);
				case "history":
				case "otherHistory":
					History.Add((path, form));
					return new JsonObject();
				case "main":
					if (action == "loadServerTime") return new JsonObject { ["serverTime"] = Now() };
					if (action != "loadMain") return null;
					var ids = Get(form, "id").Split('_', StringSplitOptions.RemoveEmptyEntries).Select(int.Parse).ToList();
					return new JsonObject { ["data"] = new JsonArray(data["main"].AsArray().Where(r => ids.Count == 0 || ids.Contains((int)r["id"])).Select(r => r.DeepClone()).ToArray()) };
				case "ranking": return RankingAnswer(action, form);
				case "minigamedata": return MiniGameAnswer(action, form);
				case "present": return PresentAnswer(action, form);
				case "incentive2": return List(data["incentives"].AsArray());
				case "ad": return new JsonObject { ["list"] = data["adTable"].DeepClone(), ["status"] = true, ["eof"] = true };
				case "dialog": return List(data["dialogs"].AsArray());
				case "achieve": return List(data["achieve"].AsArray());
				case "loadCommonData": return List(data["commonData"].AsArray());
				case "referrer": return new JsonObject();
			}
			return null;
		}

		JsonNode UserAnswer(string action, Dictionary<string, string> form)
		{
			if (action == "register")
			{
				var user = new JsonObject
				{
					["generateId"] = Guid.NewGuid().ToString("N"),
					["userId"] = users.Count + 1,
					["publicId"] = (100000 + users.Count + 1).ToString(),
					["userName"] = Get(form, "userName"),
					["countryCode"] = Get(form, "countryCode"),
				};
				for (int i = 1; i <= 10; i++) user["int" + i.ToString("00")] = 0;
				users.Add(user);
				return user.DeepClone();
			}
			JsonObject found = User(Get(form, "generateId"));
			if (found == null) return null;
			if (action == "updateCountryCode") found["countryCode"] = Get(form, "countryCode");
			else if (action == "updateUserName") found["userName"] = Get(form, "userName");
			else if (action.StartsWith("updateInt")) found["int" + action.Substring(9)] = Int(form, "int" + action.Substring(9));
			else if (action != "login" && action != "loadStatus") return null;
			return found.DeepClone();
		}

		JsonNode RankingAnswer(string action, Dictionary<string, string> form)
		{
			JsonObject row = rankings.FirstOrDefault(r => (string)r["generateId"] == (Get(form, "generate_id") + Get(form, "generateId")));
			switch (action)
			{
				case "replaceRanking_":
					if (row == null) rankings.Add(row = new JsonObject { ["generateId"] = Get(form, "generate_id") });
					row["countryCode"] = Get(form, "country_code");
					row["userName"] = Get(form, "user_name");
					foreach (string key in new[] { "score", "daily", "total", "int01", "int02", "int03" }) row[key] = Int(form, key);
					break;
				case "updateRankingName_": if (row != null) row["userName"] = Get(form, "userName"); break;
				case "updateScore": if (row != null) row["score"] = Int(form, "score"); break;
				case "updateTotal": if (row != null) row["total"] = Int(form, "total"); break;
				default:
					// loadRanking<Field>_: rows updated since the posted date, by that field, highest first.
					string field = action.Replace("loadRanking", "").TrimEnd('_').ToLowerInvariant();
					field = field == "high" ? "score" : field;
					if (!new[] { "score", "daily", "total", "int01", "int02", "int03" }.Contains(field)) return null;
					DateTime.TryParse(Get(form, "date"), out DateTime since);
					return List(rankings.Where(r => DateTime.Parse((string)r["updateDatetime"]) >= since).OrderByDescending(r => (int)r[field]));
			}
			if (row == null) return null;
			row["updateDatetime"] = Now();
			return List(new[] { row });
		}

		JsonNode MiniGameAnswer(string action, Dictionary<string, string> form)
		{
			string id = Get(form, "generate_id");
			JsonObject row = miniGames.FirstOrDefault(r => (string)r["generate_id"] == id);
			if (action.StartsWith("replace"))
			{
				if (row == null) miniGames.Add(row = new JsonObject { ["generate_id"] = id });
				foreach (var kv in form.Where(kv => kv.Key != "generate_id"))
					row[kv.Key] = int.TryParse(kv.Value, out int i) ? i : (JsonNode)kv.Value;
				return List(new[] { row });
			}
			if (action.StartsWith("update"))
			{
				if (row == null) return null;
				foreach (var kv in form.Where(kv => kv.Key != "generate_id"))
					row[kv.Key] = int.TryParse(kv.Value, out int i) ? i : (JsonNode)kv.Value;
				return List(new[] { row });
			}
			IEnumerable<JsonObject> rows = miniGames;
			foreach (string key in new[] { "type", "level", "grade" })
				if (form.ContainsKey(key)) rows = rows.Where(r => r[key] != null && r[key].ToString() == Get(form, key));
			if (action.StartsWith("loadRankingHigh")) return List(rows.OrderByDescending(r => r["point"]?.GetValue<int>() ?? 0));
			if (form.ContainsKey("generate_id_opp")) rows = rows.Where(r => (string)r["generate_id"] == Get(form, "generate_id_opp"));
			return List(rows.Where(r => (string)r["generate_id"] != id));
		}

		JsonNode PresentAnswer(string action, Dictionary<string, string> form)
		{
			string device = Get(form, "device_id");
			JsonObject Present(JsonNode p, bool claimed)
			{
				var copy = p.DeepClone().AsObject();
				copy["userId"] = device;
				// An unclaimed present carries its own date, as the game parses one either way.
				copy["presentGetTime"] = claimed ? claims[device + "/" + p["id"]].ToString("yyyy-MM-dd HH:mm:ss") : (string)p["insertDatetime"];
				return copy;
			}
			var presents = data["presents"].AsArray();
			switch (action)
			{
				case "requestPresentList": return List(presents.Where(p => !claims.ContainsKey(device + "/" + p["id"])).Select(p => Present(p, false)));
				case "requestPresentHistory": return List(presents.Where(p => claims.ContainsKey(device + "/" + p["id"])).Select(p => Present(p, true)));
				case "requestPresentItem":
					JsonNode present = presents.FirstOrDefault(p => p["id"].ToString() == Get(form, "present_id"));
					if (present == null || claims.ContainsKey(device + "/" + present["id"])) return null;
					claims[device + "/" + present["id"]] = DateTime.Now;
					return List(new[] { Present(present, true) });
			}
			return null;
		}

		public void Dispose() { listener.Close(); }
	}
}
