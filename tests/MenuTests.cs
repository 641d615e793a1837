/*
 * Checks the title, settings, record, achievement, help, review and notification flows, all driven
 * through the scripted player. Boot runs past the first-run defaults with English set, and plain
 * player.Boot runs the first run itself. The tests move between scenes with "call" commands and
 * "wait" steps. Then they read the dumped screen text, the log, PlayerPrefs and some fields of
 * scene objects. Field uses reflection to reach private members such as images and their sprite
 * names.
 */
using System.IO;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : GameTest
{
	/// <summary>
	/// Looks up an instance field of the given name, public or not, and casts its value to T. A
	/// wrong name makes GetField return null, and the GetValue call then throws.
	/// </summary>
	static T Field<T>(object owner, string name)
	{
		return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(owner);
	}

	[Fact]
	public void TheFirstRunSetsDefaultsAndTheTitleShowsItsLanguagesLogoAndMenu()
	{
		player.Boot();
		// A first run without presets stores isInitialized 1, black as human (0), white as CPU
		// level 1, and cpValidMove 1.
		Assert.Equal((1, 0, 1, 1), (PlayerPrefs.GetInt("isInitialized"), PlayerPrefs.GetInt("blackPlayer"), PlayerPrefs.GetInt("whitePlayer"), PlayerPrefs.GetInt("cpValidMove")));
		Assert.Equal(1, PlayerPrefs.GetInt("isJapanese")); // the machine's language is not Japanese
		Assert.Equal("titleLogoSpriteEN", Field<Image>(Object.FindObjectOfType<TitleManager>(), "titleLogoImage").sprite.name);
		Assert.Contains("PlayButton: Play", player.Show());
		Assert.Contains("version " + Application.version, player.Show());
		// In these tests isJapanese 0 means Japanese. A title reload then shows the Japanese
		// button text and the JP logo.
		PlayerPrefs.SetInt("isJapanese", 0);
		Run("call SceneChanger.SceneChangeStart Title", "wait 1");
		Assert.Contains("PlayButton: 対戦", player.Show());
		Assert.Equal("titleLogoSpriteJP", Field<Image>(Object.FindObjectOfType<TitleManager>(), "titleLogoImage").sprite.name);
	}

	[Fact]
	public void TheBackKeyOnTheTitleAsksAndQuits()
	{
		Boot();
		Run("back", "wait 0.1");
		Assert.Contains("AppEndMessage: Quit the game?", player.Show());
		Run("call EscapeButtonController.OnCancelButtonCall", "wait 0.1");
		Assert.DoesNotContain("AppEndMessage", player.Show());
		Run("back", "wait 0.1");
		// The exit button ends the app. player.Run reports false for that call, and player.Quit is
		// set.
		Assert.False(player.Run("call EscapeButtonController.OnExitButtonCall"));
		Assert.True(player.Quit);
	}

	[Fact]
	public void ANewerVersionOnTheServerOpensTheUpdateDialog()
	{
		string data = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
		// Copies the server's data.json into a temporary file, raising int01 of the row with id 11
		// from 1 to 2. The test server reads that copy, and the copy is deleted once boot has read
		// it.
		File.WriteAllText(data, File.ReadAllText(Path.Combine(System.AppContext.BaseDirectory, "Server", "data.json")).Replace("{\"id\":11,\"int01\":1,", "{\"id\":11,\"int01\":2,"));
		player.Server = new Server.GameServer(null, data);
		Boot();
		File.Delete(data);
		Assert.Contains("NewVersionMessage: A new version is out", player.Show());
	}

	[Fact]
	public void TheUrlButtonsOpenTheServersAddresses()
	{
		Boot();
		Run("call OpenOriginalURL.Open", "call OpenUrlServerKey.Open");
		Assert.Contains("OpenURL: market://details?id=com.obveza.reversir2", log.ToString());
		Assert.Contains("OpenURL: market://details?id=com.obveza.numberplace", log.ToString());
	}

	[Fact]
	public void EachSettingIsReadBackByTheGame()
	{
		Boot();
		Run("call ButtonController.OnSetingButtonClicked", "wait 1");
		// The Japanese toggle is only tapped later, after the seat swap. The three dropdown sets
		// put black on 0, white on CPU 7 and the animation speed on item 2.
		Run("tap SituationPrint", "tap HumanValidMove", "tap RandomFirstMove", "tap BoardColor2", "tap BGM", "tap SE",
			"call \"BlackPlayer Dropdown\".set_value 0", "call \"WhitePlayer Dropdown\".set_value 7", "call \"AnimationSpeed Dropdown\".set_value 2");
		// Reverse swaps the two seats, which gives the (7, 0) read back below. Tapping Japanese
		// then reloads the settings scene in Japanese.
		Run("call ReversePlayerSetting.Reverse", "tap Japanese", "wait 1");
		Assert.Contains("[x] Japanese", player.Show());
		Assert.Contains("dropdownLabel: プレイヤー", player.Show()); // the scene came back in Japanese
		Assert.Equal((1, 1), (SoundManager.instance.bgmState, SoundManager.instance.seState));
		PlayerPrefs.SetInt("RandomFirstMove", 1); // the coin flip is read back below, without its chance
		Run("call ButtonController.OnTitleButtonClicked", "wait 1", "call ButtonController.OnPlayButtonClicked", "wait 1");
		GameController game = Object.FindObjectOfType<GameController>();
		Assert.Equal((7, 0), (game.gameValue.blackPlayer, game.gameValue.whitePlayer));
		Assert.DoesNotContain("Music: MainBGM", log.ToString()); // the music is off
		Assert.False(game.gameValue.situationPrint);
		Assert.Equal(1, game.gameValue.humanValidMove);
		// Animation speed item 2 is read back as a rate of 0.
		Assert.Equal(0f, game.animationSpeedRate);
		Assert.Equal(0, game.gameValue.isJapanese);
		Assert.Equal("boardSprites (2)", Field<Image[]>(game, "boardImage")[0].sprite.name);
	}

	[Fact]
	public void TheTitleAndTheGameStartTheirMusic()
	{
		// The game boots with BGM off, so the title logs no music until the toggle is tapped in
		// the settings scene.
		Boot(("BGM", SoundManager._off));
		Assert.DoesNotContain("Music: TitleBGM", log.ToString());
		Run("call ButtonController.OnSetingButtonClicked", "wait 1", "tap BGM");
		Assert.Contains("Music: TitleBGM", log.ToString()); // turned on: the music of the scene it was off in
		Run("call ButtonController.OnTitleButtonClicked", "wait 1", "call ButtonController.OnPlayButtonClicked", "wait 1");
		Assert.Contains("Music: MainBGM", log.ToString());
	}

	[Fact]
	public void TheServersDialogShowsAtTheTitleAndItsButtonClosesIt()
	{
		Boot();
		Assert.Contains("title: News", player.Show());
		Run("call ServerDataDialogUGUI.OnLeftButton");
		Assert.DoesNotContain("title: News", player.Show());
	}

	[Fact]
	public void TheRandomFirstMoveSwapsTheSeatsAboutHalfTheTime()
	{
		// A human as black against CPU level 3 as white, with RandomFirstMove 0 so a coin flip may
		// swap the seats.
		Boot(("RandomFirstMove", 0), ("blackPlayer", 0), ("whitePlayer", 3));
		int swaps = 0;
		for (int i = 0; i < 20; i++)
		{
			Run("call ButtonController.OnPlayButtonClicked", "wait 1");
			// A swap is counted when the CPU level ends up as black.
			if (Object.FindObjectOfType<GameController>().gameValue.blackPlayer == 3) swaps++;
			Run("call ButtonController.OnTitleButtonClicked", "wait 1");
			// Each round restores both seats, so every game starts from the same setup.
			PlayerPrefs.SetInt("blackPlayer", 0);
			PlayerPrefs.SetInt("whitePlayer", 3);
		}
		// Over 20 games, both 0 and 20 swaps would fail; anything from 2 to 18 passes.
		Assert.InRange(swaps, 2, 18);
	}

	[Fact]
	public void TheRecordAndTheAchievementsShowTheGamesPlayedAndTheRecordResets()
	{
		// One won game against CPU level 2 is the record that the record screen and the
		// achievements then show.
		WinFreeGame(2);
		Run("call EscapeManeger.OnExitButtonClicked", "wait 1", "call ButtonController.OnRecordButtonClicked", "wait 1");
		Assert.Contains("Cell 2-1: 1", player.Show()); // level 2: one win
		Assert.Contains("Cell 17-1: 1", player.Show());
		Run("call ButtonController.OnTitleButtonClicked", "wait 1", "call ButtonController.OnAchieveButtonClicked", "wait 1");
		string achievements = player.Show();
		Assert.Contains("titleText: CPU level2 to 5times victory", achievements);
		Assert.Contains("progressText: 1/5", achievements);
		// The reset is confirmed through the dialog, after which the level 2 cell reads 0 again.
		Run("call ButtonController.OnRecordButtonClicked", "wait 1", "call EscapeManeger.OnResetConfirmButtonClicked", "wait 0.1");
		Assert.Contains("ResetMessage: Reset the record?", player.Show());
		Run("call EscapeButtonController.OnResetRecordButtonCall", "wait 1");
		Assert.Contains("Cell 2-1: 0", player.Show());
		PlayerPrefs.SetInt("whitePlayer", 0); // a game between two humans
		Run("call ButtonController.OnTitleButtonClicked", "wait 1", "call ButtonController.OnPlayButtonClicked", "wait 1");
		Position(Object.FindObjectOfType<GameController>(), (0, 0, true), (0, 1, false), (7, 6, true), (7, 7, true));
		Tap(2);
		Run("wait 2");
		// A human-versus-human win is still counted, under GetWinCount(0).
		Assert.Equal(1, AchiveManager.GetWinCount(0));
	}

	[Fact]
	public void TheHelpPagesTurnInBothLanguages()
	{
		Boot();
		Run("call ButtonController.OnPlayButtonClicked", "wait 1");
		Assert.Contains("ruleText: Reversi is a fighting game", player.Show());
		// Going back one page from the first rule page wraps around to page 5 of 5.
		Run("call HelpManager.RuleCountChange -1");
		Assert.Contains("pageText: 5/5", player.Show());
		Assert.Contains("ruleText: It will eventually come to an end", player.Show());
		PlayerPrefs.SetInt("isJapanese", 0);
		Run("call SceneChanger.SceneChangeStart Main", "wait 1");
		Assert.Contains("ruleText: リバーシとは", player.Show());
	}

	[Fact]
	public void TheBackKeyLeavesEachScreen()
	{
		Boot();
		// Each of the five screens is opened from the title, left with the back key, and must come
		// back to the Title scene.
		foreach (string open in new[] { "ButtonController.OnSetingButtonClicked", "ButtonController.OnRecordButtonClicked", "ButtonController.OnPlayButtonClicked", "ButtonController.OnAchieveButtonClicked", "TitleManager.TutorialTumeNo" })
		{
			Run("call " + open, "wait 1", "back", "wait 1");
			Assert.Equal("Title", Application.loadedLevelName);
		}
	}

	[Fact]
	public void TheReviewDialogsRateOrSendFeedbackByMail()
	{
		Boot();
		// RateDebug opens the first review dialog. Its upper button leads to the rating dialog,
		// whose upper button sets isAppReview and opens the store page.
		Run("call ButtonController.OnPlayButtonClicked", "wait 1", "call GameController.RateDebug", "wait 0.1");
		Assert.Contains("mainText: Enjoying Reversi News?", player.Show());
		Run("call \"firstDialog\".UpperButtonPush", "wait 0.1");
		Assert.Contains("mainText: How about a rating on the GooglePlay, then?", player.Show());
		Run("call \"secondDialog\".UpperButtonPush", "wait 0.1");
		Assert.Equal(1, PlayerPrefs.GetInt("isAppReview"));
		Assert.Contains("OpenURL: market://details?id=com.obveza.reversir2", log.ToString());

		// This time the first dialog's lower button leads to the third dialog, and its upper
		// button opens the feedback form.
		Run("call GameController.RateDebug", "wait 0.1", "call \"firstDialog\".DownerButtonPush", "call \"thirdDialog\".UpperButtonPush", "wait 0.1");
		Run("call FeedBackManager.OpenMailer");
		// With no address entered, OpenMailer only shows the error label.
		Assert.Contains("errorLabel: Please enter the Gmail.", player.Show());
		// Topic toggle 1 is chosen and an address is entered; the next OpenMailer writes the
		// escaped mail link to the log.
		Run("call FeedBackManager.OnValueChengeToggle 1", "call \"gmailInputField\".set_text someone@example.com", "call FeedBackManager.OpenMailer");
		Assert.Contains("%E3%80%90Other%E3%80%91&body=Please%20type%20anything", log.ToString()); // the chosen topic's subject and description
		Assert.Contains("someone%40gmail.com", log.ToString());
	}

	[Fact]
	public void NotificationsAreScheduledOnPauseAndQuitPerTheSettingsAndCancelledOnResume()
	{
		Boot();
		// Three lives, last spent just now, make the life-recovery notice due when the game
		// pauses.
		SaveData.Life = 3;
		SaveData.LifeUseTime = System.DateTime.Now.ToString(System.Globalization.CultureInfo.InvariantCulture);
		// NoticeDivine 0 switches the lottery notice off, even with a lottery time set.
		SaveData.NoticeDivine = 0;
		SaveData.DivineTime = System.DateTime.Now.ToString(System.Globalization.CultureInfo.InvariantCulture); // as the lottery sets it
		// The log is cleared so that only what the pause schedules gets checked.
		log.GetStringBuilder().Clear();
		Run("pause");
		string scheduled = log.ToString();
		Assert.Contains("setNotificationSchedule(2, ライフが回復しました！", scheduled); // lives are short: the life notice
		Assert.DoesNotContain("setNotificationSchedule(0,", scheduled); // the lottery notice is off
		Run("resume");
		Assert.Contains("cancelNotificationAll()", log.ToString());
		log.GetStringBuilder().Clear();
		// The quit command's result is not asserted. Only the scheduling it logs is checked.
		player.Run("quit");
		Assert.Contains("setNotificationSchedule(", log.ToString());
	}
}
