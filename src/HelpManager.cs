/*
 * Pages through the reversi rules help screen. Start picks the Japanese or English text array and
 * page objects from MultipleLanguage. RuleCountChange moves the page with wraparound. RuleSet then
 * shows only the current page's object, its text and a page counter.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class HelpManager : MonoBehaviour
{
	int rulePage;

	[SerializeField]
	Text ruleText;
	string[] ruleStringArray;
	List<GameObject> ruleGameObjectList;

	/// <summary>
	/// Read with the same page index as the page-object list, so that list must not hold more pages
	/// than there are strings.
	/// </summary>
	readonly string[] ruleStringArrayJP = new string[]
	{
		"リバーシとは、8×8マスの盤面上で、黒と白の石を打ちあう二人用の対戦ゲームです。\n最初に黒と白の石を中央の４マスにおき、黒が先手で対局をスタートします。",
		"相手の石をはさめる場所にのみ石を置くことができ、はさんだ石を裏返して自分の色の石にしていきます。",
		"黒と白が交互に打ちあい、一方が打てる場所がない場合はパスをして、もう一方が連続で打ちます。",
		"ヒント機能を使うと、数字と点滅で有利な位置を教えてくれます。\n数字が大きいほど、有利な位置を表しています。",
		"最終的に、すべてのマスが埋まるか、黒と白のどちらも打てなくなった場合に終局となります。\nこの時点で、石の数が多い方が勝ちとなります。",
	};

	readonly string[] ruleStringArrayEN = new string[]
	{
		"Reversi is a fighting game for two people hitting black and white stones.\nFirst place the black and white stones in the center, black starts first. ",
		"You can place a stone only in the place where you hold the opponent's stone, turning the sandwiching stone into its own color stone.",
		"Black and white puts a stone in turn and skip it when there is not a place to be able to put a stone.",
		"When you use the hint function, you will tell us the advantageous position with numbers and blinking. The larger the number, the more advantageous the position.",
		"It will eventually come to an end if all the board surfaces are filled up or both black and white can not be struck.\nUltimately, those with more stones will win.",
	};

	[SerializeField] List<GameObject> ruleGameObjectListJP;
	[SerializeField] List<GameObject> ruleGameObjectListEN;

	[SerializeField] Text pageText;

	// Use this for initialization
	void Start()
	{
		switch (MultipleLanguage.Language)
		{
			case (int)MultipleLanguage.LanguageType.JP:
				ruleGameObjectList = ruleGameObjectListJP;
				ruleStringArray = ruleStringArrayJP;
				break;
			default:
				ruleGameObjectList = ruleGameObjectListEN;
				ruleStringArray = ruleStringArrayEN;
				break;
		}
		// 解説の最初のページを設定
		rulePage = 0;
		RuleSet();
	}

	/// <summary>
	/// Any overshoot wraps to the far end, not just a single step: from page 1 a move of -3 lands
	/// on the last page, and with 5 pages, page 4 plus 1 becomes 0.
	/// </summary>
	public void RuleCountChange(int move)
	{
		rulePage += move;

		if(rulePage < 0)
		{
			rulePage = ruleGameObjectList.Count - 1;
		}

		if(rulePage >= ruleGameObjectList.Count)
		{
			rulePage = 0;
		}

		RuleSet();
	}

	void RuleSet()
	{
		for (int i = 0, length = ruleGameObjectList.Count; i < length; i++)
		{
			// Null entries are skipped, so that page shows no object and the text keeps its
			// earlier value.
			if (ruleGameObjectList[i] == null) continue;

			if (i == rulePage)
			{
				if (!ruleGameObjectList[i].gameObject.activeSelf)
				{
					ruleGameObjectList[i].gameObject.SetActive(true);
				}
				ruleText.text = ruleStringArray[rulePage];
			}
			else
			{
				if (ruleGameObjectList[i].gameObject.activeSelf)
				{
					ruleGameObjectList[i].gameObject.SetActive(false);
				}
			}
		}

		// Shown one-based: page index 0 of 5 reads 1/5.
		pageText.text = (rulePage + 1) + "/" + ruleGameObjectList.Count;
	}
}
