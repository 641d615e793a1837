using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts from empty PlayerPrefs in its own temporary folder.</summary>
public abstract class GameTest : IDisposable
{
	readonly string folder = Path.Combine(Path.GetTempPath(), "reversi-test-" + Guid.NewGuid().ToString("N"));
	protected readonly StringWriter log = new StringWriter();
	protected readonly Player player;

	protected GameTest()
	{
		Environment.SetEnvironmentVariable(Application.DataPathVariable, folder);
		player = new Player(log);
		Debug.Output = log.WriteLine;
	}

	/// <summary>Boots past the first-run defaults (English), with these PlayerPrefs set first.</summary>
	protected void Boot(params (string key, int value)[] prefs)
	{
		PlayerPrefs.SetInt("isInitialized", 1);
		PlayerPrefs.SetInt("isJapanese", 1);
		foreach (var p in prefs) PlayerPrefs.SetInt(p.key, p.value);
		player.Boot();
	}

	protected void Run(params string[] commands)
	{
		foreach (string command in commands) Assert.True(player.Run(command));
	}

	/// <summary>Puts stones ("X" black, "O" white at row,col) on an empty board, black to move.</summary>
	protected static void Position(GameController game, params (int row, int col, bool black)[] stones)
	{
		game.originalBoard = new bool?[8, 8];
		foreach (var s in stones) game.originalBoard[s.row, s.col] = s.black;
		game.gameValue.C_Black = System.Array.FindAll(stones, s => s.black).Length;
		game.gameValue.C_White = stones.Length - game.gameValue.C_Black;
		game.PutJudge(game.originalBoard, true);
	}

	/// <summary>Boots and starts a free game with these seats (0 a human, else a CPU level).</summary>
	protected GameController StartGame(int black, int white)
	{
		Boot(("blackPlayer", black), ("whitePlayer", white));
		Run("call ButtonController.OnPlayButtonClicked", "wait 1");
		Assert.Equal("Main", Application.loadedLevelName);
		return UnityEngine.Object.FindObjectOfType<GameController>();
	}

	/// <summary>Starts a free game against a CPU level and wins it with the first move.</summary>
	protected GameController WinFreeGame(int level)
	{
		GameController game = StartGame(0, level);
		Position(game, (0, 0, true), (0, 1, false), (7, 6, true), (7, 7, true));
		Tap(2);
		Run("wait 2");
		return game;
	}

	protected void Tap(int index) { Run("call \"Panel (" + index + ")\".OnPanelClicked"); }

	public void Dispose()
	{
		Engine.Reset();
		Debug.Output = Console.WriteLine;
		player.Server?.Dispose();
		Environment.SetEnvironmentVariable(Application.DataPathVariable, null);
		Environment.SetEnvironmentVariable(WWW.BaseAddressVariable, null);
		if (Directory.Exists(folder)) Directory.Delete(folder, true);
	}
}
