/*
 * Shows one stage button with its number, lock cover, star and best time, and passes presses to
 * the stage-select manager.
 */
using System;
using UnityEngine;
using UnityEngine.UI;


public class StageNode : MonoBehaviour
{
	[SerializeField]
	private Text mainText;

	[SerializeField]
	private Image cover;

	private StageSelectManager _stageSelectManager;
	
	private int _stageNum;

	[SerializeField]
	private Image backImage;

	[SerializeField]
	private Image starIcon;

	//ページが変わるときに使う
	[HideInInspector]
	public bool overFlg = false;

	[SerializeField]
	Text bestTimeText;


	/// <summary>
	/// A best score of 0 shows 00:01 only when the star is already active and otherwise nothing;
	/// any other score is seconds, e.g. 125 gives 02:05 and 3725 gives 01:02:05.
	/// </summary>
	public void SetInfo(int stageNum, StageSelectManager stageSelectManager)
	{
		int languageType = PlayerPrefs.GetInt("isJapanese");

		mainText.text = stageNum.ToString();
		_stageNum = stageNum;
		_stageSelectManager = stageSelectManager;

		// Stage numbers of four digits get a smaller font.
		if (stageNum >= 1000)
		{
			mainText.fontSize = 30;
		}

		if (SaveData.BestScoreLoad(stageNum) == 0)
		{
			if (starIcon.gameObject.activeSelf)
			{
				bestTimeText.text = "00:01";
			}
			else
			{
				bestTimeText.text = String.Empty;
			}
		}
		else
		{
			TimeSpan ts = new TimeSpan(0, 0, SaveData.BestScoreLoad(stageNum));

			bestTimeText.text = String.Empty;
			if (ts.Hours > 0)
			{
				bestTimeText.text = (ts.Hours).ToString("00") + ":" + ts.Minutes.ToString("00") + ":" + ts.Seconds.ToString("00");
			}
			else
			{
				bestTimeText.text = ts.Minutes.ToString("00") + ":" + ts.Seconds.ToString("00");
			}
		}
	}

	public void SetCover(bool active)
	{
		cover.gameObject.SetActive(active);
	}

	public void SetStar(bool active) 
	{
		starIcon.gameObject.SetActive(active);
	}

	/// <summary>
	/// Only registers the press with the manager; the stage starts on a short release.
	/// </summary>
	public void StartStage()
	{
		_stageSelectManager.ButtonDown(_stageNum, backImage);
		SoundManager.instance.CallSE(1);
	}
}
