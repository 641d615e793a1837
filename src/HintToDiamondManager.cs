/*
 * At start, turns a held key count from 1 to 9 into 10 diamonds each, e.g. 3 gives 30, then clears
 * it, saves and shows a dialog.
 */
using UnityEngine;

public class HintToDiamondManager : MonoBehaviour
{
	[SerializeField]
	GameObject hintToDiamondDialog;

	// Use this for initialization
	void Start()
	{
		if (SaveData.HitHaveKey > 0 && SaveData.HitHaveKey < 10)
		{
			SaveData.Diamond += SaveData.HitHaveKey * 10;
			SaveData.HitHaveKey = 0;
			PlayerPrefs.Save();
			hintToDiamondDialog.gameObject.SetActive(true);
			SoundManager.instance.CallSE(3);
		}
	}
}
