/*
 * Binds one side's player-choice dropdown to the "blackPlayer" or "whitePlayer" preference. Start
 * loads the stored index and relabels the five options in Japanese or English, and ChangeItem or
 * ChengeItem store the chosen index.
 */
using UnityEngine;
using UnityEngine.UI;

public class DropDownController : MonoBehaviour
{
    public Dropdown dropdown;
    public Text dropdownLabel;
    public bool isBlack;      // true:black false:white
    private void Start()
    {
        if (isBlack)
        {
            // GetInt returns 0 when the key is missing, so a fresh install starts on option 0, the
            // human player.
            dropdown.value = PlayerPrefs.GetInt("blackPlayer"); 
        }
        else
        {
            dropdown.value = PlayerPrefs.GetInt("whitePlayer");
        }

        int isJapanese = PlayerPrefs.GetInt("isJapanese");
        // isJapanese 0, which is also the default when unset, selects Japanese; the dropdown needs
        // at least five options.
        if (isJapanese == 0)
        {
            dropdown.options[0].text = "プレイヤー";

            dropdown.options[1].text = "CPU レベル 1";
            dropdown.options[2].text = "CPU レベル 2";
            dropdown.options[3].text = "CPU レベル 3";
            dropdown.options[4].text = "CPU レベル 4";

            // Copies the selected option's new text to the caption so that it shows the translated
            // name.
            dropdownLabel.text = dropdown.options[dropdown.value].text;//ラベルを変更

        }
        else
        {
            dropdown.options[0].text = "Player";

            dropdown.options[1].text = "CPU Level 1";
            dropdown.options[2].text = "CPU Level 2";
            dropdown.options[3].text = "CPU Level 3";
            dropdown.options[4].text = "CPU Level 4";
            dropdownLabel.text = dropdown.options[dropdown.value].text;//ラベルを変更

        }
    }
    public void ChangeItem()
    {
        int itemIndex = dropdown.value;
        SettingPlayer(isBlack, itemIndex);
	}
	/// <summary>
	/// Unlike ChangeItem, this first sets the dropdown to the given index.
	/// </summary>
	public void ChengeItem (int index)
	{
		dropdown.value = index;
		SettingPlayer (isBlack, index);
	}
    /// <summary>
    /// Both branches store itemIndex unchanged, and no Save is called here.
    /// </summary>
    private void SettingPlayer(bool isBlack, int itemIndex)
    {
        if (isBlack)
        {
            if (itemIndex == 0)
            {
                PlayerPrefs.SetInt("blackPlayer", 0);
            }
            else
            {
                PlayerPrefs.SetInt("blackPlayer", itemIndex);
            }
        }
        else
        {
            if (itemIndex == 0)
            {
                PlayerPrefs.SetInt("whitePlayer", 0);
            }
            else
            {
                PlayerPrefs.SetInt("whitePlayer", itemIndex);
            }
        }
    }
}
