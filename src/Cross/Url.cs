/*
 * Fixed addresses of the game's web service: every endpoint is Main plus a path, and Main is a
 * base address joined with Application and /rest. All of these are const, so the compiler builds
 * each full string, and declaration order does not matter even though Main comes last. Referrer is
 * the only address built at run time.
 */
namespace Cross
{
	public class Url
	{
		/// <summary>
		/// Fetched by AdManager.LoadAdTable to get the ad table.
		/// </summary>
		public const string LoadAdTable = Main + "/ad/loadAdTable";
		public const string LoadMain = Main + "/main/loadMain";
		public const string UserRegister = Main + "/user/register";
		public const string UserLogin = Main + "/user/login";
		public const string UpdateUserName = Main + "/user/updateUserName";
		/// <summary>
		/// One update endpoint for each numbered slot, 01 to 10, all under /user/.
		/// </summary>
		public const string UpdateInt01 = Main + "/user/updateInt01";
		public const string UpdateInt02 = Main + "/user/updateInt02";
		public const string UpdateInt03 = Main + "/user/updateInt03";
		public const string UpdateInt04 = Main + "/user/updateInt04";
		public const string UpdateInt05 = Main + "/user/updateInt05";
		public const string UpdateInt06 = Main + "/user/updateInt06";
		public const string UpdateInt07 = Main + "/user/updateInt07";
		public const string UpdateInt08 = Main + "/user/updateInt08";
		public const string UpdateInt09 = Main + "/user/updateInt09";
		public const string UpdateInt10 = Main + "/user/updateInt10";
		/// <summary>
		/// History endpoints under /history/; more inserts for the same group are declared further
		/// down.
		/// </summary>
		public const string InsertCommonHistory = Main + "/history/insertCommonHistory";
		public const string AddStageHistoryPlay = Main + "/history/addStageHistoryPlay";
		public const string UpdateStageHistoryContinue = Main + "/history/updateStageHistoryContinue";
		public const string UpdateUserDailyHistory = Main + "/history/updateUserDailyHistory";
		public const string DialogLoadDialog = Main + "/dialog/loadDialog";
		public const string UserLoadStatus = Main + "/user/loadStatus";

		public const string LoadServerTime = Main + "/main/loadServerTime";

		/// <summary>
		/// These ranking addresses keep a trailing underscore inside the constant, so any text a
		/// caller appends joins the same last path segment.
		/// </summary>
		public const string ReplaceRanking = Main + "/ranking/replaceRanking_";
		public const string UpdateScore = Main + "/ranking/updateScore";
		public const string UpdateTotal = Main + "/ranking/updateTotal";
		public const string UpdateRankingName = Main + "/ranking/updateRankingName_";
		public const string LoadRankingHigh = Main + "/ranking/loadRankingHigh_";
		public const string LoadRankingTotal = Main + "/ranking/loadRankingTotal_";
		public const string LoadRankingInt01 = Main + "/ranking/loadRankingInt01_";
		public const string LoadRankingInt02 = Main + "/ranking/loadRankingInt02_";
		public const string LoadRankingInt03 = Main + "/ranking/loadRankingInt03_";
		public const string LoadRankingUserStatus = Main + "/ranking/loadRankingUserStatus_";
		public const string LoadRankingAllData = Main + "/ranking/loadRankingAllData_";
		public const string LoadRankingDaily = Main + "/ranking/loadRankingDaily_";

		public const string ReplaceLoadHistoryCommon = Main + "/loadHistoryCommon/replaceLoadHistoryCommon";
		public const string UpdateLoadHistoryCommonName = Main + "/loadHistoryCommon/updateLoadHistoryCommonName";
		public const string LoadLoadHistoryCommonHigh = Main + "/loadHistoryCommon/loadLoadHistoryCommonHigh";
		public const string LoadLoadHistoryCommonTotal = Main + "/loadHistoryCommon/loadLoadHistoryCommonTotal";
		public const string LoadLoadHistoryCommonInt01 = Main + "/loadHistoryCommon/loadLoadHistoryCommonInt01";
		public const string LoadLoadHistoryCommonUserData = Main + "/loadHistoryCommon/loadHistoryCommonUserData";
		public const string LoadLoadHistoryCommonAllData = Main + "/loadHistoryCommon/loadHistoryCommonAllData";

		public const string LoadCommonData = Main + "/loadCommonData/loadHistoryCommonData";

		/// <summary>
		/// Mini-game endpoints, all sharing the /minigamedata/ prefix.
		/// </summary>
		public const string ReplaceMiniGameData = Main + "/minigamedata/replaceMiniGameData";
		public const string LoadMinigameMatchingData = Main + "/minigamedata/loadMinigameMatchingData";
		public const string ReplaceDebugMiniGame = Main + "/minigamedata/replaceDebugMiniGame";
		public const string UpdateName = Main + "/minigamedata/updateName";
		public const string UpdateGreeting = Main + "/minigamedata/updateGreeting";
		public const string UpdateIcon = Main + "/minigamedata/updateIcon";
		public const string ReplaceMiniGameDataUserId = Main + "/minigamedata/replaceMiniGameDataUserId";
		public const string LoadMinigameMatchingDataUserId = Main + "/minigamedata/loadMinigameMatchingDataUserId";
		public const string LoadMinigameMatchingDataUserId2 = Main + "/minigamedata/loadMinigameMatchingDataUserId2";
		public const string ReplaceDebugMiniGameUserId = Main + "/minigamedata/replaceDebugMiniGameUserId";
		public const string LoadRankingHighMiniGame = Main + "/minigamedata/loadRankingHighMiniGame";
		public const string LoadRankingHighMiniGameGrade = Main + "/minigamedata/loadRankingHighMiniGameGrade";

		public const string LoadAchieve = Main + "/achieve/loadAchieve";

		public const string UpdateCountryCode = Main + "/user/updateCountryCode";

		public const string InsertNormalHistory = Main + "/history/insertNormalHistory";
		public const string InsertStageHistory = Main + "/history/insertStageHistory";
		public const string InsertStageHistory2 = Main + "/history/insertStageHistory2";

		public const string LoadIncentive = Main + "/incentive2/loadIncentive2";

		/// <summary>
		/// Present endpoints under /present/, one each for the list, the history and a single item.
		/// </summary>
		public const string RequestPresentList = Main + "/present/requestPresentList";
		public const string RequestPresentHistory = Main + "/present/requestPresentHistory";
		public const string RequestPresentItem = Main + "/present/requestPresentItem";

		public const string InsertOtherCommonHistory = Main + "/otherHistory/insertOtherCommonHistory";

		/// <summary>
		/// The referrer service's address for an action, such as "RegisterUser".
		/// </summary>
		public static string Referrer(string action)
		{
			// Built at run time because action varies; Referrer("RegisterUser") gives Main
			// followed by /referrer/RegisterUser.
			return Main + "/referrer/" + action;
		}

		/// <summary>
		/// Embedded in Main, so changing it moves every address in this class at once.
		/// </summary>
		public const string Application = "ReversiBeginnerWeb";
		/// <summary>
		/// Every constant above is built from this one, so the host and the /rest prefix are set
		/// only here.
		/// </summary>
		public const string Main = "https://game-api.example/" + Application + "/rest";
	}
}
