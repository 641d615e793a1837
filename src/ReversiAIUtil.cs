/*
 * Searches Reversi positions with depth-limited alpha-beta pruning, using the board helpers in
 * ReversiUtil. Each call increments depth. Odd depths raise alpha for the side that started the
 * search, even depths lower beta, and a move loop stops once alpha reaches beta. Three variants
 * share this skeleton: one reports the best root move by ref, one records the explored tree in
 * DeepThinkNode objects, and one scores a given move path specially.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class ReversiAIUtil
{
	/// <summary>
	/// Pass depth 0 for the root. alpha and beta are copied per call, so a child's tightened bound
	/// reaches the parent only through the returned value.
	/// </summary>
	public static float DeepThink(bool?[,] board, bool? turn, int depth, int depthMax, float alpha, float beta, ref BoardPosition bestPosi)
	{
		depth++;

		int c_Black = 0;
		int c_White = 0;
		ReversiUtil.CountReversi(board, out c_Black, out c_White);

		// A full board of 64 discs ends the search just as the depth limit does.
		if(depth >= depthMax || c_Black + c_White == 64){
			//終端ノード
			float evaluation = 0f;
			return depth % 2 == 1 ? evaluation : -evaluation;
		}


		List<BoardPosition> positionList = ReversiUtil.GetPutablePosition(board, ReversiUtil.direction, turn);
		float value = 0;	

		// A pass searches the same board for the other colour one level deeper, so depthMax bounds
		// repeated passes.
		if(positionList.Count <= 0){
			//置き場所がなかったら手番交代
			turn = !turn;
			value = DeepThink(board, turn, depth, depthMax, alpha, beta, ref bestPosi);
			turn = !turn;

			return value;
		}

		// The alpha < beta test skips the remaining siblings once the window closes.
		for(int i = 0; i < positionList.Count && alpha < beta; i++){

			//置いてみた結果ごとの読み
			bool?[,] nextBoard = ReversiUtil.CopyBoard(board);
			ReversiUtil.Reverse(nextBoard, ReversiUtil.direction, positionList[i], turn);
			turn = !turn;
			value = DeepThink(nextBoard, turn, depth, depthMax, alpha, beta, ref bestPosi);
			turn = !turn;

			// Only a strict improvement replaces alpha, so among equal scores the earliest move in
			// list order stays in bestPosi.
			if(depth % 2 == 1 && value > alpha){
				//この木ではアルファを求めている

				if(depth == 1){
					//今の局所はひとつ下の深さを探索したもoである
					bestPosi = positionList[i];
				}

				alpha = value;

			}else if(depth % 2 == 0 && value < beta){
				//この木ではベータを求めている
				beta = value;
			}
		}

		return depth % 2 == 1 ? alpha : beta;
	}

	//2016/04/14　ゲーム木生成
	public static float DeepThink_CreateNodeTree(bool?[,] board, bool? turn, int depth, int depthMax, float alpha, float beta, int c_Black, int c_White, bool beforeTurnSkip,  DeepThinkNode parentNode)
	{
		depth++;

		// Root moves are ordered by how few replies they leave the opponent, so cutoffs can come
		// earlier. The list is built before the terminal test because an empty list after a pass
		// ends the game.
		List<BoardPosition> positionList = (depth == 1) ? ReversiUtil.GetPutablePosition_SortByEnemyTeC(board, ReversiUtil.direction, turn) : ReversiUtil.GetPutablePosition(board, ReversiUtil.direction, turn);


		// beforeTurnSkip is set only by the pass branch, so this case means both sides have
		// passed.
		if(depth >= depthMax || c_Black + c_White == 64 || (beforeTurnSkip && positionList.Count <= 0)){
			//終端ノード

			float evaluation = 0f;

			//評価してからまたマイナス
			evaluation = OnlyGameEndEvalution(board, turn, c_Black, c_White);

			return depth % 2 == 1 ? evaluation : -evaluation;
		}

		List<DeepThinkNode> nodeList = new List<DeepThinkNode>();

		parentNode.nodes = nodeList;


		float value = 0;	

		DeepThinkNode node;

		if(positionList.Count <= 0){
			//置き場所がなかったら手番交代
			turn = !turn;

			node = DeepThinkNode.GetSkipNode();
			nodeList.Add(node);

			value = DeepThink_CreateNodeTree(board, turn, depth, depthMax, alpha, beta, c_Black, c_White, true, node);

			turn = !turn;

			return value;
		}

		for(int i = 0; i < positionList.Count && alpha < beta; i++){

			//置いてみた結果ごとの読み
			bool?[,] nextBoard = ReversiUtil.CopyBoard(board);

			//リバース数も求めておく
			int reverseCount = ReversiUtil.Reverse(nextBoard, ReversiUtil.direction, positionList[i], turn);

			node = new DeepThinkNode();
			node.posi = positionList[i];

			nodeList.Add(node);

			turn = !turn;


			// turn now names the opponent, so false means black just moved. reverseCount already
			// includes the placed disc. For example, 2 flips give 3, so black gains 3 and white
			// loses 2.
			if(turn == false){
				value = DeepThink_CreateNodeTree(nextBoard, turn, depth, depthMax, alpha, beta, 
					c_Black + reverseCount, c_White - reverseCount + 1, false, node);
			}else{
				value = DeepThink_CreateNodeTree(nextBoard, turn, depth, depthMax, alpha, beta, 
					c_Black - reverseCount + 1, c_White + reverseCount, false, node);
			}

			node.value = value;
			node.turn = turn;

			turn = !turn;

			if(depth % 2 == 1 && value > alpha){
				//この木ではアルファを求めている

				if(depth == 1){
					//今の局所はひとつ下の深さを探索したもoである
					parentNode.posi = positionList[i];
					// At the root, parentNode itself records the best move found so far.
					parentNode.overAB = true;
				}

				node.overAB = true;
				alpha = value;

			}else if(depth % 2 == 0 && value < beta){
				//この木ではベータを求めている
				beta = value;
				node.overAB = true;
			}
		}

		return depth % 2 == 1 ? alpha : beta;
	}

	//2016/04/16　初手の手を絞るようにした
	public static float DeepThink_PositionFilter(bool?[,] board, bool? turn, int depth, int depthMax, float alpha, float beta, int c_Black, int c_White, bool beforeTurnSkip, List<BoardPosition> ignorePosition, List<BoardPosition> nowPosition)
	{
		depth++;

		List<BoardPosition> positionList = (depth == 1) ? ReversiUtil.GetPutablePosition_SortByEnemyTeC(board, ReversiUtil.direction, turn) : ReversiUtil.GetPutablePosition(board, ReversiUtil.direction, turn);


		if(depth >= depthMax || c_Black + c_White == 64 || (beforeTurnSkip && positionList.Count <= 0)){
			//終端ノード

			float evaluation = 0f;

			//ポジション確認
			if(CompareBoardPositionList(nowPosition, ignorePosition)){
				// A leaf reached by exactly the moves in ignorePosition, in order, scores -1
				// before the parity sign flip instead of its disc difference.
				evaluation = -1f;
			}else{
				evaluation = OnlyGameEndEvalution(board, turn, c_Black, c_White);
			}

			return depth % 2 == 1 ? evaluation : -evaluation;
		}

		float value = 0f;

		BoardPosition node;

		if(positionList.Count <= 0){
			//置き場所がなかったら手番交代
			turn = !turn;

			node = BoardPosition.GetSkipPosition();
			// nowPosition holds the path from the root. Every Add is paired with a Remove after
			// the recursion, so siblings see the same prefix.
			nowPosition.Add(node);

			value = DeepThink_PositionFilter(board, turn, depth, depthMax, alpha, beta, c_Black, c_White, true, ignorePosition, nowPosition);

			// BoardPosition does not override Equals, so Remove drops this exact instance.
			nowPosition.Remove(node);

			turn = !turn;

			return value;
		}

		for(int i = 0; i < positionList.Count && alpha < beta; i++){

			//置いてみた結果ごとの読み
			bool?[,] nextBoard = ReversiUtil.CopyBoard(board);

			//リバース数も求めておく
			int reverseCount = ReversiUtil.Reverse(nextBoard, ReversiUtil.direction, positionList[i], turn);
			turn = !turn;

			nowPosition.Add(positionList[i]);

			if(turn == false){
				value = DeepThink_PositionFilter(nextBoard, turn, depth, depthMax, alpha, beta, c_Black + reverseCount, c_White - reverseCount + 1, false, ignorePosition, nowPosition);
			}else{
				value = DeepThink_PositionFilter(nextBoard, turn, depth, depthMax, alpha, beta, c_Black - reverseCount + 1, c_White + reverseCount, false, ignorePosition, nowPosition);
			}

			nowPosition.Remove(positionList[i]);

			turn = !turn;

			if(depth % 2 == 1 && value > alpha){
				//この木ではアルファを求めている
				alpha = value;

			}else if(depth % 2 == 0 && value < beta){
				//この木ではベータを求めている
				beta = value;
			}
		}

		return depth % 2 == 1 ? alpha : beta;
	}

	private static bool CompareBoardPositionList(List<BoardPosition> a, List<BoardPosition> b){
		if(a.Count != b.Count)return false;

		for(int i = 0; i < a.Count; i ++){
			if(a[i].x != b[i].x || a[i].y != b[i].y){
				return false;
			}
		}

		return true;
	}

	/// <summary>
	/// Returns 99 times the lead of the colour in turn. With white 40 and black 24, turn true gives
	/// -1584 and turn false gives +1584. A tie gives 0.
	/// </summary>
	private static float OnlyGameEndEvalution(bool?[,] board, bool? turn, int c_Black, int c_White){
		float evaluation = 0f;

		//ゲーム数の差でのみ行う
		const int sa = 99;
		if(c_White > c_Black){
			evaluation += turn == true ? (c_White - c_Black) * sa * -1 : (c_White - c_Black) * sa;
		}else{
			evaluation += turn == false ? (c_Black - c_White) * sa * -1 : (c_Black - c_White) * sa;
		}

		return evaluation;
	}
}
