/*
 * Fills one ranking row's texts from the values passed to Initialize, and adds to
 * RankingManager.GenerateCount the first time the row is enabled.
 */
using UnityEngine;
using System;
using UnityEngine.UI;

/// <summary>
/// ランキングのアイテム
/// </summary>
public class RankingItem : MonoBehaviour
{

	[SerializeField]
	Text numberText;
	[SerializeField]
	Text scoreText;
	[SerializeField]
	Text nameText;

	public GameObject itemChild;

	int count;

	public void Initialize(int number, int cpuLevel, int winCount, string name, DateTime date, string country, int rankingType)
	{
			// Suffixes give 1st, 2nd and 3rd, and th for every number above 3, e.g. 12th; for 0 or
			// less the number text is left unchanged.
			if (number == 1) {
				numberText.text = number + "st";
			}
			if (number == 2) {
				numberText.text = number + "nd";
			}
			if (number == 3) {
				numberText.text = number + "rd";
			}
			if (number > 3) {
					numberText.text = number.ToString() + "th";
			}
			
		// An isJapanese value of 0, which GetInt also returns when the key is unset, selects the
		// Japanese text.
		if (PlayerPrefs.GetInt("isJapanese") == 0) {
			scoreText.text = "CPUレベル" + cpuLevel + "に\n" + winCount + "回勝利";
		}else {
			scoreText.text = "CPU Level" + cpuLevel + " to\n" + winCount + " times victory";
		}

		if (string.IsNullOrEmpty(name)) {
			nameText.text = "NO NAME";
		} else {
			nameText.text = name;
		}
	}

	void OnEnable()
	{
		if (count == 0) {
			RankingManager.GenerateCount++;
		}
		count++;
	}
}
