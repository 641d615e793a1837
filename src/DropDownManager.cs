/*
 * Start selects the index stored under playerPrefsKey and relabels the options from the Japanese
 * or English array. ChangeItem then stores the new index and saves it.
 */
using UnityEngine;
using UnityEngine.UI;

public class DropDownManager : MonoBehaviour
{
    [SerializeField]
    private Dropdown dropdown;
    [SerializeField]
    private Text dropdownLabel;
    [SerializeField]
    private string[] japaneseOptions;
    [SerializeField]
    private string[] englishOptions;
    [SerializeField]
    private string playerPrefsKey = string.Empty;

    private void Start()
    {
        dropdown.value = PlayerPrefs.GetInt(playerPrefsKey);

        int isJapanese = PlayerPrefs.GetInt("isJapanese");
        if (isJapanese == 0)
        {
            // The loop is bounded by both lengths, so a shorter array leaves the remaining options
            // with their existing text.
            for (int idx = 0; idx < japaneseOptions.Length && idx < dropdown.options.Count; idx++)
            {
                dropdown.options[idx].text = japaneseOptions[idx];
            }
            
            dropdownLabel.text = dropdown.options[dropdown.value].text;//ラベルを変更

        }
        else
        {
            for (int idx = 0; idx < englishOptions.Length && idx < dropdown.options.Count; idx++)
            {
                dropdown.options[idx].text = englishOptions[idx];
            }

            dropdownLabel.text = dropdown.options[dropdown.value].text;//ラベルを変更

        }
    }
    public void ChangeItem()
    {
        int setValue = dropdown.value;
        SettingPlayer(setValue);
	}
    private void SettingPlayer(int setValue)
    {
        // Flushed to disk at once, unlike DropDownController.
        PlayerPrefs.SetInt(playerPrefsKey, setValue);
        PlayerPrefs.Save();
    }
}
