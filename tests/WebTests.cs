using System;
using System.Linq;
using Cross;
using Cross.WebService;
using UnityEngine;
using Xunit;

public class WebTests : GameTest
{
	T Await<T>(Action<Action<T>> call) where T : class
	{
		T answer = null;
		bool done = false;
		call(a => { answer = a; done = true; });
		player.Wait(0.2f);
		Assert.True(done);
		return answer;
	}

	[Fact]
	public void ANewInstallRegistersThenLogsInAndSendsItsCountryAndDailyHistory()
	{
		player.Boot();
		string id = Utility.GenerateId;
		Assert.False(string.IsNullOrEmpty(id));
		Assert.Equal(id, PlayerPrefs.GetString(MainManager.GenerateIdKeySave));
		User status = Await<User>(r => Service.LoadUserStatus(r, null));
		Assert.Equal(id, status.generateId);
		Assert.Equal(Utility.CountryCodeSimOrLanguage, status.countryCode);
		Assert.Contains(player.Server.History, h => h.path == "history/updateUserDailyHistory" && h.form["generateId"] == id);

		// The next start logs in with the stored id instead of registering again.
		player.Boot();
		Assert.Equal(id, Utility.GenerateId);
		Assert.Equal(id, Service.User.generateId);
	}

	[Fact]
	public void TheRemoteSettingsLoadIntoPlayerPrefs()
	{
		Assert.Equal(0, ServerKeyGet.ServerUnityAds1); // not seeded: only the server's table sets it
		player.Boot();
		Assert.Equal(10, ServerKeyGet.ServerUnityAds1);
		Assert.Equal(5, ServerKeyGet.ServerVideoCountLimitLife);
		Assert.Equal(9.99f, PurchaseShopManager.PriceUsArray[2]);
	}

	[Fact]
	public void TheServerTimeIsTheServersClock()
	{
		player.Boot();
		DateTime time = default;
		Service.LoadServerTime(null, null, t => time = t);
		player.Wait(0.1f);
		Assert.InRange(time, DateTime.Now.AddMinutes(-1), DateTime.Now.AddMinutes(1));
	}

	[Fact]
	public void ARankingRowIsInsertedRenamedAndListed()
	{
		player.Boot();
		RankingService.InsertRanking("alice", 3, 2, 7, 1, 0, 0, null, null);
		player.Wait(0.1f);
		RankingService.UpdateName("bob", null, null);
		player.Wait(0.1f);
		Ranking daily = Await<Ranking>(r => RankingService.LoadRankingDaily(r));
		Ranking week = Await<Ranking>(r => RankingService.LoadRankingWeek(r));
		Ranking total = Await<Ranking>(r => RankingService.LoadRankingTotal(r));
		foreach (Ranking list in new[] { daily, week, total })
		{
			Ranking.Status row = Assert.Single(list.list);
			Assert.Equal(("bob", Utility.GenerateId), (row.userName, row.generateId));
		}
		Assert.Equal((3, 2, 7), (week.list[0].score, daily.list[0].daily, total.list[0].total));
	}

	[Fact]
	public void APresentIsListedClaimedAndThenInTheHistory()
	{
		player.Boot();
		const string root = "https://gift.example/ReversiBeginnerWeb/rest/present/";
		GiftWinodw.Data Load(string action, params object[] form)
		{
			GiftWinodw.Data data = null;
			JsonManager.Create(root + action, jo => data = jo.GetJson<GiftWinodw.Data>(), form).Start();
			player.Wait(0.1f);
			return data;
		}
		string id = Utility.GenerateId;
		GiftWinodw.Data list = Load("requestPresentList", "device_id", id);
		Assert.Equal(2, list.list.Length);
		Load("requestPresentItem", "device_id", id, "present_id", list.list[0].id.ToString());
		Assert.Single(Load("requestPresentList", "device_id", id).list);
		GiftWinodw.Data history = Assert.Single(new[] { Load("requestPresentHistory", "device_id", id) });
		Assert.Equal(list.list[0].id, Assert.Single(history.list).id);
		Assert.NotEmpty(history.list[0].presentGetTime);
	}

	[Fact]
	public void TheIncentiveListLoadsAndHistoryPostsReachTheServer()
	{
		player.Boot();
		IncentiveDataObject incentives = Await<IncentiveDataObject>(r => IncentiveService.LoadIncentive(r));
		Assert.Equal("A new game", Assert.Single(incentives.list).title_en);
		ServiceHistory.InsertNormalHistory(Utility.GenerateId, 1, 60, 0, 3, 40, 24, Utility.VersionCode);
		player.Wait(0.1f);
		var row = player.Server.History.Last();
		Assert.Equal(("history/insertNormalHistory", "60", "40"), (row.path, row.form["playTime"], row.form["firstCount"]));
	}

	[Fact]
	public void ARequestToAServerThatDoesNotAnswerFailsThenFinishesAndTheGameGoesOn()
	{
		player.Boot();
		Environment.SetEnvironmentVariable(WWW.BaseAddressVariable, "http://127.0.0.1:9/");
		string calls = "";
		JsonManager.Create(Url.LoadServerTime, jo => calls += "success ", jo => calls += "failure ", jo => calls += "finally", "a", "a").Start();
		player.Wait(0.1f);
		Assert.Equal("failure finally", calls);
		Assert.True(player.Run("show"));
		Assert.Equal("Title", Application.loadedLevelName);
	}
}
