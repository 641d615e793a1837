/*
 * Keeps game progress and settings in Unity PlayerPrefs through static properties and methods,
 * each of which reads or writes one key named by a constant. Per-stage values append the stage
 * number to the key. Best scores and answer purchases also insert the difficulty text from
 * DifficultString, which depends on StageSelectManager.NowDifficulty at the time of the call.
 * Getters given a default return it while the key has never been written, so a fresh install
 * starts, for example, with 10 lives.
 */
using UnityEngine;
using UnityEngine.UI;
using Cross;
using Cross.WebService;

public class SaveData : MonoBehaviour
{
	//マーケットイメージリンク
	public const string MarketURL = "market://details?id=com.obveza.reversibeginner";
	public const string MarketOriginalURL = "market://details?id=com.obveza.reversir2";

	//データ安定関連
	public const int FixHintMax = 3;			//ロードしたヒント数の整備

	//セーブキー
	public const string OldGenerateIdSave = "OldGenerateIdSave";				//古いジェネレートID保存
	/// <summary>
	/// Each constant is the PlayerPrefs key itself, so changing its text would leave data saved
	/// under the old key unread.
	/// </summary>
	private const string HitHaveSave = "HitHaveSave";						//所持ヒント数保存
	private const string StarSave = "StarSave";								//星数の記録キー
	private const string BestScoreSave = "BestScoreSave";						//ベストスコア記録キー
	private const string LifeSave = "LifeSave";								//ライフ数保存キー
	private const string LifeMaxSave = "LifeMaxSave";							//最大ライフ数保存キー
	private const string LifeUseTimeSave = "LifeUseTimeSave";					//ライフ使用時間保存キー
	private const string DiamondSave = "DiamondSave";							//回答権用ダイヤ数保存キー
	private const string AnswerStageSave = "AnswerStageSave";					//回答権のダイヤ購入済みか保存キー
	public const string DivineCountSave = "DivineCountSave";					//神の一手使用回数保存
	public const string DivineWatchLimitSave = "DivineWatchLimitSave";			//神の一手最大動画視聴回数保存
	public const string DivineTimeSave = "DivineTimeSave";						//神の一手動画視聴可能日保存
	private const string NoticeDivineSave = "NoticeDivineSave";				//通知設定_神の一手可能通知保存
	private const string NoticeReturnSave = "NoticeReturnSave";				//通知設定_リターン復活ライフ可能通知保存キー
 	private const string NoticeLifeSave = "NoticeLifeSave";					//通知設定_しばらく遊べない通知保存キー
	private const string PriceAnswerSave = "PriceAnswerSave";					//回答権価格変更所持保存
	private const string PriceHintSave = "PriceHintSave";						//ヒント価格変更所持保存
	private const string PriceLifeSave = "PriceLifeSave";						//ライフ回復価格変更所持保存
	private const string VideoDayLimitLifeSave = "VideoDayLimitLifeSave";		//ライフ回復動画視聴制限変更所持保存
	private const string VideoDayLimitHintSave = "VideoDayLimitHintSave";		//ヒント動画視聴制限変更所持保存
	private const string TsumeTutorialShownSave = "TsumeTutorialShownSave";		//詰めステージの説明を見たか保存
	public const string InductionCountSave = "InductionCountSave";		//おすすめ誘導対局受けた回数保存
	private const string InductionCPUSave = "InductionCPUSave";				//おすすめ誘導対局CPU_Lv記録キー

	//起動時にマーケットサイトを開くか
	public static bool MarketUpdateFlg = false;


	//旧generateIdの保存
	public static string OldGenerateId {
		get {
			return PlayerPrefs.GetString (OldGenerateIdSave);
		}
		set {
			PlayerPrefs.SetString (OldGenerateIdSave, value);
		}
	}

	//所持ヒント数保存
	public static int HitHaveKey {
		get{ return PlayerPrefs.GetInt (HitHaveSave); }
		set{ PlayerPrefs.SetInt (HitHaveSave, value);}
	}

	//星記録セーブ
	public static void StarRecord (int stageNum, int value)
	{
		// The key is the prefix plus the stage number, with no difficulty, so stage 5 uses
		// "StarSave5" on every difficulty.
		PlayerPrefs.SetInt (StarSave + stageNum, value);
	}
	//星記録ロード
	public static int StarLoad (int stageNum)
	{
		return PlayerPrefs.GetInt (StarSave + stageNum, 0);
	}

	//ベストスコアセーブ
	public static void BestScoreRecord (int stageNum, int value)
	{
		// The difficulty text sits between prefix and stage, so Hard stage 5 is
		// "BestScoreSaveHard5", while Easy adds nothing and gives "BestScoreSave5". Record and
		// load must run under the same NowDifficulty, or they touch different keys.
		PlayerPrefs.SetInt (BestScoreSave + DifficultString + stageNum, value);
	}

	//ベストスコアロード
	public static int BestScoreLoad (int stageNum)
	{
		return PlayerPrefs.GetInt (BestScoreSave + DifficultString + stageNum, 0);
	}


	//難易度別文字列のゲットプロパティ
	public static string DifficultString {
		get {
			// A difficulty not named in the switch keeps the empty string, the same text as Easy,
			// and so shares Easy's keys.
			string difficultString = string.Empty;
			switch (StageSelectManager.NowDifficulty) {
			case StageSelectManager.Difficulty.Easy:
				difficultString = string.Empty;
				break;
			case StageSelectManager.Difficulty.Normal:
				difficultString = "Normal";
				break;
			case StageSelectManager.Difficulty.Hard:
				difficultString = "Hard";
				break;
			case StageSelectManager.Difficulty.VeryEasy:
				// VeryEasy is stored under the text "Master", so its keys carry that word rather
				// than the enum name.
				difficultString = "Master";
				break;
			case StageSelectManager.Difficulty.SuperVeryEasy:
				difficultString = "SuperVeryEasy";
				break;
			}
			return difficultString;
		}
	}

	//難易度を考慮した詰め星数合計ゲットプロパティ
	public static int StarSum {
		get {
			int result = 0;
			// Weighted sum of clear counts per difficulty, with weights taken from
			// DifficultGetStarArray indices 0 to 4. If indices 0 and 1 held 1 and 2, then 3 Easy
			// clears and 2 Normal clears would give 3*1 + 2*2 = 7. These keys are literal strings,
			// not built from DifficultString, so VeryEasy is read here as
			// "TsumeStageClearVeryEasy".
			result += PlayerPrefs.GetInt ("TsumeStageClear", 0) * StageSelectManager.DifficultGetStarArray [0];
			result += PlayerPrefs.GetInt ("TsumeStageClearNormal", 0) * StageSelectManager.DifficultGetStarArray [1];
			result += PlayerPrefs.GetInt ("TsumeStageClearHard", 0) * StageSelectManager.DifficultGetStarArray [2];
			result += PlayerPrefs.GetInt ("TsumeStageClearVeryEasy", 0) * StageSelectManager.DifficultGetStarArray [3];
			result += PlayerPrefs.GetInt ("TsumeStageClearSuperVeryEasy", 0) * StageSelectManager.DifficultGetStarArray [4];
			return result;
		}
	}

	//ライフセーブロード
	public static int Life {
		get{ 
			// A key never written reads as 10 lives, the same default as LifeMax below.
			return PlayerPrefs.GetInt (LifeSave, 10);
		}
		set{ 
			PlayerPrefs.SetInt (LifeSave, value);
		}
	}

	//最大ライフセーブロード
	public static int LifeMax {
		get{ 
			return PlayerPrefs.GetInt (LifeMaxSave, 10);
		}
		set{ 
			PlayerPrefs.SetInt (LifeMaxSave, value);
		}
	}

	//ライフ使用時間保存ロード
	public static string LifeUseTime {
		// Kept as text; this class stores whatever string it is given and does no date parsing of
		// its own.
		get{ return PlayerPrefs.GetString (LifeUseTimeSave); }
		set{ PlayerPrefs.SetString (LifeUseTimeSave, value); }
	}

	//回答権ダイヤ数ロード
	public static int Diamond {
		get{ 
			return PlayerPrefs.GetInt (DiamondSave);
		}
		set{ 
			PlayerPrefs.SetInt (DiamondSave, value);
		}
	}

	//回答権購入済みセーブ
	public static void AnswerStageRecord (int stageNum, int value)
	{
		// The key is built like BestScoreRecord, so a purchased answer is tracked per difficulty
		// and per stage.
		PlayerPrefs.SetInt (AnswerStageSave + DifficultString + stageNum, value);
	}




	//回答権購入済みロード
	public static int AnswerStageLoad (int stageNum)
	{
		return PlayerPrefs.GetInt (AnswerStageSave + DifficultString + stageNum, 0);
	}

	//神の一手使用回数保存
	public static int DivineCount {
		get{ return PlayerPrefs.GetInt (DivineCountSave); }
		set{ PlayerPrefs.SetInt (DivineCountSave, value); }
	}

	//神の一手最大動画視聴回数保存
	public static int DivineWatchLimit {
		get{ return PlayerPrefs.GetInt (DivineWatchLimitSave); }
		set{ PlayerPrefs.SetInt (DivineWatchLimitSave, value); }
	}

	//神の一手動画視聴可能日保存
	public static string DivineTime {
		get{ return PlayerPrefs.GetString (DivineTimeSave); }
		set{ PlayerPrefs.SetString (DivineTimeSave, value); }
	}

	//通知設定_神の一手可能通知
	public static int NoticeDivine {
		// The three notification settings each read as 1 until a value is saved.
		get{ return PlayerPrefs.GetInt (NoticeDivineSave, 1); }
		set{ PlayerPrefs.SetInt (NoticeDivineSave, value); }
	}

	//通知設定_リターン復活ライフ可能通知
	public static int NoticeReturn {
		get{ return PlayerPrefs.GetInt (NoticeReturnSave, 1); }
		set{ PlayerPrefs.SetInt (NoticeReturnSave, value); }
	}

	//通知設定_しばらく遊べない通知
	public static int NoticeLife {
		get{ return PlayerPrefs.GetInt (NoticeLifeSave, 1); }
		set{ PlayerPrefs.SetInt (NoticeLifeSave, value); }
	}

	//回答権購入価格変更所持保存
	public static int PriceAnswer {
		// Unsaved price defaults differ: 20 for answers, and 10 for hints and lives.
		get{ return PlayerPrefs.GetInt (PriceAnswerSave, 20); }
		set{ PlayerPrefs.SetInt (PriceAnswerSave, value); }
	}

	//ヒント購入価格変更所持保存
	public static int PriceHint {
		get{ return PlayerPrefs.GetInt (PriceHintSave, 10); }
		set{ PlayerPrefs.SetInt (PriceHintSave, value); }
	}

	//ライフ購入価格変更所持保存
	public static int PriceLife {
		get{ return PlayerPrefs.GetInt (PriceLifeSave, 10); }
		set{ PlayerPrefs.SetInt (PriceLifeSave, value); }
	}

	//ライフ動画1日視聴制限変更所持保存
	public static int VideoDayLimitLife {
		get{ return PlayerPrefs.GetInt (VideoDayLimitLifeSave, 10); }
		set{ PlayerPrefs.SetInt (VideoDayLimitLifeSave, value); }
	}

	//ヒント動画1日視聴制限変更所持保存
	public static int VideoDayLimitHint {
		get{ return PlayerPrefs.GetInt (VideoDayLimitHintSave, 10); }
		set{ PlayerPrefs.SetInt (VideoDayLimitHintSave, value); }
	}

	//詰めステージの遊び方を見たか保存
	public static int TsumeTutorialShown {
		get{ return PlayerPrefs.GetInt (TsumeTutorialShownSave, 0); }
		set{ PlayerPrefs.SetInt (TsumeTutorialShownSave, value); }
	}

	//おすすめ誘導対局受けた回数保存
	public static int InductionCount {
		// Reads as 10, not 0, until a value is saved.
		get{ return PlayerPrefs.GetInt (InductionCountSave, 10); }
		set{ PlayerPrefs.SetInt (InductionCountSave, value); }
	}


	//おすすめ誘導対局CPU_Lv記録
	public static void InductionCPURecord (int stageNum, int value)
	{
		// Keyed by stage only, as in "InductionCPUSave3", and reads back 0 for stages never
		// recorded.
		PlayerPrefs.SetInt (InductionCPUSave + stageNum, value);
	}

	//おすすめ誘導対局CPU_Lvロード
	public static int InductionCPULoad (int stageNum)
	{
		return PlayerPrefs.GetInt (InductionCPUSave + stageNum, 0);
	}



}
