/*
 * Plays free games through the scripted player and checks what the game shows and stores.
 * StartGame from the shared base boots with the two seat settings (0 a human, any other value a
 * CPU level) and opens the Main scene. Tap presses a panel by its index, row * 8 + col.
 * player.Wait advances the game by the given seconds before the asserts read board arrays, stone
 * counts, label text, PlayerPrefs, the server's request history or the log. Position replaces the
 * board to set up a pass or a one-move win.
 */
using UnityEngine;
using Xunit;

public class FreeGameTests : GameTest
{
	[Fact]
	public void AHumanMoveFlipsAndHandsTheTurnOver()
	{
		GameController game = StartGame(0, 0);
		Assert.True(game.putEnabled[2, 3]);
		Assert.False(game.putEnabled[2, 2]);
		// Index 2 * 8 + 3 is row 2, column 3, the square asserted legal just above; black there
		// flips (3,3), so the counts go from 2–2 to 4–1.
		Tap(2 * 8 + 3);
		player.Wait(1f);
		Assert.Equal(true, game.originalBoard[3, 3]);
		Assert.Equal((4, 1), (game.gameValue.C_Black, game.gameValue.C_White));
		Assert.Contains("MessageLabel: White's Turn", player.Show());
		Assert.Contains("C_BlackLabel: :4", player.Show());
		Assert.True(game.putEnabled[2, 2]); // white's moves are marked now
	}

	[Fact]
	public void TheLegalMoveMarkersFollowTheSettingForTheSideToMove()
	{
		StartGame(0, 0);
		// With the default settings the board dump marks black's legal squares with "*"; after
		// humanValidMove is set to 1 and Main reloads, no "*" is left after the "marker):" part.
		Assert.Contains("...*....", player.Show());
		PlayerPrefs.SetInt("humanValidMove", 1);
		Run("call SceneChanger.SceneChangeStart Main", "wait 1");
		Assert.DoesNotContain("*", player.Show().Split("marker):")[1]);
	}

	[Theory]
	[InlineData(1)]
	[InlineData(12)]
	public void TheCpuReplies(int level)
	{
		GameController game = StartGame(0, level);
		Tap(2 * 8 + 3);
		player.Wait(8f);
		// The four opening stones, plus black's move and the CPU's reply, make 6; this holds for
		// both the lowest and the deepest level tried.
		Assert.Equal(6, game.gameValue.C_Black + game.gameValue.C_White);
		Assert.Contains("MessageLabel: Black's Turn", player.Show());
	}

	[Fact]
	public void ADeepCpuPlaysADeepCpuToTheEndWithTheSituationDisplayOff()
	{
		PlayerPrefs.SetInt("SituationPrint", 1);
		GameController game = StartGame(9, 9);
		// Up to 60 waits of 5 seconds; the loop stops as soon as isEnd is set.
		for (int i = 0; i < 60 && !game.gameValue.isEnd; i++) player.Wait(5f);
		Assert.True(game.gameValue.isEnd);
		Assert.NotEqual("", game.gameEndText.text);
		Assert.Equal(0, PlayerPrefs.GetInt("Level9_Win") + PlayerPrefs.GetInt("Level9_Lose")); // CPU games keep no record
	}

	[Fact]
	public void APassShowsSkipAndTheSameSideMovesAgain()
	{
		GameController game = StartGame(0, 0);
		player.Wait(1f);
		// Black then moves to (0,2) and takes (0,1). White's only stone, at (6,0), sits against
		// the board edge behind black's (7,0), so white has no move and passes. Black can then
		// play (5,0), which flips (6,0).
		Position(game, (0, 0, true), (0, 1, false), (6, 0, false), (7, 0, true));
		Tap(2);
		player.Wait(0.5f);
		Assert.Contains("MessageLabel: Skip!", player.Show());
		player.Wait(2f);
		Assert.Contains("MessageLabel: Black's Turn", player.Show());
		Assert.True(game.putEnabled[5, 0]);
	}

	[Fact]
	public void AWonGameEndsWithItsResultDialogRecordAndTheRateDialogWhenDue()
	{
		// The saved count is set one short of the server's threshold, and this test expects the
		// review dialog after this single game.
		PlayerPrefs.SetInt(GameController.AppRateCountSave, ServerKeyGet.RateDialogShowCount - 1);
		GameController game = WinFreeGame(1);
		Assert.True(game.gameValue.isEnd);
		Assert.Equal("Black Win", game.gameEndText.text);
		Assert.True(game.gameEndDialog.gameObject.activeSelf);
		Assert.Equal(1, PlayerPrefs.GetInt("Level1_Win"));
		// The human played black and won; that game is sent with result "0".
		Assert.Contains(player.Server.History, h => h.path == "history/insertNormalHistory" && h.form["generateId"] == Utility.GenerateId && h.form["result"] == "0"); // the result reached the server
		Assert.Contains("AdController.show(Interstitial, 2)", log.ToString()); // the free game's placement and its row's network
		Assert.Contains("titleText: Review", player.Show()); // the rate dialog, with its texts
	}

	[Fact]
	public void UndoTakesBackTheMoveAndTheCpuReply()
	{
		GameController game = StartGame(0, 1);
		Tap(2 * 8 + 3);
		player.Wait(8f);
		// FirstLegal picks black's second move. Two moves by each side give 8 stones.
		Tap(FirstLegal(game));
		player.Wait(8f);
		Assert.Equal(8, game.gameValue.C_Black + game.gameValue.C_White);
		player.Run("call EscapeManeger.OnUndoButtonClicked");
		player.Wait(4f);
		// One undo takes back both the human's move and the CPU's reply, so the count drops from 8
		// back to 6.
		Assert.Equal(6, game.gameValue.C_Black + game.gameValue.C_White);
		Assert.True(game.gameValue.isUseUndo);
		Assert.Contains("MessageLabel: Black's Turn", player.Show());
	}

	/// <summary>
	/// Scans the 64 squares in row-major order and returns the index of the first legal one, or -1
	/// when there is none.
	/// </summary>
	static int FirstLegal(GameController game)
	{
		for (int i = 0; i < 64; i++) if (game.putEnabled[i / 8, i % 8]) return i;
		return -1;
	}

	[Fact]
	public void AHintShowsTheMovesValuesAndCostsAHint()
	{
		SaveData.HitHaveKey = 10; // the title turns 1 to 9 old hints into diamonds
		PlayerPrefs.SetInt("SituationPrint", 1); // the situation display off hides only its text
		GameController game = StartGame(0, 1);
		player.Wait(2f);
		Assert.Contains("hintCountText: MAX", player.Show());
		player.Run("call GameController.HintInput");
		Assert.Equal(9, SaveData.HitHaveKey);
		for (int i = 0; i < 64; i++)
			Assert.Equal(game.putEnabled[i / 8, i % 8], game.panels[i].valueNumberText.text != "");
	}
}
