/*
 * Sends game history records to a web API through JsonManager. Each method builds a JsonOperation
 * for its endpoint from the optional success, failure and finally callbacks followed by
 * alternating field names and values. It then starts the operation and returns it to the caller.
 */
using Cross;

public static class ServiceHistory
{
	/// <summary>
	/// Records a normal match; each argument is sent under the same name as its parameter.
	/// </summary>
	public static JsonOperation InsertNormalHistory(string generateId, int result, int playTime, int firstPlayer, int secondPlayer, int firstCount, int secondCount, int appVer,
		System.Action<JsonOperation> success = null,
		System.Action<JsonOperation> failure = null,
		System.Action<JsonOperation> @finally = null)
	{

		JsonOperation json = JsonManager.Create("https://api.reversi.example/ReversiBeginnerWeb/rest/history/insertNormalHistory",
		success,
		failure,
		@finally,
		"generateId", generateId,
		"result", result,
		"playTime", playTime,
		"firstPlayer", firstPlayer,
		"secondPlayer", secondPlayer,
		"firstCount", firstCount,
		"secondCount", secondCount,
		"appVer", appVer);

		// The request starts here, so the caller gets back an operation that is already running.
		json.Start();

		return json;
	}
	
	/// <summary>
	/// Records a stage-mode game, tagged with a ver value and a stage number.
	/// </summary>
	public static JsonOperation InsertStageHistory(int ver, int stage, string generateId, int result, int playTime, int first, int playerCount, int cpuCount, int appVer,
		System.Action<JsonOperation> success = null,
		System.Action<JsonOperation> failure = null,
		System.Action<JsonOperation> @finally = null)
	{

		JsonOperation json = JsonManager.Create("https://api.reversi.example/ReversiBeginnerWeb/rest/history/insertStageHistory",
		success,
		failure,
		@finally,
		"ver", ver,
		"stage", stage,
		"generateId", generateId,
		"result", result,
		"playTime", playTime,
		"first", first,
		"playerCount", playerCount,
		"cpuCount", cpuCount,
		"appVer", appVer);

		json.Start();

		return json;
	}
	
	/// <summary>
	/// Takes the same parameters and field names as InsertStageHistory; only the endpoint path
	/// differs.
	/// </summary>
	public static JsonOperation InsertStageHistory2(int ver, int stage, string generateId, int result, int playTime, int first, int playerCount, int cpuCount, int appVer,
		System.Action<JsonOperation> success = null,
		System.Action<JsonOperation> failure = null,
		System.Action<JsonOperation> @finally = null)
	{

		JsonOperation json = JsonManager.Create("https://api.reversi.example/ReversiBeginnerWeb/rest/history/insertStageHistory2",
		success,
		failure,
		@finally,
		"ver", ver,
		"stage", stage,
		"generateId", generateId,
		"result", result,
		"playTime", playTime,
		"first", first,
		"playerCount", playerCount,
		"cpuCount", cpuCount,
		"appVer", appVer);

		json.Start();

		return json;
	}
}
