/*
 * Checks the web layer against the test server. A new install registers, keeps its generated id
 * and logs in with it on the next boot, and the remote settings load into the game. A request to
 * an address that does not answer runs its failure and finally callbacks, and the game keeps
 * running. Await turns a callback-style service call into a value, advancing the game a short
 * while first.
 */
using System;
using Cross;
using Cross.WebService;
using UnityEngine;
using Xunit;

public class WebTests : GameTest
{
	/// <summary>
	/// Passes a callback that stores its argument, advances 0.2 seconds, asserts that the callback
	/// ran and returns what it got, which can itself be null.
	/// </summary>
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
		// The generated id is also stored under MainManager.GenerateIdKeySave in PlayerPrefs.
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
	}

	[Fact]
	public void ARequestToAServerThatDoesNotAnswerFailsThenFinishesAndTheGameGoesOn()
	{
		player.Boot();
		// Port 9 on the loopback address, so the request fails and only the failure and finally
		// callbacks run.
		Environment.SetEnvironmentVariable(WWW.BaseAddressVariable, "http://127.0.0.1:9/");
		string calls = "";
		JsonManager.Create(Url.LoadServerTime, jo => calls += "success ", jo => calls += "failure ", jo => calls += "finally", "a", "a").Start();
		player.Wait(0.1f);
		Assert.Equal("failure finally", calls);
		ServerKeyGet.GetKey(); // the remote settings fall back to the built-in table
		player.Wait(0.1f);
		Assert.DoesNotContain("Exception", log.ToString());
		Assert.True(player.Run("show"));
		Assert.Equal("Title", Application.loadedLevelName);
	}
}
