/*
 * On Start, writes one PlayerPrefs entry under key, as a string or an int according to prefsType,
 * and then flushes preferences to disk.
 */
using UnityEngine;

public class DebugPrefsSave : MonoBehaviour
{
    public enum PrefesType
    {
        Int,
        String,
    }

    public PrefesType prefsType;
    public string key;
    public string valueString;
    public int valueInt;

    private void Start()
    {
        if(prefsType == PrefesType.String)
        {
            PlayerPrefs.SetString(key,valueString);
        }
        else if(prefsType == PrefesType.Int)
        {
            PlayerPrefs.SetInt(key,valueInt);
        }

        PlayerPrefs.Save();
    }
}
