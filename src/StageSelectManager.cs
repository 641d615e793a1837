/*
 * Runs the stage-select screen, laying out one page of 100 stage nodes in four columns and marking
 * cleared, open and locked stages from the clear count saved for the current difficulty. Nodes are
 * created on the first build and reused by index on later page or difficulty changes, and Update
 * hides any node outside the top and bottom markers. Stage buttons and difficulty tabs register a
 * press, and ButtonUpCheck and TabUpCheck act only when the pointer is released within 30 units of
 * where it went down. NowDifficulty is static, so it keeps its value across scene loads.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Random = UnityEngine.Random;


using UnityEngine.UI;

public class StageSelectManager : MonoBehaviour
{
	private const int SplitNumber = 100;

	[SerializeField]
	StageNode stageNodePrefab;

	[SerializeField]
	Transform content;

	[SerializeField]
	RectTransform scrollField;

	int stageLength = 5;

	float interbal = 97f;

	public static Difficulty NowDifficulty = StageSelectManager.Difficulty.SuperVeryEasy;

	/// <summary>
	/// Stores the highest cleared count per difficulty in PlayerPrefs; the setter only raises it,
	/// so with 12 stored, setting 10 leaves 12.
	/// </summary>
	public static int StageClear
	{
		get { return PlayerPrefs.GetInt(KeyString, 0); }
		set 
		{
			var now = StageClear;
			if (now < value)
			{
				PlayerPrefs.SetInt(KeyString, value);
				PlayerPrefs.Save();
			}
		}
	}

	/// <summary>
	/// Each difficulty has its own key, so clear progress is kept separately per difficulty.
	/// </summary>
	public static string KeyString
	{
		get
		{
			string str = "TsumeStageClear";
			switch (NowDifficulty)
			{
				case Difficulty.Easy:
					str = "TsumeStageClear";
					break;

				case Difficulty.Normal:
					str = "TsumeStageClearNormal";
					break;

				case Difficulty.Hard:
					str = "TsumeStageClearHard";
					break;

				case Difficulty.VeryEasy:
					str = "TsumeStageClearVeryEasy";
					break;

				case Difficulty.SuperVeryEasy:
					str = "TsumeStageClearSuperVeryEasy";
					break;
			}

			return str;
		}
	}

	private bool buttonDownFlg = false;

	private Image chooseButtonStageImage;

	private int chooseButtonStageNumber = 1;

	private int nowPage = 1;

	private int maxPage = 1;

	[SerializeField]
	Sprite buttonSprite1;

	[SerializeField]
	Sprite buttonSprite2;

	[SerializeField]
	GameObject topObject;

	[SerializeField]
	GameObject bottomObject;

	[SerializeField]
	GameObject rightButton;

	[SerializeField]
	GameObject leftButton;

	[SerializeField]
	Text stageRangeText;

	[SerializeField]
	Text starNumText;

	[SerializeField]
	List<GameObject> difficultChangeButtonList;

	[SerializeField]
	Text difficultNameText;

	[SerializeField]
	Text difficultNumText;

	bool difficultSetFlg = false;

	public enum Difficulty
	{
		Easy,
		Normal,
		Hard,
		VeryEasy,
		SuperVeryEasy
	}

	public static int[] DifficultGetStarArray = { 1, 1, 1, 1, 1, 1 };

	[SerializeField]
	GameObject noMoreNormalDialog;
	[SerializeField]
	GameObject noMoreHardDialog;
	[SerializeField]
	GameObject noMoreMasterDialog;

	[SerializeField]
	GameObject lifeNotHaveDialog;

	public const int NormalReleaseStarNum = 2;
	public const int HardReleaseStarNum = 30;
	public const int MasterReleaseStarNum = 100;

	/// <summary>
	/// DifficultChange runs first and resets the page to 1, then the page is recomputed from
	/// progress: 250 clears gives page 3, capped at STAGE_MAX / 101 + 1. On the first enable
	/// DifficultChange skips its rebuild, so the build below is the only one.
	/// </summary>
	private void OnEnable()
	{
		DifficultChange((int)NowDifficulty);

		//ページ数　ｽﾃｰｼﾞの正解数から割り出し
		nowPage = StageClear / 100 + 1;

		if (nowPage > (TsumeStageData.STAGE_MAX / 101 + 1))
		{
			nowPage = (TsumeStageData.STAGE_MAX / 101 + 1);
		}

		StageSelectButtonCreate();

		//マルチタッチ無効
		Input.multiTouchEnabled = false;

		GameController.TsumeTutorialFlg = false;
	}

	private Vector3 downPositin = Vector3.zero;
	private Vector3 upPositin = Vector3.zero;

	void Update()
	{
		ButtonUpCheck();

		TabUpCheck();

		if (stageNodeList != null && stageNodeList.Count > 0)
		{
			for (int i = 0, max = stageNodeList.Count; i < max; i++)
			{
				if (null == stageNodeList[i] || stageNodeList[i].overFlg)
					continue;

				// Nodes marked overFlg lie past the last stage and stay hidden; the rest are shown
				// only while between the top and bottom markers.
				if (stageNodeList[i].transform.position.y > topObject.transform.position.y
				    || stageNodeList[i].transform.position.y < bottomObject.transform.position.y)
				{
					stageNodeList[i].gameObject.SetActive(false);
					continue;
				}

				if (!stageNodeList[i].gameObject.activeSelf)
					stageNodeList[i].gameObject.SetActive(true);
			}
		}
	}

	/// <summary>
	/// すてーじスタート
	/// </summary>
	/// <param name="stageNum"></param>
	public void StageStart(int stageNum)
	{
		// Without a life the dialog opens and nothing else happens; otherwise LifeUse is called,
		// the static GameController fields get the stage, and the Main scene starts.
		if (!LifeManager.IsLifeHave())
		{
			lifeNotHaveDialog.gameObject.SetActive(true);
			return;
		}

		LifeManager.LifeUse();

		GameController.TsumeStageMode = true;
		GameController.TsumeStageNumber = stageNum;

		ReversiSingleton.instance.gameSetupInfo.useSetting = true;
		SceneChanger.SceneChangeStart("Main");
	}

	/// <summary>
	/// ホームに戻る
	/// </summary>
	public void Home()
	{
		SceneChanger.SceneChangeStart("Title");
	}

	/// <summary>
	/// Records which stage was pressed and where; the pressed sprite stays until ButtonUpCheck
	/// restores it on a drag or release.
	/// </summary>
	public void ButtonDown(int stageNum, Image image)
	{
		buttonDownFlg = true;
		chooseButtonStageNumber = stageNum;
		chooseButtonStageImage = image;
		if (chooseButtonStageImage != null)
		{
			chooseButtonStageImage.sprite = buttonSprite2;
		}

		downPositin = Input.mousePosition;
	}

	public void ButtonUpCheck()
	{
		// 移動が可能な距離
		float holdLength = 30f;

		// 指が動いたら長押し判定終了
		if (buttonDownFlg)
		{
			Vector3 checkPos = Input.mousePosition;
			// Moving more than 30 units while held treats the press as a scroll drag, dropping it
			// and resetting the sprite.
			if (Vector3.Distance(downPositin, checkPos) > holdLength)
			{
				buttonDownFlg = false;
				if (chooseButtonStageImage != null)
				{
					chooseButtonStageImage.sprite = buttonSprite1;
				}
			}
		}

		if (buttonDownFlg && Input.GetMouseButtonUp(0))
		{
			upPositin = Input.mousePosition;

			if (chooseButtonStageImage != null)
			{
				chooseButtonStageImage.sprite = buttonSprite1;
			}
			// A release within 30 units starts the stage, e.g. down at (100, 200) and up at (110,
			// 220) are about 22.4 apart. A downPositin of Vector3.zero counts as no recorded
			// press.
			if (buttonDownFlg && downPositin != Vector3.zero && Vector3.Distance(downPositin, upPositin) <= holdLength)
			{
				buttonDownFlg = false;
				StageStart(chooseButtonStageNumber);
			}
			else
			{
				downPositin = Vector3.zero;
				upPositin = Vector3.zero;
				buttonDownFlg = false;
			}
		}
	}

	List<StageNode> stageNodeList = new List<StageNode>();
	void StageSelectButtonCreate()
	{
		//ページ数計算
		maxPage = TsumeStageData.STAGE_MAX / 101;

		//一回り
		//10×10マスだからひとまわしで100マス分
		int upper = (nowPage - 1) * 100;

		int lineStageNum = 4;

		//スクロールフィールドサイズ変更
		scrollField.sizeDelta = new Vector2(100, scrollInter * 100 / lineStageNum * lineStageNum);

		//コンテンツポジションセット
		content.localPosition = new Vector3(-154.0f, -55.0f, 0.0f);

		// Page 3 gives upper 200, so slots 0 to 99 show stages 201 to 300.
		int getFirst = StageClear;

		stageLength = 100;

		// After the first build the existing 100 nodes are reused by slot index instead of
		// instantiating more.
		bool createFlg = false;
		if (null != stageNodeList && stageNodeList.Count > 0)
		{
			createFlg = true;
		}

		for (int i = 0; i < stageLength; i++)
		{
			GameObject go = null;
			StageNode stageCell = null;

			//cellファイル生成
			if (!createFlg)
			{
				go = Instantiate(stageNodePrefab.gameObject) as GameObject;
				stageCell = go.GetComponent<StageNode>();
			}
			else
			{
				stageCell = stageNodeList[i];
			}

			//正常に生成されていたらすてて-ジノードリストにいれて諸情報を書き込みます
			if (stageCell)
			{
				//ステージノードの色情報入力
				if (!createFlg)
					stageNodeList.Add(stageCell);
				// With 5 clears on page 1, stages 1 to 5 get a star, stage 6 gets neither and
				// stays open, and stages from 7 on are covered. SetStar runs before SetInfo, which
				// reads the star's state to choose its time text.
				stageCell.SetCover(getFirst < i + upper);
				stageCell.SetStar(getFirst > (i + upper));

				//ここまでクリアーしてたらスターマーク表示、してなかったらカバーを出現

				//その他情報の入力
				stageCell.SetInfo(i + 1 + upper, this);

				//デバッグモードの場合カバーを消します
				if (GameController.DebugMode)
				{
					stageCell.SetCover(false);
				}

				//スケールと親、表示位置の調整
				stageCell.transform.SetParent(content);
				stageCell.transform.localScale = Vector3.one;
				var width = i % lineStageNum;
				var height = (i / lineStageNum);

				// Slot 9 lands in column 1, row 2, at (97, -194).
				stageCell.transform.localPosition = new Vector3(interbal * width, interbal * height * -1, 0);

				//もし存在しなかったら非表示

				if (TsumeStageData.STAGE_MAX < (i + upper + 1))
				{
					stageCell.overFlg = true;
					stageCell.gameObject.SetActive(false);
				}
				else
				{
					stageCell.overFlg = false;

					// Only in-range nodes are activated here; one outside the markers keeps its
					// previous state until Update.
					if (stageNodeList[i].transform.position.y <= topObject.transform.position.y
						&& stageNodeList[i].transform.position.y >= bottomObject.transform.position.y)
					{
						stageCell.gameObject.SetActive(true);
					}

				}
			}
		}

		maxPage = (TsumeStageData.STAGE_MAX / 101);

		// With STAGE_MAX 350, maxPage is 3, so the right button shows on pages 1 to 3 and page 4,
		// stages 301 to 400, is the last.
		if (nowPage > maxPage)
		{
			rightButton.gameObject.SetActive(false);
		}
		else
		{
			rightButton.gameObject.SetActive(true);
		}

		if (nowPage <= 1)
		{
			leftButton.gameObject.SetActive(false);
		}
		else
		{
			leftButton.gameObject.SetActive(true);
		}

		string pageString = string.Empty;

		pageString = "Stage ";

		// Only the first stage of the page is shown, e.g. page 2 reads Stage 101～.
		stageRangeText.text = pageString + (1 + (nowPage - 1) * 100).ToString() + "～";

		starNumText.text = SaveData.StarSum.ToString();
	}

	public void RightButton()
	{
		if (nowPage > maxPage)
		{
			return;
		}

		nowPage += 1;
		StageSelectButtonCreate();
	}

	public void LeftButton()
	{
		if (nowPage <= 1)
		{
			return;
		}

		nowPage -= 1;
		StageSelectButtonCreate();
	}

	/// <summary>
	/// The tab at the same index in difficultChangeButtonList as the chosen difficulty is hidden
	/// and the rest shown, so that list follows the enum order.
	/// </summary>
	public void DifficultChange(int dif)
	{

		NowDifficulty = (Difficulty)dif;

		TsumeStageData.DifficulteChange();

		string str = "Easy";
		switch (NowDifficulty)
		{
			case StageSelectManager.Difficulty.Easy:
				str = "Easy";
				//難易度変更
				break;

			case StageSelectManager.Difficulty.Normal:
				str = "Normal";
				break;

			case StageSelectManager.Difficulty.Hard:
				str = "Hard";
				break;

			case StageSelectManager.Difficulty.VeryEasy:
				str = "VeryEasy";
				break;

			case StageSelectManager.Difficulty.SuperVeryEasy:
				str = "SuperVeryEasy";
				break;
		}

		for (int i = 0, max = difficultChangeButtonList.Count; i < max; i++)
		{
			if (null == difficultChangeButtonList[i])
				continue;

			if (i == (int)NowDifficulty)
				difficultChangeButtonList[i].gameObject.SetActive(false);
			else
				difficultChangeButtonList[i].gameObject.SetActive(true);
		}

		nowPage = 1;

		// The first call, from OnEnable, skips the rebuild because OnEnable builds the page itself
		// afterwards.
		if (difficultSetFlg)
		{
			StageSelectButtonCreate();
		}

		scrollField.localPosition = new Vector3(0.0f, 0.0f, 0.0f);
		//変更したぜ
		difficultSetFlg = true;
	}

	/// <summary>
	/// Returns 100 except on or past maxPage, where STAGE_MAX % 100 applies, e.g. 350 gives 50.
	/// </summary>
	private int NowPageNodeCount()
	{
		if (nowPage >= maxPage)
		{
			return TsumeStageData.STAGE_MAX % 100;
		}
		return 100;
	}

	/// <summary>
	/// Starts stage 1 in tutorial mode without checking or using a life.
	/// </summary>
	public void TutorialTume()
	{
		GameController.TsumeTutorialFlg = true;
		GameController.TsumeStageMode = true;
		GameController.TsumeStageNumber = 1;

		ReversiSingleton.instance.gameSetupInfo.useSetting = true;
		SceneChanger.SceneChangeStart("Main");

	}

	int tabDifficult;

	bool tabDownFlg = false;

	float scrollInter = 24.4f;

	/// <summary>
	/// Shares downPositin with ButtonDown, so the latest press of either kind sets the start point
	/// for both checks.
	/// </summary>
	public void TabDown(int difficult)
	{
		tabDifficult = difficult;
		tabDownFlg = true;
		downPositin = Input.mousePosition;
	}

	public void TabUpCheck()
	{
		// 移動が可能な距離
		float holdLength = 30f;

		// 指が動いたら長押し判定終了
		if (tabDownFlg)
		{
			Vector3 checkPos = Input.mousePosition;
			if (Vector3.Distance(downPositin, checkPos) > holdLength)
			{
				tabDownFlg = false;
			}
		}

		if (tabDownFlg && Input.GetMouseButtonUp(0))
		{
			upPositin = Input.mousePosition;

			// Same 30-unit rule as ButtonUpCheck; a short tap applies the difficulty, which also
			// resets to page 1 and rebuilds.
			if (tabDownFlg && downPositin != Vector3.zero && Vector3.Distance(downPositin, upPositin) <= holdLength)
			{
				tabDownFlg = false;

				//タブになんか出力
					DifficultChange(tabDifficult);
			}
			else
			{
				downPositin = Vector3.zero;
				upPositin = Vector3.zero;
				tabDownFlg = false;
			}
		}
	}
}
