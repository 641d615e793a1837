/*
 * Stores puzzle boards as fixed string arrays, one per difficulty, and exposes the active array
 * through stageData. DifficulteChange reads StageSelectManager.NowDifficulty and points stageData
 * at the matching array, which is shared rather than copied. Stage code must call it before
 * reading stageData or STAGE_MAX, because stageData has no value until then.
 */
using UnityEngine;

/// <summary>
/// Holds one stage list per difficulty. stageData points at whichever list DifficulteChange last
/// picked. Each stage is a board of 64 digits in DataUtil.CreatePanel's format (0 empty, 1 white,
/// 2 black), black to move and winning with best play.
/// </summary>
public class TsumeStageData : MonoBehaviour
{
	public static string[] stageData;
	/// <summary>
	/// Each difficulty array holds three boards.
	/// </summary>
	public static string[] stageDataSuperVeryEasy = { "0111111111111111112111111122122212111122222112112222221122222012", "1111111211221122121111221221222211212212012222121111222220222222", "2211111112111111122221111211122112112212111222120121112011112222" };
	public static string[] stageDataVeryEasy = { "2010112221121122122121111222122021221122221121111211112112101211", "1112210211111111121112202112201221111222222112122222211021111111", "1011111211112122121212111221221112111111112111121222201011111110" };
	public static string[] stageDataEasy = { "2012111102121101011111112112121021112211212212102222111221111112", "1111111112211010122111101212101211222212112211101122111022222111", "0222222211111111112222111011211102112111222212122222111220020112" };
	public static string[] stageDataNormal = { "2222100012221200121221201212221011111111121222012212222122222211", "2211111002222112222112102211111121221111112221110112121010011220", "2102210002122211112111211111112211112122122112121211110022222100" };
	public static string[] stageDataHard = { "2100200102101210022121212222212122222121222221202111222121022221", "0222022210222111222211102211122022211222202222200222222200222222", "1111021011111221112122211121222122121221220121110210101001011101" };
	/// <summary>
	/// Holds one board, the same string as the first VeryEasy board, and is not among the arrays
	/// DifficulteChange selects.
	/// </summary>
	public static string[] stageDataTutorial = { "2010112221121122122121111222122021221122221121111211112112101211" };
	
	public static int STAGE_MAX
	{
		get
		{
			// This is three for each difficulty that DifficulteChange can select.
			return stageData.Length;
		}
	}
	
	public static void DifficulteChange()
	{
		// A difficulty with no case here leaves stageData on its previous array.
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
