/*
 * Holds the Reversi board model and the rules used by the search. The board is an 8x8 bool? grid
 * indexed [y, x], with eight direction offsets. Helpers find legal moves, flip discs, count discs
 * and copy boards. A move is legal when some ray from an empty cell crosses one or more opposing
 * discs and ends on an own disc, and Reverse reuses that same check to flip.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using System.Linq;

public class BoardPosition{

	public int y;
	public int x;

	public BoardPosition(int y, int x){
		this.y = y;
		this.x = x;
	}

	public BoardPosition(){
		this.y = 0;
		this.x = 0;
	}

	//スキップ用の特別なポジションを返す
	public static BoardPosition GetSkipPosition(){
		return new BoardPosition(-1, -1);
	}

	public string Print(){
		return y + ":" + x;
	}

	public BoardPosition Clone(){
		return new BoardPosition(this.y, this.x);
	}

	/// <summary>
	/// Returns a new object, so `posi += dir` rebinds the caller's local variable and never moves a
	/// shared position.
	/// </summary>
	public static BoardPosition operator+(BoardPosition a, BoardPosition b){
		return new BoardPosition(a.y + b.y, a.x + b.x);
	}
}

public class BoardPositionComp : BoardPosition{

	/// <summary>
	/// Sort key, filled by GetPutablePosition_SortByEnemyTeC with the opponent's reply count.
	/// </summary>
	public int index;

	public BoardPositionComp(int y, int x) : base(){
		this.y = y;
		this.x = x;
	}

	public static int SortByIndex(BoardPositionComp a, BoardPositionComp b){
		return a.index - b.index;
	}
}

public class ReversiUtil
{
	//true : 黒 
	//false : 白
	//null : おいていない状態
	public static bool?[,] defaultBoard = new bool?[8,8]{
		{null, null, null, null, null, null, null, null},
		{null, null, null, null, null, null, null, null},
		{null, null, null, null, null, null, null, null},
		{null, null, null, false, true,  null, null, null},
		{null, null, null, true,  false, null, null, null},
		{null, null, null, null, null, null, null, null},
		{null, null, null, null, null, null, null, null},
		{null, null, null, null, null, null, null, null},
	};

	//方向の見方(縦、横)
	public static BoardPosition[] direction = new BoardPosition[8]{
		new BoardPosition(0, 1),
		new BoardPosition(1, 0),
		new BoardPosition(-1, 0),
		new BoardPosition(0, -1),
		new BoardPosition(1, 1),
		new BoardPosition(-1, -1),
		new BoardPosition(-1, 1),
		new BoardPosition(1, -1)
	};

	//置ける場所をすべて取り出す

	public static List<BoardPosition> GetPutablePosition(bool?[,] board, BoardPosition[] direction, bool? turn)
	{
		// Cells are scanned row by row, so moves come out in row-major order.
		List<BoardPosition> retList = new List<BoardPosition>();

		for(int y = 0; y < board.GetLength(0); y ++){
			for(int x = 0; x < board.GetLength(1); x ++){
				if(board[y,x] != null) continue;

				BoardPosition posi = new BoardPosition(y, x);

				//返せる条件が満たされていたら追加
				if (AbleDirection(board, posi, direction, turn, null)){
					retList.Add(posi);
				}
				
			}
		}

		return retList;
	}

	//相手の取れる場所を最小になるようにソートする
	public static List<BoardPosition> GetPutablePosition_SortByEnemyTeC(bool?[,] board, BoardPosition[] direction, bool? turn){
		List<BoardPosition> positionList = GetPutablePosition(board, direction, turn);

		List<BoardPositionComp> compList = positionList.ConvertAll(c => new BoardPositionComp(c.y, c.x));

		if(positionList.Count > 1){
			// Our disc is placed with the colour before the toggle, then the opponent's move count
			// is measured with the toggled one.
			turn = !turn;

			for(int i = 0; i < positionList.Count; i ++){
				bool?[,] copyBoard = ReversiUtil.CopyBoard(board);

				ReversiUtil.Reverse(copyBoard, ReversiUtil.direction, positionList[i], !turn);

				compList[i].index = GetPutablePosition(copyBoard, direction, turn).Count;

			}

			turn = !turn;

			//ソートして戻す
			compList.Sort(BoardPositionComp.SortByIndex);

			positionList = new List<BoardPosition>();
			for(int i = 0; i < compList.Count; i ++){
				positionList.Add(new BoardPosition(compList[i].y, compList[i].x));
			}
		}

		return positionList;
	}

	//返せる方向があればtrue
	public static bool AbleDirection(bool?[,] board, BoardPosition posi, BoardPosition[] dir, bool? turn, Action<BoardPosition, BoardPosition> action)
	{
		int count = 0;

		for(int i = 0; i < dir.Length; i ++){
			// DirectionAdvance walks over opposing discs. bp is the first cell after a run of at
			// least one such disc, or null.
			BoardPosition bp = DirectionAdvance(board, posi, dir[i], !turn);

			if(bp != null){

				// Only a run capped by the mover's own disc counts. For black at (3,2) on the
				// starting board, the east ray passes white (3,3) and stops on black (3,4).
				if(board[bp.y, bp.x] == turn){
					//置ければカウント
					count ++;

					// The callback runs as each direction is confirmed, so Reverse flips before
					// later directions are checked. Rays from one cell share no cells, so those
					// checks are unaffected.
					if(action != null){
						action(dir[i], posi);
					}
				}
			}
		}

		return count > 0;
	}

	//任意の方向に進む
	public static BoardPosition DirectionAdvance(bool?[,] board, BoardPosition posi, BoardPosition dir, bool? turn){
		int count = 0;

		while(true){
			posi += dir;
			if(!GoAble(board, posi))return null;

			if(board[posi.y, posi.x] == turn){
				count ++;
			}else{
				break;
			}
		}

		// Null both when the walk leaves the board and when the first neighbour is not of the
		// walked colour.
		return count <= 0 ? null :posi;
	}

	//配列の範囲内かどうか
	public static bool GoAble(bool?[,] board, BoardPosition posi){
		return posi.y >= 0 && posi.y < board.GetLength(0) && posi.x >= 0 && posi.x < board.GetLength(1);
	}

	//反転処理
	public static int Reverse(bool?[,] board, BoardPosition[] direction, BoardPosition posi, bool? turn)
	{
		//リバースした数
		int reverseCount = 0;

		AbleDirection (board, posi, direction, turn, (BoardPosition d, BoardPosition p) => {
			
			// Flipping stops at the mover's disc that AbleDirection already found on this ray, and
			// GoAble guards the bounds.
			p += d;
			while(GoAble (board, p) && board[p.y, p.x] != turn) {
				board[p.y, p.x] = turn;
				reverseCount++;

				p += d;
			};
		});

		// Nothing is written when no disc flips, so an illegal move leaves the board unchanged and
		// returns 0.
		if (reverseCount > 0) {
			board [posi.y, posi.x] = turn;

			//増えた分足す
			reverseCount += 1;
		}


		return reverseCount;
	}

	//ボードを数える
	public static void CountReversi(bool?[,] board, out int c_Black, out int c_White){
		c_Black = 0;
		c_White = 0;
		for(int y = 0; y < board.GetLength(0); y ++){
			for(int x = 0; x < board.GetLength(1); x ++){
				if(board[y,x] == null) continue;

				if(board[y,x] == true){
					c_Black += 1;
				}else{
					c_White += 1;
				}
			}
		}
	}

	//配列のコピー
	public static bool?[,] CopyBoard(bool?[,] original){
		int y = original.GetLength (0);
		int x = original.GetLength (1);

		bool?[,] copy = new bool?[y,x];

		for (int i = 0; i < y; i++) {
			for (int j = 0; j < x; j++) {
				// bool? is a value type, so the copy shares no cells with the original.
				copy [i, j] = original [i, j];
			}
		}

		return copy;
	}

}
