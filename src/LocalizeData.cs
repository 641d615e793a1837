/*
 * Stores the chosen language in PlayerPrefs and turns it into the static LanguageType, 1 or 2,
 * which other code reads.
 */
using UnityEngine;
using UnityEngine.UI;

public class LocalizeData : MonoBehaviour
{
	public const string LanguageSave = "LanguageSave";

	public static int LanguageType = 1;

	public static int Language
	{
		get { return PlayerPrefs.GetInt(LanguageSave); }
		set { PlayerPrefs.SetInt(LanguageSave, value); }
	}

	[SerializeField]
	Sprite spriteJp;
	[SerializeField]
	Sprite spriteUs;

    public static void SetLanguage()
    {
        // A saved 0 picks 1 or 2 from Utility.Japanese; GetInt also returns 0 when nothing is
        // saved. Any value other than 0 or 1 gives 2.
        if (Language == 0)
        {
            if (Utility.Japanese)
            {
                LanguageType = 1;
            }
            else
            {
                LanguageType = 2;
            }
        }
        else if (Language == 1)
        {
            LanguageType = 1;
        }
        else
        {
            //英語選んだら英語
            LanguageType = 2;
        }
    }

	public void ChangeLanguageButton()
	{
		if (LanguageType == 1) {
			LanguageType = 2;
			Language = 2;
		} else {
			LanguageType = 1;
			Language = 1;
		}
		PlayerPrefs.Save();
		OnEnable ();
	}

	void OnEnable()
	{
	}
}
