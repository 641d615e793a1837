/*
 * Keeps one scene-persistent object that holds the setup for the next game and fills it for a
 * chosen stage. Regular stages copy the default start position, set a 64-turn game and pick the
 * CPU level from the stage number. Special stages take board, level and side from StageDataManager
 * and also write the stage's titles. It also counts CPU wins and losses per level and colour in
 * PlayerPrefs.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>ステージ作成の際に利用するゲーム開始時の情報</summary>
[Serializable]
public class GameSetupInfo
{
    /// <summary>特殊ステージフラグ</summary>
    public bool specialStage;

    /// <summary>現在のステージ番号</summary>
    public int nowStageNum;

    /// <summary>先手プレイヤーのレベル</summary>
    public int blackPlayer;

    /// <summary>後手プレイヤーのレベル</summary>
    public int whitePlayer;

    /// <summary>ゲーム開始時にパネルに石を設置しているかどうか</summary>
    public bool useSetting = true;

    /// <summary>ゲーム開始時の石の配置</summary>
    public bool?[,] startBoard = new bool?[8, 8];

    /// <summary>
    /// ゲーム終了ターン数
    /// </summary>
    public int gameEndTurn = 64;
}

/// <summary>
/// In both StageStart paths blackPlayer and whitePlayer use 0 for the human side, with the other
/// set to a CPU level.
/// </summary>
public class ReversiSingleton : MonoBehaviour
{
    /// <summary>
    /// Set by the first Awake; later copies destroy themselves, so this keeps pointing at the first
    /// one.
    /// </summary>
    public static ReversiSingleton instance;

    /// <summary>ステージ作成の際に利用するゲーム開始時の情報</summary>
    public GameSetupInfo gameSetupInfo;

    /// <summary>デフォルトの盤面</summary>
    public bool?[,] defaultBoard = new bool?[8, 8]
    {
        { null, null, null, null, null, null, null, null },
        { null, null, null, null, null, null, null, null },
        { null, null, null, null, null, null, null, null },
        { null, null, null, false , true , null, null, null },
        { null, null, null, true , false , null, null, null },
        { null, null, null, null, null, null, null, null },
        { null, null, null, null, null, null, null, null },
        { null, null, null, null, null, null, null, null }
    };

    // PlayerPrefs　格納：柔軟に対応するためステージが増えた場合は適宜名称要検討
    readonly string cpuStageWinStrings = "cpuWinStageStrings";
    /// <summary>
    /// Key suffixes for the result counters; SetCpuResult and LoadCpuResult put the two-digit level
    /// and a colour letter in front.
    /// </summary>
    readonly string cpuStageLoseStrings = "cpuLoseStageStrings";

    private void Awake()
    {
        if (instance != null)
        {
            // return stops a duplicate from replacing instance or repeating the setup below.
            Destroy(gameObject);
            return;
        }

        instance = this;

        // Kept across scene loads so the setup survives scene changes.
        DontDestroyOnLoad(this);

        // Its return value is not used here.
        StageDataManager.GetStageData(0);
    }

    /// <summary>
    /// ゲーム開始処理
    /// </summary>
    /// <param name="stageNum">ステージ番号</param>
    public void StageStart(int stageNum)
    {
        //特殊ステージだったら
        if (gameSetupInfo.specialStage)
        {
            //初回はリストが作られていないので作る
            if (ReversiSpecialStageManager.stageStringsJP == null) ReversiSpecialStageManager.stageStringsJP = new string[StageDataManager.StageLength];
            // Both arrays are sized from StageDataManager.StageLength on first use and then filled
            // one entry per started stage, so a title exists only for a stage started during this
            // run.
            if (ReversiSpecialStageManager.stageStringsNotJP == null) ReversiSpecialStageManager.stageStringsNotJP = new string[StageDataManager.StageLength];

            // Stage numbers start at 1 and slots at 0, so stage 1 uses data and title slot 0.
            StageData stageData = StageDataManager.GetStageData(stageNum - 1);
            
            // Titles name only the CPU level, in Japanese and English.
            ReversiSpecialStageManager.stageStringsJP[stageNum - 1] = "CPUレベル" + stageData.AILevel.ToString() + "に勝利せよ";
            ReversiSpecialStageManager.stageStringsNotJP[stageNum - 1] = "Whether victory to the CPU level " + stageData.AILevel.ToString();

            CopyBoard(stageData.Board, gameSetupInfo.startBoard);

            // With First set the human plays black (0) and the CPU white; otherwise the sides
            // swap.
            if (stageData.First)
            {
                //プレイヤーが先手番
                gameSetupInfo.blackPlayer = 0;
                gameSetupInfo.whitePlayer = stageData.AILevel;
            }
            else
            {
                //プレイヤーが後手番
                gameSetupInfo.blackPlayer = stageData.AILevel;
                gameSetupInfo.whitePlayer = 0;
            }

            gameSetupInfo.nowStageNum = stageNum;

            // Special stages stop here, so useSetting and gameEndTurn keep whatever values they
            // already had.
            return;
        }

        // Logs the board before and after the copy.
        Debug.Log("startBoardBefor:" + PrintPanel(gameSetupInfo.startBoard, 0f));
        Debug.Log("defaultBoardaa:" + PrintPanel(defaultBoard, 0f));
        // Every regular stage starts from the default position, overwriting whatever a special
        // stage left in startBoard.
        CopyBoard(defaultBoard, gameSetupInfo.startBoard);
        Debug.Log("startBoardAfter:" + PrintPanel(gameSetupInfo.startBoard, 0f));

        gameSetupInfo.gameEndTurn = 64;

        // Odd stage n puts the human on black against CPU level (n + 1) / 2, and even n puts the
        // human on white against level n / 2: stage 5 gives white 3 and stage 6 gives black 3. A
        // number outside 1 to 32 leaves both players as they were.
        if (stageNum == 1)
        {
            gameSetupInfo.blackPlayer = 0;
            gameSetupInfo.whitePlayer = 1;
        }
        else if (stageNum == 2)
        {
            gameSetupInfo.blackPlayer = 1;
            gameSetupInfo.whitePlayer = 0;
        }
        else if (stageNum == 3)
        {
            gameSetupInfo.blackPlayer = 0;
            gameSetupInfo.whitePlayer = 2;
        }
        else if (stageNum == 4)
        {
            gameSetupInfo.blackPlayer = 2;
            gameSetupInfo.whitePlayer = 0;
        }
        else if (stageNum == 5)
        {
            gameSetupInfo.blackPlayer = 0;
            gameSetupInfo.whitePlayer = 3;
        }
        else if (stageNum == 6)
        {
            gameSetupInfo.blackPlayer = 3;
            gameSetupInfo.whitePlayer = 0;
        }
        else if (stageNum == 7)
        {
            gameSetupInfo.blackPlayer = 0;
            gameSetupInfo.whitePlayer = 4;
        }
        else if (stageNum == 8)
        {
            gameSetupInfo.blackPlayer = 4;
            gameSetupInfo.whitePlayer = 0;
        }
        else if (stageNum == 9)
        {
            gameSetupInfo.blackPlayer = 0;
            gameSetupInfo.whitePlayer = 5;
        }
        else if (stageNum == 10)
        {
            gameSetupInfo.blackPlayer = 5;
            gameSetupInfo.whitePlayer = 0;
        }
        else if (stageNum == 11)
        {
            gameSetupInfo.blackPlayer = 0;
            gameSetupInfo.whitePlayer = 6;
        }
        else if (stageNum == 12)
        {
            gameSetupInfo.blackPlayer = 6;
            gameSetupInfo.whitePlayer = 0;
        }
        else if (stageNum == 13)
        {
            gameSetupInfo.blackPlayer = 0;
            gameSetupInfo.whitePlayer = 7;
        }
        else if (stageNum == 14)
        {
            gameSetupInfo.blackPlayer = 7;
            gameSetupInfo.whitePlayer = 0;
        }
        else if (stageNum == 15)
        {
            gameSetupInfo.blackPlayer = 0;
            gameSetupInfo.whitePlayer = 8;
        }
        else if (stageNum == 16)
        {
            gameSetupInfo.blackPlayer = 8;
            gameSetupInfo.whitePlayer = 0;
        }
        else if (stageNum == 17)
        {
            gameSetupInfo.blackPlayer = 0;
            gameSetupInfo.whitePlayer = 9;
        }
        else if (stageNum == 18)
        {
            gameSetupInfo.blackPlayer = 9;
            gameSetupInfo.whitePlayer = 0;
        }
        else if (stageNum == 19)
        {
            gameSetupInfo.blackPlayer = 0;
            gameSetupInfo.whitePlayer = 10;
        }
        else if (stageNum == 20)
        {
            gameSetupInfo.blackPlayer = 10;
            gameSetupInfo.whitePlayer = 0;
        }
        else if (stageNum == 21)
        {
            gameSetupInfo.blackPlayer = 0;
            gameSetupInfo.whitePlayer = 11;
        }
        else if (stageNum == 22)
        {
            gameSetupInfo.blackPlayer = 11;
            gameSetupInfo.whitePlayer = 0;
        }
        else if (stageNum == 23)
        {
            gameSetupInfo.blackPlayer = 0;
            gameSetupInfo.whitePlayer = 12;
        }
        else if (stageNum == 24)
        {
            gameSetupInfo.blackPlayer = 12;
            gameSetupInfo.whitePlayer = 0;
        }
        else if (stageNum == 25)
        {
            gameSetupInfo.blackPlayer = 0;
            gameSetupInfo.whitePlayer = 13;
        }
        else if (stageNum == 26)
        {
            gameSetupInfo.blackPlayer = 13;
            gameSetupInfo.whitePlayer = 0;
        }
        else if (stageNum == 27)
        {
            gameSetupInfo.blackPlayer = 0;
            gameSetupInfo.whitePlayer = 14;
        }
        else if (stageNum == 28)
        {
            gameSetupInfo.blackPlayer = 14;
            gameSetupInfo.whitePlayer = 0;
        }
        else if (stageNum == 29)
        {
            gameSetupInfo.blackPlayer = 0;
            gameSetupInfo.whitePlayer = 15;
        }
        else if (stageNum == 30)
        {
            gameSetupInfo.blackPlayer = 15;
            gameSetupInfo.whitePlayer = 0;
        }
        else if (stageNum == 31)
        {
            gameSetupInfo.blackPlayer = 0;
            gameSetupInfo.whitePlayer = 16;
        }
        else if (stageNum == 32)
        {
            gameSetupInfo.blackPlayer = 16;
            gameSetupInfo.whitePlayer = 0;
        }

        gameSetupInfo.nowStageNum = stageNum;
        gameSetupInfo.useSetting = false;

        // Logs the stage number as an analytics event, on the regular path only.
        JALNEDOR.GoogleAnalytics.LogEvent("Stage", stageNum.ToString());
    }

    /// <summary>
    /// CPU対戦成績設定
    /// 何戦目で死んだかをlevel毎に配列で保持
    /// </summary>
    /// <param name="level"></param>
    /// <param name="black"></param>
    /// <param name="win"></param>
    public void SetCpuResult(int level, bool black, bool win)
    {
        // For level 3, black and a win the key is "03b" followed by cpuStageWinStrings; level 12
        // as white gives "12w" in front.
        string key_color = (black) ? "b" : "w";

        if (win)
        {
            // Read-then-write increment of the stored count, which starts from 0 when the key is
            // absent.
            PlayerPrefs.SetInt(level.ToString("00") + key_color + cpuStageWinStrings, LoadCpuResult(level, black, win) + 1);
        }
        else
        {
            // Losses use a separate key, so wins and losses are counted independently.
            PlayerPrefs.SetInt(level.ToString("00") + key_color + cpuStageLoseStrings, LoadCpuResult(level, black, win) + 1);
        }
    }

    /// <summary>
    /// CPU対戦成績設定
    /// 何戦目で死んだかをlevel毎に配列で保持
    /// </summary>
    /// <param name="level"></param>
    /// <param name="black"></param>
    /// <param name="win"></param>
    public int LoadCpuResult(int level, bool black, bool win)
    {
        string key_color = (black) ? "b" : "w";

        // A level and colour never stored reads as 0.
        if (win)
            return PlayerPrefs.GetInt(level.ToString("00") + key_color + cpuStageWinStrings, 0);
        else
            return PlayerPrefs.GetInt(level.ToString("00") + key_color + cpuStageLoseStrings, 0);
    }

    /// <summary>
    /// パネルを文字にして出力する
    /// </summary>
    /// <param name="panel"></param>
    private string PrintPanel(bool?[,] panel, float v)
    {
        bool black = true;
        string ret = string.Empty;

        for (int row = 0; row < 8; row++)
        {
            for (int col = 0; col < 8; col++)
            {
                // true is written as 2, false as 1 and null as 0, tab-separated within a row, one
                // line per row.
                if (panel[row, col] == null)
                {
                    ret += "0";
                }
                else if (panel[row, col] == black)
                {
                    ret += "2";
                }
                else
                {
                    ret += "1";
                }

                if (col + 1 < 8) ret += "\t";
            }

            ret += "\n";
        }

        return ret;
    }

    private void CopyBoard(bool?[,] original, bool?[,] copy)
    {
        // Array.Copy walks both 2D arrays in row-major order and copies as many elements as
        // startBoard has, 64 for 8×8; a source with fewer elements makes it throw
        // ArgumentException.
        Array.Copy(original, copy, gameSetupInfo.startBoard.Length);
    }
}
