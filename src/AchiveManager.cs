/*
 * Builds the achievements list screen from per-level win and loss tallies and from battle and
 * perfect counts kept in PlayerPrefs. Start runs DefineAchieveDeta only when both scene references
 * are set. That method fills achieveData slot by slot with a running index, then instantiates one
 * prefab node for each filled slot under content and gives it the text for the current language, a
 * progress string and a cleared or not-cleared sprite. The static Get/Set pairs are the shared
 * read/write path for the tallies, keyed by a base key plus a level number, with level 0 used for
 * wins against a human player.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class AchiveManager : MonoBehaviour {
    [SerializeField] RectTransform content = null;
    [SerializeField] RectTransform nodePrefab = null;
    List<AchieveNode> AchieveNodeList = null;
    /// <summary>
    /// Capacity is fixed at 100, and one run fills 36 slots (16 per-level wins, player, total,
    /// battles, 16 win-rate entries, perfect); the null slots left over are skipped when nodes are
    /// built.
    /// </summary>
    AchieveData[] achieveData = new AchieveData[100];
    /// <summary>
    /// Index 0 is shown for cleared entries and index 1 for the rest, so both must be assigned.
    /// </summary>
    public Sprite[] clearSprite = new Sprite[2];

    static readonly string WinCountKey = "SaveWinKey";
    static readonly string LoseCountKey = "SaveLoseKey";
    readonly string BattleCountKey = "BattleCountKey";
    readonly string PerfectCountKey = "PerfectCountKey";

    public static int CpuLevelMax = 16;

    void Start() {
        if (content != null && nodePrefab != null) {
            DefineAchieveDeta();
        }
    }

    void DefineAchieveDeta() {
        int achiveNum = 5;

        // A stored 0 selects the Japanese text and any other value the English text; a missing key
        // also reads as 0.
        int isJapaneseKey = PlayerPrefs.GetInt("isJapanese");
        int sumWinCount = 0;
        int n = 0;
        // Indexed by level minus one so the win-rate pass below can reuse the counts without
        // reading PlayerPrefs again.
        int[] winCountArray = new int[CpuLevelMax];
        int[] loseCountArray = new int[CpuLevelMax];
        for (int i = 0; i < CpuLevelMax; i++) {

            int cpuLevel = i + 1;
            var c = GetWinCount(cpuLevel);

            achieveData[n] = new AchieveData("ＣＰＵレベル" + cpuLevel + "に" + achiveNum + "回勝利", "CPU level" + cpuLevel + " to " + achiveNum + "times victory", ProgressText(c, achiveNum), c, achiveNum);
            n++;

            sumWinCount += c;
            winCountArray[i] = c;
            loseCountArray[i] = GetLoseCount(cpuLevel);
        }

        //プレイヤーに勝利状況を取得
        int playerWinText = GetWinCount(0);
        achieveData[n] = new AchieveData("プレイヤーに" + achiveNum + "回勝利", achiveNum + "times won the player", ProgressText(playerWinText, achiveNum), playerWinText, achiveNum);
        n++;

        sumWinCount += playerWinText;
        // Sum of the wins over every CPU level plus the wins against the player, e.g. 3 + 2 = 5
        // shows 5/5.
        achieveData[n] = new AchieveData("合計で" + achiveNum + "回勝利する\n", "Total to win " + achiveNum + "times", ProgressText(sumWinCount, achiveNum), sumWinCount, achiveNum);
        n++;

        int gameCount = BattleCount;
        achieveData[n] = new AchieveData(achiveNum + "回対戦する", "To play against " + achiveNum + "times", ProgressText(gameCount, achiveNum), gameCount, achiveNum);
        n++;

        int minBattleNum = 5;
        int winRate = 50;

        for (int i = 0; i < winCountArray.Length && i < loseCountArray.Length; i++) {
            int cpuLevel = i + 1;
            int battleCount = winCountArray[i] + loseCountArray[i];

            if (battleCount >= minBattleNum) {
                // Truncated integer percentage, and 100 when there are no losses; e.g. 3 wins and
                // 2 losses give 3 / 5 * 100 = 60, which meets the 50 target.
                int result = loseCountArray[i] > 0 ? (int)((float)winCountArray[i] / (float)battleCount * 100) : 100;

                achieveData[n] = new AchieveData("CPUレベル" + cpuLevel + "と" + minBattleNum + "回以上戦ったときの勝率が" + winRate + "％以上", "Fight and " + achiveNum + "times more CPU level" + cpuLevel + ",winning percentage of " + winRate + "% or more", result.ToString() + "%", result, winRate);
                n++;
            } else {
                achieveData[n] = new AchieveData("CPUレベル" + cpuLevel + "と" + minBattleNum + "回以上戦ったときの勝率が" + winRate + "％以上", "Fight and " + achiveNum + "times more CPU level" + cpuLevel + ",winning percentage of " + winRate + "% or more", ProgressText(battleCount, minBattleNum), -1, achiveNum);
                n++;
            }
        }

        //パーフェクトで5回勝利する
        int PerfectPlayCount = PerfectCount;
        achieveData[n] = new AchieveData("パーフェクトで" + achiveNum + "回勝利する", "Winning " + achiveNum + " times in a Perfect", ProgressText(PerfectPlayCount, achiveNum), PerfectPlayCount, achiveNum);
        n++;

        AchieveNodeList = new List<AchieveNode>();
        for (int i = 0; i < achieveData.Length; i++) {
            if (achieveData[i] == null) {
                continue;
            }

            RectTransform node = Instantiate(nodePrefab) as RectTransform;
            // Passing false keeps the prefab's local position, scale and rotation relative to
            // content instead of its world placement.
            node.SetParent(content, false);
            AchieveNode n1 = node.GetComponent<AchieveNode>();
            if (n1 == null) {
                continue;
            }
            n1.SetParameter(isJapaneseKey != 0 ? achieveData[i].textEN : achieveData[i].textJP, achieveData[i].progressText, !achieveData[i].clear ? clearSprite[1] : clearSprite[0]);
            AchieveNodeList.Add(n1);
        }
    }

    /// <summary>
    /// Caps the shown count at max, e.g. count 7 with max 5 gives 5/5, while count 3 gives 3/5.
    /// </summary>
    private string ProgressText(int count, int max) {
        return count >= max ? max + "/" + max : count + "/" + max;
    }

    /// <summary>
    /// Level 0 holds wins against a human player, and levels 1 to CpuLevelMax hold wins against
    /// each CPU level.
    /// </summary>
    public static void SetWinCount(int level, int count) {
        PlayerPrefs.SetInt(WinCountKey + level.ToString(), count);
    }

    public static int GetWinCount(int level) {
        return PlayerPrefs.GetInt(WinCountKey + level.ToString(), 0);
    }

    public static void SetLoseCount(int level, int count) {
        PlayerPrefs.SetInt(LoseCountKey + level.ToString(), count);
    }

    public static int GetLoseCount(int level) {
        return PlayerPrefs.GetInt(LoseCountKey + level.ToString(), 0);
    }

    public int BattleCount {
        get {
            return PlayerPrefs.GetInt(BattleCountKey, 0);
        }
        set {
            PlayerPrefs.SetInt(BattleCountKey, value);
        }
    }

    public int PerfectCount {
        get {
            return PlayerPrefs.GetInt(PerfectCountKey, 0);
        }
        set {
            PlayerPrefs.SetInt(PerfectCountKey, value);
        }
    }

    // 勝利した要素の中で最も大きいインデックスを取得する
    public static int GetWinMaxLevelWin() {

        // Scans levels 1 to CpuLevelMax and keeps the last one with any win; with no wins at all
        // it still returns 1, and player wins at level 0 are never counted.
        int maxLevel = CpuLevelMax;
        int max = 1;
        for (int i = 1; i <= maxLevel; i++) {
            if (GetWinCount(i) > 0) {
                max = i;
            }
        }

        return max;
    }
}
