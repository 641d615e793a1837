/*
 * Checks ReversiUtil's move rules and ReversiAIUtil's search on bool?[,] boards, with null for an
 * empty square and true and false for the two sides. It covers the legal squares, the flips and
 * their count, the order of candidate moves, and whether the square the search picks is legal.
 */
using System.Collections.Generic;
using System.Linq;
using Xunit;

public class BoardTests
{
	static bool?[,] Start() { return ReversiUtil.CopyBoard(ReversiUtil.defaultBoard); }

	/// <summary>
	/// Each position becomes "y,x" and the strings are sorted, so checks ignore the order of the
	/// list. On an 8x8 board each part is one digit, so text order matches numeric order.
	/// </summary>
	static string Moves(List<BoardPosition> moves) { return string.Join(" ", moves.Select(p => p.y + "," + p.x).OrderBy(s => s)); }

	[Fact]
	public void OpeningMovesAreTheFourThatFlip()
	{
		Assert.Equal("2,3 3,2 4,5 5,4", Moves(ReversiUtil.GetPutablePosition(Start(), ReversiUtil.direction, true)));
		Assert.Equal("2,4 3,5 4,2 5,3", Moves(ReversiUtil.GetPutablePosition(Start(), ReversiUtil.direction, false)));
	}

	[Fact]
	public void AMoveFlipsEveryRunThatEndsAtAnOwnStoneAndCountsThePlacedStone()
	{
		// Black at the centre of a star of white runs, each closed by black, flips in all 8 directions.
		bool?[,] board = new bool?[8, 8];
		foreach (BoardPosition d in ReversiUtil.direction)
		{
			board[3 + d.y, 3 + d.x] = false;
			board[3 + 2 * d.y, 3 + 2 * d.x] = true;
		}
		board[3, 5] = false; board[3, 6] = null; // one run left open: it must stay white
		int flipped = ReversiUtil.Reverse(board, ReversiUtil.direction, new BoardPosition(3, 3), true);
		Assert.Equal(7 + 1, flipped);
		Assert.Equal(true, board[3, 3]);
		Assert.Equal(false, board[3, 5]);
		ReversiUtil.CountReversi(board, out int black, out int white);
		// Black has 7 remaining closing stones, 7 flipped and the placed one, which makes 15.
		// White keeps only the open run's two stones at [3,4] and [3,5].
		Assert.Equal((7 + 7 + 1, 2), (black, white));
	}

	[Fact]
	public void NoMoveWhereNothingFlips()
	{
		bool?[,] board = Start();
		Assert.False(ReversiUtil.AbleDirection(board, new BoardPosition(0, 0), ReversiUtil.direction, true, null));
		Assert.Equal(0, ReversiUtil.Reverse(board, ReversiUtil.direction, new BoardPosition(2, 2), true));
		Assert.Null(board[2, 2]);
		// A run that reaches the edge without an own stone flips nothing.
		bool?[,] edge = new bool?[8, 8];
		edge[0, 1] = false; edge[0, 2] = false;
		Assert.Empty(ReversiUtil.GetPutablePosition(edge, ReversiUtil.direction, true));
	}

	[Fact]
	public void TheSearchTriesFirstTheMovesThatLeaveTheOpponentFewestReplies()
	{
		bool?[,] board = Start();
		ReversiUtil.Reverse(board, ReversiUtil.direction, new BoardPosition(2, 3), true);
		ReversiUtil.Reverse(board, ReversiUtil.direction, new BoardPosition(2, 2), false);
		List<int> replies = ReversiUtil.GetPutablePosition_SortByEnemyTeC(board, ReversiUtil.direction, true).ConvertAll(p =>
		{
			bool?[,] after = ReversiUtil.CopyBoard(board);
			ReversiUtil.Reverse(after, ReversiUtil.direction, p, true);
			return ReversiUtil.GetPutablePosition(after, ReversiUtil.direction, false).Count;
		});
		Assert.Equal(replies.OrderBy(n => n), replies);
		// Without this check, the sort check would pass on a list whose counts are all equal.
		Assert.NotEqual(replies.First(), replies.Last());
	}

	[Fact]
	public void TheSearchReturnsALegalMove()
	{
		bool?[,] board = Start();
		ReversiUtil.Reverse(board, ReversiUtil.direction, new BoardPosition(2, 3), true);
		BoardPosition best = null;
		// best starts null and comes back through ref. The check only needs it to be one of
		// white's legal squares after black's opening move at (2,3).
		ReversiAIUtil.DeepThink(board, false, 0, 4, float.MinValue, float.MaxValue, ref best);
		Assert.Contains(best.y + "," + best.x, Moves(ReversiUtil.GetPutablePosition(board, ReversiUtil.direction, false)).Split(' '));
	}
}
