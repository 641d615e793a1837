/*
 * Sets a Text component to Japanese or English wording and font size from the stored isJapanese
 * preference when it starts, falling back to the Text on the same object if none is assigned.
 */
using UnityEngine;
using UnityEngine . UI;

public class MultipleLanguage : MonoBehaviour
{
	public string JapaneseText;
	public string EnglishText;

	public int    JapaneseFontSize;
	public int    EnglishFontSize;

	public Text text;

	public static readonly string prefsKey = "isJapanese";

	/// <summary>
	/// The values of Language.
	/// </summary>
	public enum LanguageType
	{
		JP = 0,
		EN = 1,
	}

	private void ChangeLanguage()
	{
		// 0, which is also returned when the key is absent, selects Japanese; any other value
		// selects English.
		int result = PlayerPrefs.GetInt("isJapanese");

		if(result == 0)
		{
			text.text = JapaneseText;
			text.fontSize = JapaneseFontSize;
		}
		else
		{
			text.text = EnglishText;
			text.fontSize = EnglishFontSize;
		}
	}

	public static int Language {
		get {
			return PlayerPrefs.GetInt (prefsKey);
		}
    private set {
			PlayerPrefs.SetInt (prefsKey, value);
		}
	}

	void Start()
	{
			if(text == null )
		    {
			    text = GetComponent<Text>();
		    }

		    ChangeLanguage();
	}
}
