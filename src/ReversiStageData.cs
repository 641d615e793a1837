/*
 * Asset holding a stage's two player levels, 8×8 starting board and end turn.
 */
using UnityEngine;

public class ReversiStageData : ScriptableObject
{
    public int stageID;
    public int blackPlayer;
    public int whitePlayer;

    public bool?[,] startBoard = new bool?[8, 8];
    public int gameEndTurn = 64;
}
