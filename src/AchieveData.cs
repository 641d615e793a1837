/*
 * Holds one achievement's texts and progress; the constructor caps count at countMax, so a count
 * of 7 with a max of 5 stores 5 and sets clear.
 */
using UnityEngine;

public class AchieveData
{
	public AchieveData(string _textJP, string _textEN, string _progressText, int _count, int _countMax)
	{
		textJP = _textJP;
		textEN = _textEN;
		progressText = _progressText;
		count = _count < _countMax ? _count : _countMax;
		countMax = _countMax;
		clear = count >= countMax;

	}

	public string textJP = string.Empty;
	public string textEN = string.Empty;
	public string progressText = string.Empty;
	public int count;
	public int countMax;

	public bool clear;

}
