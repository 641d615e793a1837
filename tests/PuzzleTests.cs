/*
 * Checks the puzzle ("tsume") stages. First the stage data itself is verified: stone counts, a
 * full search proving black wins, and the tutorial's moves replayed square by square. Then the
 * stage select and the lives it spends are tested, along with clearing and failing, hints and the
 * tutorial flow. OpenStageSelect enters the stage select from the title. The static Game property
 * finds the current GameController after each scene load.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class PuzzleTests : GameTest
{
	static GameController Game { get { return Object.FindObjectOfType<GameController>(); } }

	[Fact]
	public void EveryPuzzleIsWonByBlackToMoveWithBestPlayAndTheTutorialPlaysAsItsTextsSay()
	{
		// Five difficulty lists, from the easiest to the hardest, each with exactly three stages.
		var lists = new[] { TsumeStageData.stageDataSuperVeryEasy, TsumeStageData.stageDataVeryEasy, TsumeStageData.stageDataEasy, TsumeStageData.stageDataNormal, TsumeStageData.stageDataHard };
		for (int d = 0; d < lists.Length; d++)
		{
			Assert.Equal(3, lists[d].Length);
			foreach (string stage in lists[d])
			{
				bool?[,] board = DataUtil.CreatePanel(stage);
				ReversiUtil.CountReversi(board, out int black, out int white);
				// List d leaves 2 * (d + 1) empty squares: 2 on the easiest list (62 stones) and
				// 10 on the hardest (54 stones).
				Assert.Equal(64 - 2 * (d + 1), black + white);
				// Searches with black to move, depth 99 and the widest alpha-beta window, which
				// covers the whole remaining game. A value above 0 is taken as a black win, and
				// the stage string is the failure message.
				float value = ReversiAIUtil.DeepThink_CreateNodeTree(board, true, 0, 99, float.MinValue, float.MaxValue, black, white, false, new DeepThinkNode());
				Assert.True(value > 0, stage);
			}
		}
		bool?[,] tutorial = DataUtil.CreatePanel(TsumeStageData.stageDataTutorial[0]);
		bool? turn = true;
		// Each pair is a square index and the number of stones it flips. Reverse returns the
		// flipped stones plus the placed one, so square 59 (row 7, column 3) returns 8. The side
		// to move alternates, starting with black.
		foreach ((int square, int taken) in new[] { (59, 7), (31, 3), (1, 1), (3, 1) })
		{
			Assert.Equal(taken + 1, ReversiUtil.Reverse(tutorial, ReversiUtil.direction, new BoardPosition(square / 8, square % 8), turn));
			turn = !turn;
		}
		ReversiUtil.CountReversi(tutorial, out int blackEnd, out int whiteEnd);
		Assert.True(blackEnd > whiteEnd);
		Assert.Equal(TsumeStageData.stageDataVeryEasy[0], TsumeStageData.stageDataTutorial[0]); // "the same stage as stage 1 of the four-move stages"
	}

	void OpenStageSelect()
	{
		Run("call TitleManager.TutorialTumeNo", "wait 1");
		Assert.Equal("TsumeStageSelect", Application.loadedLevelName);
	}

	[Fact]
	public void TheStageListShowsStarsCoversAndBestTimesAndATapSpendsALifeToStart()
	{
		// Stage 1 of the easiest list is cleared with a best time of 65, which the list shows as
		// 01:05.
		Boot(("TsumeStageClearSuperVeryEasy", 1), ("BestScoreSaveSuperVeryEasy1", 65), ("TsumeStarSum", 1));
		OpenStageSelect();
		string shown = player.Show();
		Assert.Contains("mainText: 3", shown);
		Assert.DoesNotContain("mainText: 4", shown); // only the stages that exist
		Assert.Contains("bestTimeText: 01:05", shown);
		// Collects the active StageNode components in the engine's object order, one per shown
		// stage.
		StageNode[] nodes = System.Linq.Enumerable.ToArray(System.Linq.Enumerable.Where(System.Linq.Enumerable.Select(Engine.Objects, g => g.GetComponent<StageNode>()), n => n != null && n.gameObject.activeInHierarchy));
		// Only the cleared first stage has its star. The third is covered, since only stage 1 is
		// cleared and stage 2 is the next open one.
		Assert.Equal(new[] { true, false, false }, System.Array.ConvertAll(nodes, n => ((Component)typeof(StageNode).GetField("starIcon", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(n)).gameObject.activeSelf));
		Assert.Equal(new[] { false, false, true }, System.Array.ConvertAll(nodes, n => ((Component)typeof(StageNode).GetField("cover", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(n)).gameObject.activeSelf));
		// Button index 2 starts stage 2 of the two-move list and spends one life.
		Run("tap \"StartButton\"[2]", "wait 1");
		Assert.Equal("Main", Application.loadedLevelName);
		Assert.Contains("tsumeStageNumText: 2 move / Stage 2", player.Show());
		Assert.Equal(SaveData.LifeMax - 1, SaveData.Life);
	}

	[Fact]
	public void WithNoLivesTheStageDoesNotStartAndTheDialogOpens()
	{
		Boot();
		SaveData.Life = 0;
		// Zero lives with the use time set to now, so the one-minute wait gives none back before
		// the tap.
		SaveData.LifeUseTime = System.DateTime.Now.ToString(System.Globalization.CultureInfo.InvariantCulture);
		OpenStageSelect();
		Run("tap \"StartButton\"[1]", "wait 1");
		Assert.Equal("TsumeStageSelect", Application.loadedLevelName);
		Assert.Contains("NoLifeMessage: No lives left", player.Show());
	}

	[Fact]
	public void ClearingAStageRecordsItsTimeAndGivesALifeBackAndFailingDoesNot()
	{
		Boot();
		OpenStageSelect();
		// Stage 1 of the two-move list opens, and square 0 is the losing first move.
		Run("tap \"StartButton\"[1]", "wait 1", "call \"Panel (0)\".OnPanelClicked", "wait 4");
		Assert.Contains("resultStageText: FAILURE", player.Show());
		Assert.Contains("AdController.show(InterstitialStage2Te, 4)", log.ToString()); // a two-move stage's placement and its row's network
		Assert.Equal(SaveData.LifeMax - 1, SaveData.Life);
		// The retry costs another life. Square 61 followed by square 0 wins the stage.
		Run("call GameController.TsumeStageRetry", "wait 1", "call \"Panel (61)\".OnPanelClicked", "wait 3", "call \"Panel (0)\".OnPanelClicked", "wait 3");
		string shown = player.Show();
		Assert.Contains("resultStageText: SUCCESS!!", shown);
		Assert.Equal(1, StageSelectManager.StageClear);
		// The recorded time for stage 1 is at least 1 and at most 10.
		Assert.InRange(SaveData.BestScoreLoad(1), 1, 10);
		Assert.Equal(SaveData.LifeMax - 1, SaveData.Life); // spent on the retry, given back on the clear
		Run("call GameController.TsumeStageNext", "wait 1");
		Assert.Contains("Stage 2", player.Show());
		Assert.Equal(SaveData.LifeMax - 2, SaveData.Life);
	}

	[Fact]
	public void NextStageAndRetryNeedALife()
	{
		Boot();
		OpenStageSelect();
		Run("tap \"StartButton\"[1]", "wait 1");
		// Lives are removed only after the stage has started. TsumeStageNext then refuses, and the
		// stage number stays 1.
		SaveData.Life = 0;
		Run("call GameController.TsumeStageNext", "wait 1");
		Assert.Contains("NoLifeMessage: No lives left", player.Show());
		Assert.Equal(1, GameController.TsumeStageNumber);
	}

	[Fact]
	public void AHintBoughtWithDiamondsBlinksTheWinningMoveAndTheCountStaysAtZero()
	{
		PlayerPrefs.SetInt("SituationPrint", 1); // the situation display off hides only its text
		Boot();
		SaveData.Diamond = 30;
		OpenStageSelect();
		// Opening the hint with no hints held brings up the dialog that sells a hint for diamonds.
		Run("tap \"StartButton\"[1]", "wait 2", "call GameController.HintButton");
		Assert.Contains("priceText: ", player.Show()); // the hint's dialog opened
		Run("call \"HintExchange\".DiamondExchange", "wait 2");
		// The exchange cost 10 of the 30 diamonds, and stage 1 is recorded as answered.
		Assert.Equal(20, SaveData.Diamond);
		Assert.Contains("hintCountText: 0", player.Show());
		Assert.Equal(1, SaveData.AnswerStageLoad(1));
		// Blinking is checked by sampling the hint image of winning square 61, waiting half a
		// second and comparing.
		bool before = Game.panels[61].hintBackImage.enabled;
		Run("wait 0.5");
		Assert.NotEqual(before, Game.panels[61].hintBackImage.enabled); // the winning square blinks
		Assert.True(Game.panels[0].hintBackImage.enabled); // the losing one doesn't
	}

	[Fact]
	public void AHeldHintInAPuzzleCostsOneHint()
	{
		// Ten hints held; the hint taken in the stage leaves nine.
		Boot(("HitHaveSave", 10)); // fewer would become diamonds at the title
		OpenStageSelect();
		Run("tap \"StartButton\"[1]", "wait 2", "call GameController.HintInput", "wait 2");
		Assert.Equal(9, SaveData.HitHaveKey);
	}

	[Fact]
	public void TheTutorialRunsItsStepsToItsEnd()
	{
		Boot();
		Run("call TitleManager.OnStageSelectButtonClicked", "call TitleManager.TutorialTumeYes", "wait 1");
		Assert.Contains("tsumeStageNumText: Tutorial", player.Show());
		// Fourteen rounds of the big-button tap and the user tap run the tutorial through. The
		// game then returns to the stage select and records the tutorial as shown.
		for (int i = 0; i < 14; i++) Run("call GameController.TutorialBigButtonTap", "wait 1", "call GameController.TutorialUsetTap", "wait 2");
		Assert.Equal("TsumeStageSelect", Application.loadedLevelName);
		Assert.Equal(1, SaveData.TsumeTutorialShown);
	}

	[Fact]
	public void LivesComeBackOverTimeAndOnResume()
	{
		Boot();
		OpenStageSelect();
		SaveData.Life = 5;
		// The last use is set 2.5 repair periods in the past, so two lives come back (5 to 7) and
		// half a period is left on the timer.
		SaveData.LifeUseTime = System.DateTime.Now.AddSeconds(-2.5 * ServerKeyGet.ServerNewLifeRepairTime).ToString(System.Globalization.CultureInfo.InvariantCulture);
		Run("wait 0.1");
		Assert.Equal(7, SaveData.Life);
		Assert.Contains("lifeNumText: 7", player.Show());
		Assert.Matches("lifeRestTimeText: (10:00|09:5[0-9])", player.Show()); // half the repair time is left
	}
}
