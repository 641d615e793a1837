using UnityEngine;

/// <summary>
/// Holds one stage list per difficulty. stageData points at whichever list DifficulteChange last
/// picked.
/// </summary>
public class TsumeStageData : MonoBehaviour
{
	public static string[] stageData;
	public static string[] stageDataSuperVeryEasy;
	public static string[] stageDataVeryEasy;
	public static string[] stageDataEasy;
	public static string[] stageDataNormal; 
	public static string[] stageDataHard; 
	public static string[] stageDataTutorial;
	
	public static int STAGE_MAX
	{
		get
		{
			return stageData.Length;
		}
	}
	
	/// <summary>
	/// Repoints stageData at the list for StageSelectManager.NowDifficulty. A difficulty not listed
	/// here leaves the previous list in place.
	/// </summary>
	public static void DifficulteChange()
	{
		switch (StageSelectManager.NowDifficulty)
		{
		case StageSelectManager.Difficulty.Easy:
			stageData = stageDataEasy;
			break;
		case StageSelectManager.Difficulty.Normal:
			stageData = stageDataNormal;
			break;
		case StageSelectManager.Difficulty.Hard:
			stageData = stageDataHard;
			break;
		case StageSelectManager.Difficulty.VeryEasy:
			stageData = stageDataVeryEasy;
			break;
		case StageSelectManager.Difficulty.SuperVeryEasy:
			stageData = stageDataSuperVeryEasy;
			break;
		}
	}
}
