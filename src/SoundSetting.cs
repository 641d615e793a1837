/*
 * Ties two UI toggles to SoundManager's music and effect states: OnEnable shows each state on its
 * toggle, and each toggle callback flips that state in SoundManager.
 */
using UnityEngine;
using UnityEngine.UI;

public class SoundSetting : MonoBehaviour {

    const int _on = 0;
    const int _OFF = 1;
    [SerializeField]
    Toggle bgmToggle;
    [SerializeField]
    Toggle seToggle;
    bool endIni;
	// Use this for initialization
    private void OnEnable()
    {
        bgmToggle.isOn = SoundManager.instance.bgmState == _on;
        seToggle.isOn = SoundManager.instance.seState == _on;
    }
    void Start () 
    {
        endIni = true;
	}

    public void BGMAvtiveChenge()
    {
        // Calls before Start, such as those the isOn writes in OnEnable can trigger, are ignored,
        // so syncing the toggles does not flip the stored state.
        if (endIni == false)
        {
            return;
        }
        SoundManager.instance.SettingChengeBGM(SoundManager.instance.bgmState == _on ? _OFF : _on );
    }

    public void SEAvtiveChenge()
    {
        if (endIni == false)
        {
            return;
        }
        SoundManager.instance.SettingChengeSE(SoundManager.instance.seState == _on ? _OFF : _on );
    }
}
