/*
 * Plays the game end to end through GameTest: Boot starts it, Run executes steps such as "call
 * Target.Method args" and "wait seconds", player.Show() gives the texts on screen and log holds
 * the printed output. Each test then checks SaveData and those texts for the login bonus, video
 * and interstitial rewards, diamond exchanges and the shop, gifts, incentives and the ranking.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using UnityEngine;
using Xunit;

public class DiamondTests : GameTest
{
	[Fact]
	public void TheLoginBonusPaysOncePerDayByTheServersClock()
	{
		// The thread's culture is kept here and set back after the runs, so the day saved while
		// booting under de-DE is read back under en-US.
		CultureInfo region = CultureInfo.CurrentCulture;
		CultureInfo.CurrentCulture = new CultureInfo("de-DE");
		Boot();
		Assert.Equal(ServerKeyGet.ServerNewLoginBonusLoad(1), SaveData.Diamond);
		Assert.Equal((1, 1), (LoginBonusManager.TotalLogin, LoginBonusManager.ContinuousLogin));
		Assert.Contains("coinGetText: You got 1 Coin !", player.Show());
		CultureInfo.CurrentCulture = new CultureInfo("en-US"); // the device's region changed: the saved days still read
		Run("call SceneChanger.SceneChangeStart Title", "wait 1");
		CultureInfo.CurrentCulture = region;
		Assert.DoesNotContain("Exception", log.ToString());
		Assert.Equal(1, SaveData.Diamond); // the same day pays nothing more
		// Moving the saved day back by one, written in invariant format, makes the next Title load
		// count as a new consecutive day, so total and continuous logins both reach 2.
		LoginBonusManager.LoginBonusGetDate = System.DateTime.Now.AddDays(-1).ToString(CultureInfo.InvariantCulture);
		Run("call SceneChanger.SceneChangeStart Title", "wait 1");
		Assert.Equal((2, 2), (LoginBonusManager.TotalLogin, LoginBonusManager.ContinuousLogin));
		Assert.Equal(1 + ServerKeyGet.ServerNewLoginBonusLoad(2), SaveData.Diamond);
		Run("call LoginBonusManager.VideoShow", "wait 0.1");
		Assert.Equal(3, SaveData.Diamond); // the video bonus
	}

	[Fact]
	public void TheLotteryDrawsACardAfterAVideoAndThenWaits()
	{
		Boot();
		int before = SaveData.Diamond;
		Run("call DivineManager.VideoShow", "wait 0.5", "call \"DivineCard 1\".DivineButton", "wait 3");
		Assert.Contains(SaveData.Diamond - before, new[] { 5, 3, 2, 1 });
		Assert.Contains("itemNumText: +" + (SaveData.Diamond - before), player.Show());
		// The countdown must read between 7:59:50 and 7:59:59, with or without a leading zero, so
		// it started within the few seconds of the steps just run.
		Assert.Matches("videoRestNumUILabel: 0?7:59:5[0-9]", player.Show());
	}

	[Fact]
	public void RewardedVideosGiveAHintAndALife()
	{
		Boot();
		Run("call ButtonController.OnPlayButtonClicked", "wait 2", "call GameController.VideoShow", "wait 0.5");
		GameController game = Object.FindObjectOfType<GameController>();
		Assert.Contains(game.panels, p => p.valueNumberText.text != ""); // the hint is shown
		Run("call ButtonController.OnTitleButtonClicked", "wait 1", "call TitleManager.TutorialTumeNo", "wait 1");
		SaveData.Life = 3;
		Run("call LifeVideoManager.VideoShow", "wait 0.5");
		Assert.Equal(4, SaveData.Life);
	}

	[Fact]
	public void EachInterstitialsResultComesBackFromTheAdLibraryByItsOwnId()
	{
		Boot();
		var shown = new List<string>();
		// Both callbacks have run by the next line with no wait step in between, so each result
		// arrives during its Show call.
		MainManager.ShowInterstitial(r => shown.Add("Interstitial " + r));
		MainManager.ShowInterstitialStage(r => shown.Add("InterstitialStage " + r));
		Assert.Equal(new[] { "Interstitial True", "InterstitialStage True" }, shown);
	}

	[Fact]
	public void DiamondsRefillLivesOpenTheShopWhenShortAndOldHintsBecomeDiamonds()
	{
		SaveData.HitHaveKey = 3;
		Boot();
		// With three saved hints, the 30 is 10 diamonds per hint, on top of the login bonus of 1.
		Assert.Equal(1 + 30, SaveData.Diamond); // the login bonus and three old hints
		Assert.Equal(0, SaveData.HitHaveKey);
		Run("call TitleManager.TutorialTumeNo", "wait 1");
		SaveData.Life = 2;
		Run("call LifeSet.LifeUseDialogOpenButton", "call \"LifeExchange\".DiamondExchange");
		// The exchange adds LifeMax lives to the 2 set above and takes ServerNewPriceLife from the
		// 31 diamonds.
		Assert.Equal((2 + SaveData.LifeMax, 31 - ServerKeyGet.ServerNewPriceLife), (SaveData.Life, SaveData.Diamond));
		SaveData.Diamond = 0;
		Run("call \"LifeExchange\".DiamondExchange");
		Assert.Contains("priceNumText: $9.99", player.Show()); // the shop opened
	}

	[Fact]
	public void TheShopsPurchaseIsRefusedUnpaidAndCreditsWhenPaid()
	{
		Boot(("isJapanese", 0));
		Run("call TitleManager.TutorialTumeNo", "wait 1");
		SaveData.Diamond = 0;
		Run("call \"LifeExchange\".DiamondExchange", "wait 0.1");
		Assert.Contains("priceNumText: ￥1200", player.Show());
		Run("call \"Product 3\".PurchaseButton");
		Assert.Contains("PurchaseFailureMessage: 購入できませんでした", player.Show());
		Assert.Equal(0, SaveData.Diamond);
		// The finally sets the store back to refusing, so a failing purchase here leaves no paid
		// answer behind for later tests.
		Billing.Store.AnswerPaid = true;
		try { Run("call \"Product 3\".PurchaseButton"); }
		finally { Billing.Store.AnswerPaid = false; }
		Assert.Contains("PurchaseSuccessMessage: 購入しました", player.Show());
		// Diamonds were 0 before the purchase, so the balance equals the third product's amount,
		// at index 2 of GetArray.
		Assert.Equal(PurchaseShopManager.GetArray[2], SaveData.Diamond);
	}

	[Fact]
	public void AGiftIsClaimedCreditedAndThenInTheHistory()
	{
		Boot();
		int before = SaveData.Diamond;
		Run("call \"GiftIndex(Clone)\"[1].OnClick", "wait 1");
		Assert.Equal(before + 10, SaveData.Diamond);
		// The claimed gift's text leaves the list and shows up only once the history is fetched.
		Assert.DoesNotContain("textLabel: Welcome!", player.Show());
		Run("call GiftWinodw.GetHistory", "wait 1");
		Assert.Contains("textLabel: Welcome!", player.Show());
	}

	[Fact]
	public void AnIncentiveIsOfferedAndYesOpensItsAddressOnce()
	{
		IncentiveManager.IncentiveShownFlg = false; // as at the app's start
		Boot();
		Assert.Contains("titleText: A new game", player.Show());
		Run("call IncentiveManager.NoButton");
		Assert.Equal((int)CrossConst.IncentiveRecordType.TemporarilyClosed, IncentiveManager.IncentiveGetLoad(1));
		IncentiveManager.IncentiveShownFlg = false;
		// Each load resets the shown flag, so only the record's interval decides: loads 1 and 2
		// skip the offer and load 3 shows it again.
		for (int load = 1; load <= 3; load++)
		{
			Run("call SceneChanger.SceneChangeStart Title", "wait 1");
			Assert.Equal(load == 3, player.Show().Contains("titleText: A new game")); // back after interval_volume loads
			IncentiveManager.IncentiveShownFlg = false;
		}
		int diamonds = SaveData.Diamond;
		Run("call IncentiveManager.YesButton");
		Assert.Equal(diamonds + 10, SaveData.Diamond); // its volume, as the Coin type grants
		Assert.Contains("OpenURL: market://details?id=com.obveza.numberplace", log.ToString());
		Assert.Equal((int)CrossConst.IncentiveRecordType.Received, IncentiveManager.IncentiveGetLoad(1));
	}

	[Fact]
	public void TheRankingRegistersANameListsTheRowAndRenamesIt()
	{
		PlayerPrefs.SetString(RankingManager.RankingLastLoginDaySave, System.DateTime.Now.AddDays(-7).ToString(CultureInfo.InvariantCulture));
		// A week count of 5 is saved for level 3 before the win. The older last-login day starts a
		// new week, so the win leaves both counts at 1.
		RankingManager.RankingWeekRecord(3, 5);
		WinFreeGame(3);
		Assert.Equal((1, 1), (RankingManager.RankingDailyLoad(3), RankingManager.RankingWeekLoad(3))); // a new week began, and the win counts for the lists
		Assert.Equal(System.DayOfWeek.Monday, System.DateTime.Parse(Cross.WebService.RankingService.LastWeekDate()).DayOfWeek); // the week's list starts on its Monday
		Run("call ButtonController.OnTitleButtonClicked", "wait 1", "call ButtonController.OnRankingButtonClicked", "wait 1");
		Assert.Contains("RegisterMessage: Register your name", player.Show());
		Run("call \"registerInputField\".set_text Alice", "call RankingManager.NameRegistration", "wait 1");
		string daily = player.Show();
		Assert.Contains("nameText: Alice", daily);
		Assert.Contains("scoreText: CPU Level3 to / 1 times victory", daily);
		Run("call RankingManager.TotalButton", "wait 1");
		Assert.Contains("nameText: Alice", player.Show());
		Run("call RankingManager.NameChangeWindowOpen", "call \"inputField\".set_text Bob", "call RankingManager.NameSetButton", "wait 1");
		Assert.Contains("nameText: Bob", player.Show());
		RankingManager ranking = Object.FindObjectOfType<RankingManager>();
		ranking.WeekButton(); ranking.DailyButton(); // a second tab before the first one's answer
		Run("wait 1");
		// Splitting on the row text gives 2 parts only when "nameText: Bob" appears once, so the
		// two requests did not both fill the list.
		Assert.Equal(2, player.Show().Split("  nameText: Bob").Length); // one list's row
	}
}
