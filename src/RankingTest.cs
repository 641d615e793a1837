/*
 * Stores one daily ranking value per CPU level in PlayerPrefs, keyed by a fixed prefix plus the
 * level number, and can reset levels 1 to CpuLvMax to zero.
 */
using UnityEngine;

public class RankingTest : MonoBehaviour
{
	public const int CpuLvMax = 10;

    public static void RankingDailyRecord(int cpuLevel, int value)
    {
        string saveString = "RankingDailySave";
        PlayerPrefs.SetInt(saveString + cpuLevel, value);
    }

    public static int RankingDailyLoad(int cpuLevel)
    {
        string saveString = "RankingDailySave";
        // A level that was never saved reads as 0, the PlayerPrefs.GetInt default.
        return PlayerPrefs.GetInt(saveString + cpuLevel);
    }

    public static void RankingInitialize()
    {
        for (int i = 1, cpuLvMax = CpuLvMax; i <= cpuLvMax; i++)
        {
            RankingDailyRecord(i, 0);
        }
    }
}
