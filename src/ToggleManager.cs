/*
 * Ties one Toggle to the int in PlayerPrefs under prefsKey, read with prefsDefault when missing: 0
 * shows on, and ChangeToggle stores isOn back as 0 or 1.
 */
using UnityEngine;
using UnityEngine.UI;

public class ToggleManager : MonoBehaviour {

    Toggle toggle;

    [SerializeField] int prefsDefault;
    [SerializeField] string prefsKey = string.Empty;

    void Start()
    {
        toggle = GetComponent<Toggle>();
        // With no Toggle on this object, Start returns before reading the pref.
        if (!toggle)
        {
            return;
        }
        if (PlayerPrefs.GetInt(prefsKey, prefsDefault) == 0)
        {
            toggle.isOn = true;
        }
        else
        {
            toggle.isOn = false;
        }
    }

    public void ChangeToggle()
    {
        if (toggle.isOn)
        {
            PlayerPrefs.SetInt(prefsKey, 0);
        }
        else
        {
            PlayerPrefs.SetInt(prefsKey, 1);
        }
    }
}
