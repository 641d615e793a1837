using System;
#if UNITY_5_3_OR_NEWER
using UnityEngine;
#endif

namespace Cross.WebService
{
    public class MiniGameDataService
    {
        private const bool UpdateMiniGameDataTable = false;

        public static bool IsConnect
        {
            get;
            set;
        }

        #region 対戦データ用
        public static JsonOperation InsertMiniGameData(string userName, string string02, int? type, int? level, int? grade, int? rate, int? point, int? icon, int? play, int? win, int? lose, int? other, string data, Action<JsonOperation> success, Action<JsonOperation> failure, Action<JsonOperation> @finally)
        {
            var q = JsonManager.Create("https://game-server.example/ReversiBeginnerWeb/rest/minigamedata/replaceMiniGameData",
                success, failure, @finally, "generate_id", Utility.GenerateId,
                "country_code", Utility.CountryCode, "string01", userName, "string02", string02,
                "type", type, "level", level, "grade", grade, "rate", rate, "point", point,
                "icon", icon, "play", play, "win", win, "lose", lose, "other", other,
                "data", data, "app_ver",Utility.VersionCode, "model",Utility.DeviceModel);
            q.Start();

            return q;
        }

        public static JsonOperation InsertDebugMiniGameData(string userName, string string02, int? type, int? level, int? grade, int? other,
                                                            string data01, string data02, string data03, string data04, string data05,
                                                            string data06, string data07, string data08, string data09, string data10, string data,
                                                       Action<JsonOperation> success, Action<JsonOperation> failure, Action<JsonOperation> @finally)
        {
            var q = JsonManager.Create("https://game-server.example/ReversiBeginnerWeb/rest/minigamedata/replaceMiniGameData",
                success, failure, @finally, "generate_id", Utility.GenerateId,
                "country_code", Utility.CountryCode, "string01", userName, "string02", string02,
                "type", type, "level", level, "grade", grade, "other", other,
                "data01", data01, "data02", data02, "data03", data03, "data04", data04, "data05", data05,
                "data06", data06, "data07", data07, "data08", data08, "data09", data09, "data10", data10,
                "data", data, "app_ver", Utility.VersionCode, "model", Utility.DeviceModel);
            q.Start();

            return q;
        }

        /// 
        /// マッチングデータの読込
        /// 
        public static JsonOperation LoadMinigameMatchingData(int type, int level, int grade, Action<MiniGameData> result)
        {
            var q = LoadMinigameMatchingData(type, level, grade, null, null, (jo) =>
                {
                    var data = jo != null ? jo.GetJson<MiniGameData>() : null;

                    // 完了
                    if (result != null)
                    {
                        result(data);
                    }
                }
            );

            return q;
        }
        public static JsonOperation LoadMinigameMatchingData(int type, int level, int grade, Action<JsonOperation> success, Action<JsonOperation> failure, Action<JsonOperation> @finally)
        {
            return LoadMinigameMatchingData(type, level, grade, success, failure, @finally, null);
        }
        public static JsonOperation LoadMinigameMatchingData(int type, int level, int grade, Action<JsonOperation> success, Action<JsonOperation> failure, Action<JsonOperation> @finally, params int[] id)
        {
            var generates = string.Empty;
            if (id != null && id.Length > 0)
            {
                for (var i = 0; i < id.Length; i++)
                {
                    if (string.IsNullOrEmpty(generates))
                    {
                        generates += id[i];
                    }
                    else
                    {
                        generates += "_" + id[i];
                    }
                }
            }

            var q = JsonManager.Create("https://game-server.example/ReversiBeginnerWeb/rest/minigamedata/loadMinigameMatchingData",
                success, failure, @finally, "generate_id", Utility.GenerateId, "type", type, "level", level, "grade", grade);
            q.Start();

            return q;
        }

        /// 
        /// マッチングユーザー対戦データの読込
        /// 
        public static JsonOperation LoadMinigameMatchingUser(int grade, Action<MiniGameData> result)
        {
            var q = LoadMinigameMatchingDataUser(grade, null, null, (jo) =>
                {
                    var data = jo != null ? jo.GetJson<MiniGameData>() : null;

                    // 完了
                    if (result != null)
                    {
                        result(data);
                    }
                }
            );

            return q;

        }
        public static JsonOperation LoadMinigameMatchingDataUser(int grade, Action<JsonOperation> success, Action<JsonOperation> failure, Action<JsonOperation> @finally)
        {
            return LoadMinigameMatchingDataUser(grade, success, failure, @finally, null);
        }
        public static JsonOperation LoadMinigameMatchingDataUser(int grade, Action<JsonOperation> success, Action<JsonOperation> failure, Action<JsonOperation> @finally, params int[] id)
        {
            var generates = string.Empty;
            if (id != null && id.Length > 0)
            {
                for (var i = 0; i < id.Length; i++)
                {
                    if (string.IsNullOrEmpty(generates))
                    {
                        generates += id[i];
                    }
                    else
                    {
                        generates += "_" + id[i];
                    }
                }
            }

            var q = JsonManager.Create("https://game-server.example/ReversiBeginnerWeb/rest/minigamedata/loadMinigameMatchingDataUserId",
                success, failure, @finally, "generate_id", Utility.GenerateId, "grade", grade);
            q.Start();

            return q;
        }

        /// 
        /// マッチングユーザー対戦データ指定IDの読込
        /// 
        public static JsonOperation LoadMinigameMatchingDataUserId2(string oppId, int type, int level, int grade, Action<MiniGameData> result)
        {
            var q = LoadMinigameMatchingDataUserId2(oppId, type, level, grade, null, null, (jo) =>
                {
                    var data = jo != null ? jo.GetJson<MiniGameData>() : null;

                    // 完了
                    if (result != null)
                    {
                        result(data);
                    }
                }
            );

            return q;
        }
        public static JsonOperation LoadMinigameMatchingDataUserId2(string oppId, int type, int level, int grade, Action<JsonOperation> success, Action<JsonOperation> failure, Action<JsonOperation> @finally)
        {
            return LoadMinigameMatchingDataUserId2(oppId, type, level, grade, success, failure, @finally, null);
        }
        public static JsonOperation LoadMinigameMatchingDataUserId2(string oppId, int type, int level, int grade, Action<JsonOperation> success, Action<JsonOperation> failure, Action<JsonOperation> @finally, params int[] id)
        {
            var generates = string.Empty;
            if (id != null && id.Length > 0)
            {
                for (var i = 0; i < id.Length; i++)
                {
                    if (string.IsNullOrEmpty(generates))
                    {
                        generates += id[i];
                    }
                    else
                    {
                        generates += "_" + id[i];
                    }
                }
            }

            var q = JsonManager.Create("https://game-server.example/ReversiBeginnerWeb/rest/minigamedata/loadMinigameMatchingDataUserId2",
                success, failure, @finally, "generate_id", Utility.GenerateId, "generate_id_opp", oppId, "type", type, "level", level, "grade", grade);
            q.Start();

            return q;
        }

        /// 
        /// マッチングユーザー対戦データの置換
        /// 
        public static JsonOperation InsertMiniGameUser(string userName, string string02, int? type, int? level, int? grade, int? rate, int? point, int? icon, int? play, int? win, int? lose, int? other, string data, Action<JsonOperation> success, Action<JsonOperation> failure, Action<JsonOperation> @finally)
        {
            var q = JsonManager.Create("https://game-server.example/ReversiBeginnerWeb/rest/minigamedata/replaceMiniGameDataUserId",
                success, failure, @finally, "generate_id", Utility.GenerateId,
                "country_code", Utility.CountryCode, "string01", userName, "string02", string02,
                "type", type, "level", level, "grade", grade, "rate", rate, "point", point,
                "icon", icon, "play", play, "win", win, "lose", lose, "other", other,
                "data", data, "app_ver",Utility.VersionCode, "model",Utility.DeviceModel);
            q.Start();

            return q;
        }

        ///
        /// 対戦データ上書き
        /// 

        public static JsonOperation UpdateName(string name, Action<JsonOperation> success, Action<JsonOperation> failure, Action<JsonOperation> @finally)
        {
            JsonOperation q = null;
            if (string.IsNullOrEmpty(Utility.GenerateId))
            {
                if (failure != null)
                {
                    failure(null);
                }
                if (@finally != null)
                {
                    @finally(null);
                }
            }
            else
            {
                q = JsonManager.Create("https://game-server.example/ReversiBeginnerWeb/rest/minigamedata/updateName", success, failure, @finally, "generate_id", Utility.GenerateId, "string01", name);
                q.Start();
            }

            return q;
        }
        public static JsonOperation UpdateGreeting(string comment, Action<JsonOperation> success, Action<JsonOperation> failure, Action<JsonOperation> @finally)
        {
            JsonOperation q = null;
            if (string.IsNullOrEmpty(Utility.GenerateId))
            {
                if (failure != null)
                {
                    failure(null);
                }
                if (@finally != null)
                {
                    @finally(null);
                }
            }
            else
            {
                q = JsonManager.Create("https://game-server.example/ReversiBeginnerWeb/rest/minigamedata/updateGreeting", success, failure, @finally, "generate_id", Utility.GenerateId, "string02", comment);
                q.Start();
            }

            return q;
        }
        public static JsonOperation UpdateIcon(int icon, Action<JsonOperation> success, Action<JsonOperation> failure, Action<JsonOperation> @finally)
        {
            JsonOperation q = null;
            if (string.IsNullOrEmpty(Utility.GenerateId))
            {
                if (failure != null)
                {
                    failure(null);
                }
                if (@finally != null)
                {
                    @finally(null);
                }
            }
            else
            {
                q = JsonManager.Create("https://game-server.example/ReversiBeginnerWeb/rest/minigamedata/updateIcon", success, failure, @finally, "generate_id", Utility.GenerateId, "icon", icon);
                q.Start();
            }

            return q;
        }

        #endregion

        #region ランキング取得用

        public static JsonOperation LoadRankingHighMiniGame(DateTime update_date, Action<MiniGameData> result)
        {
            var q = LoadRankingHighMiniGame(update_date, null, null, (jo) =>
                {
                    var data = jo != null ? jo.GetJson<MiniGameData>() : null;
                    // 完了
                    if (result != null)
                    {
                        result(data);
                    }
                }
            );
            return q;
        }
        public static JsonOperation LoadRankingHighMiniGame(DateTime update_date, Action<JsonOperation> success, Action<JsonOperation> failure, Action<JsonOperation> @finally)
        {
            return LoadRankingHighMiniGame(update_date, success, failure, @finally, null);
        }
        public static JsonOperation LoadRankingHighMiniGame(DateTime update_date, Action<JsonOperation> success, Action<JsonOperation> failure, Action<JsonOperation> @finally, params int[] id)
        {
            var generates = string.Empty;
            if (id != null && id.Length > 0)
            {
                for (var i = 0; i < id.Length; i++)
                {
                    if (string.IsNullOrEmpty(generates))
                    {
                        generates += id[i];
                    }
                    else
                    {
                        generates += "_" + id[i];
                    }
                }
            }

            var q = JsonManager.Create("https://game-server.example/ReversiBeginnerWeb/rest/minigamedata/loadRankingHighMiniGame",
                success, failure, @finally, "update_date", update_date);
            q.Start();

            return q;
        }


        public static JsonOperation LoadRankingHighMiniGameGrade(int grade, DateTime update_date, Action<MiniGameData> result)


        {
            var q = LoadRankingHighMiniGameGrade(grade, update_date, null, null, (jo) =>
                {
                    var data = jo != null ? jo.GetJson<MiniGameData>() : null;
                    // 完了
                    if (result != null)
                    {
                        result(data);
                    }
                }
            );
            return q;
        }
        public static JsonOperation LoadRankingHighMiniGameGrade(int grade, DateTime update_date, Action<JsonOperation> success, Action<JsonOperation> failure, Action<JsonOperation> @finally)
        {
            return LoadRankingHighMiniGameGrade(grade, update_date, success, failure, @finally, null);
        }
        public static JsonOperation LoadRankingHighMiniGameGrade(int grade, DateTime update_date, Action<JsonOperation> success, Action<JsonOperation> failure, Action<JsonOperation> @finally, params int[] id)
        {
            var generates = string.Empty;
            if (id != null && id.Length > 0)
            {
                for (var i = 0; i < id.Length; i++)
                {
                    if (string.IsNullOrEmpty(generates))
                    {
                        generates += id[i];
                    }
                    else
                    {
                        generates += "_" + id[i];
                    }
                }
            }

            var q = JsonManager.Create("https://game-server.example/ReversiBeginnerWeb/rest/minigamedata/loadRankingHighMiniGameGrade",
                success, failure, @finally, "grade", grade, "update_date", update_date);
            q.Start();

            return q;
        }

        #endregion

        public static MiniGameData MiniGameData
        {
            get;
            private set;
        }
        private void LoadData()
        {
            LoadMinigameMatchingData(1, 2, 3, (m) =>
                {
                    if (m != null && m.list != null && m.list.Length != 0 && m.list[0] != null)
                    {
                    }
                }
            );
        }
    }
}
