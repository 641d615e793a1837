/*
 * Keeps the board colour choice in PlayerPrefs: Awake switches on only the toggle at the stored
 * index (default 0), and Select stores a new index.
 */
using UnityEngine;
using UnityEngine.UI;

public class BoardColorToggleController : MonoBehaviour
{
    [SerializeField]
    private Toggle[] toggle;

    public static readonly string prefsKey = "BoardColor";

    void Awake()
    {
        if (toggle == null)
        {
            return;
        }

        // An index outside the array leaves every toggle off.
        int index = PlayerPrefs.GetInt(prefsKey, 0);

        for (int i = 0; i < toggle.Length; ++i)
        {
            if (index == i)
            {
                toggle[i].isOn = true;
            }
            else
            {
                toggle[i].isOn = false;
            }
        }
    }

    public void Select(int index)
    {
        PlayerPrefs.SetInt(prefsKey, index);
    }
}
