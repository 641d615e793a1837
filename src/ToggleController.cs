/*
 * Ties one Toggle to one of three PlayerPrefs flags, chosen by toggleGroupIndex. Start fetches the
 * Toggle and shows the stored flag, where 0 means on; ChangeToggle writes the toggle's current
 * isOn back as 0 or 1. Start must run before ChangeToggle, because the toggle reference is only
 * set there.
 */
using UnityEngine;
using UnityEngine.UI;

public class ToggleController : MonoBehaviour {

    Toggle toggle;
    public int toggleGroupIndex;

    //ToggleGroupIndex
    //0:HumanValidMove
    //1:CPValidMove
    //2:SituationPrint

    void Start()
    {
        toggle = GetComponent<Toggle>();

        // An index outside 0 to 2 matches no case, so the toggle keeps the state set in the scene
        // and ChangeToggle stores nothing.
        switch (toggleGroupIndex)
        {
            case 0:
                // GetInt without a default returns 0 for a missing key, so an unset flag shows as
                // on, the same as the explicit default in case 2.
                if (PlayerPrefs.GetInt("humanValidMove") == 0)
                {
                    toggle.isOn = true;
                }
                else
                {
                    toggle.isOn = false;
                }
                break;
            case 1:
                if (PlayerPrefs.GetInt("cpValidMove") == 0)
                {
                    toggle.isOn = true;
                }
                else
                {
                    toggle.isOn = false;
                }
                break;
            case 2:
                if (PlayerPrefs.GetInt("SituationPrint", 0) == 0)
                {
                    toggle.isOn = true;
                }
                else
                {
                    toggle.isOn = false;
                }
                break;
        }
    }

    /// <summary>
    /// No PlayerPrefs.Save is called, so the value reaches disk only when Unity next saves prefs,
    /// for example on quit.
    /// </summary>
    public void ChangeToggle()
    {
        switch (toggleGroupIndex)
        {
            case 0:
                HumanValidMoveToggle();
                break;
            case 1:
                CPValidMoveToggle();
                break;
            case 2:
                SituationPrintToggle();
                break;
        }
    }

    void HumanValidMoveToggle()
    {
        if (toggle.isOn)
        {
            PlayerPrefs.SetInt("humanValidMove", 0);
        }
        else
        {
            PlayerPrefs.SetInt("humanValidMove", 1);
        }
    }

    void CPValidMoveToggle()
    {
        if (toggle.isOn)
        {
            PlayerPrefs.SetInt("cpValidMove", 0);
        }
        else
        {
            PlayerPrefs.SetInt("cpValidMove", 1);
        }
    }

    void SituationPrintToggle()
    {
        if (toggle.isOn)
        {
            PlayerPrefs.SetInt("SituationPrint", 0);
        }
        else
        {
            PlayerPrefs.SetInt("SituationPrint", 1);
        }
    }
}
