/*
 * Checks the CPU and special stage tabs. OpenStages goes to the Stage scene on a tab, and
 * StartStage starts the nth shown stage node and returns the screen text of its start dialog. Win
 * replaces the board with one where the human's single move removes the CPU's last stone and ends
 * the game. The tests then read the clear counters, the end dialog's right button, and the stage
 * number carried into the next game.
 */
using UnityEngine;
using Xunit;

public class StageTests : GameTest
{
	static GameController Game { get { return Object.FindObjectOfType<GameController>(); } }

	/// <summary>
	/// Goes to the stage scene and switches to the tab given by number, 0 for CPU stages and 1 for
	/// special stages in these tests.
	/// </summary>
	void OpenStages(int tab)
	{
		Run("call EscapeManeger.ReturnStageSelect", "wait 1", "call StageRootManager.ChengeTab " + tab);
		Assert.Equal("Stage", Application.loadedLevelName);
	}

	/// <summary>Starts the nth stage of the open tab and waits out its start dialog.</summary>
	string StartStage(int n)
	{
		Run("call \"CPULevelStageNode(Clone)\"[" + n + "].StartStage", "wait 1");
		string dialog = player.Show();
		Run("wait 4");
		Assert.Equal("Main", Application.loadedLevelName);
		return dialog;
	}

	/// <summary>The human, to move, takes the CPU's last stone.</summary>
	void Win()
	{
		GameController game = Game;
		// When the human is not black, the CPU is black and moves first, so the test waits out
		// that move before replacing the board.
		bool human = game.gameValue.blackPlayer == 0;
		if (!human) Run("wait 5"); // the CPU opens as black
		// The human gets three stones and the CPU only the one at (0,1), which the move to (0,2)
		// flips, so the CPU has no stones left.
		Position(game, (0, 0, human), (0, 1, !human), (7, 6, human), (7, 7, human));
		Tap(2);
		Run("wait 2");
		Assert.True(game.gameValue.isEnd);
	}

	[Fact]
	public void AStageStaysCoveredUntilTheOneBeforeIsCleared()
	{
		// With StageClear 2, stages 1 to 3 are open, and the covers start at stage 4.
		Boot(("StageClear", 2));
		OpenStages(0);
		var covers = new bool[5];
		for (int i = 0; i < 5; i++)
			covers[i] = Named("CPULevelStageNode(Clone)", i).transform.Find("cover Panel/cover").gameObject.activeSelf;
		Assert.Equal(new[] { false, false, false, true, true }, covers);
	}

	static GameObject Named(string name, int index)
	{
		// Returns the index-th active object with this name, in the engine's object order.
		// ElementAt throws when there are fewer.
		return System.Linq.Enumerable.ElementAt(System.Linq.Enumerable.Where(Engine.Objects, g => g.name == name && g.activeInHierarchy), index);
	}

	[Fact]
	public void AWonCpuStageIsClearedAndTheNextStageStartsFromTheDialog()
	{
		Boot();
		OpenStages(0);
		Assert.Contains("stageText: Stage 1", StartStage(1));
		Assert.Equal((0, 1), (Game.gameValue.blackPlayer, Game.gameValue.whitePlayer));
		Win();
		Assert.Equal(1, ReversiCPUStageManager.StageClear);
		Assert.Contains("stageRightButtonText: NextStage", player.Show());
		Run("call GameEndDialog.StageRightButtonPush", "wait 5");
		Assert.Equal(2, ReversiSingleton.instance.gameSetupInfo.nowStageNum);
		// The next stage starts with the colours swapped: the CPU (level 1) as black and the human
		// as white.
		Assert.Equal((1, 0), (Game.gameValue.blackPlayer, Game.gameValue.whitePlayer));
	}

	[Fact]
	public void ALostStageOffersARetryOfTheSameStage()
	{
		Boot(("StageClear", 3));
		OpenStages(0);
		StartStage(3);
		// After black's move neither side can move, and white has more stones.
		Position(Game, (0, 0, true), (0, 1, false), (7, 4, false), (7, 5, false), (7, 6, false), (7, 7, false));
		Tap(2);
		Run("wait 2");
		Assert.Contains("stageRightButtonText: Retry", player.Show());
		Run("call GameEndDialog.StageRightButtonPush", "wait 5");
		Assert.Equal(3, ReversiSingleton.instance.gameSetupInfo.nowStageNum);
		// The loss leaves the clear counter at 3, and the retry reopens stage 3.
		Assert.Equal(3, ReversiCPUStageManager.StageClear);
	}

	[Fact]
	public void ASpecialStageCarriesItsNumberToTheCaptionTheClearAndTheNextStage()
	{
		Boot();
		OpenStages(1);
		string dialog = StartStage(1);
		Assert.Contains("stageText: Stage 1", dialog);
		Assert.Contains("text: Whether victory to the CPU level 2", dialog);
		Win();
		Assert.Equal(1, ReversiSpecialStageManager.StageClear);
		Assert.Contains("stageRightButtonText: NextStage", player.Show());
		Run("call GameEndDialog.StageRightButtonPush", "wait 1");
		Assert.Equal(2, ReversiSingleton.instance.gameSetupInfo.nowStageNum);
		Assert.Contains("stageText: Stage 2", player.Show());
	}
}
