using System;

/// <summary>Starts the game: boots scene 0, then reads typed commands, one a line, until quit.</summary>
public static class Program
{
	public static void Main(string[] args)
	{
		var player = new Player(Console.Out);
		player.Boot();
		string line;
		while (!player.Quit && (line = Console.ReadLine()) != null)
		{
			player.Run(line);
		}
		if (!player.Quit)
		{
			UnityEngine.Application.Quit();
		}
	}
}
