/*
 * Keeps one audio player alive across scenes and remembers whether music and effects are on. The
 * first instance becomes the static instance and survives scene loads, and any later copy destroys
 * itself. Awake reads both states from PlayerPrefs, where 0 means on, 1 means off, and a missing
 * key counts as on. CallBGM and CallSE play through the same AudioSource, and the SettingChenge
 * methods store each change and save it at once.
 */
using UnityEngine;

/// <summary>
/// サウンド管理
/// </summary>
public class SoundManager : MonoBehaviour
{
    public const int _on = 0;
    public const int _off = 1;

    /// <summary>
    /// SoundManagerのインスタンスを格納するstaticなメンバ変数
    /// </summary>
    public static SoundManager instance;

    /// <summary>
    /// Indexes of seClip.
    /// </summary>
    public enum SoundSE
    {
        GetItem = 3,
    }

    public SoundManager prefab;
    readonly string bgmKey = "BGM";
    readonly string seKey = "SE";

    [SerializeField]
    AudioSource audioSource;
    [SerializeField]
    AudioClip[] bgmClip;
    [SerializeField]
    AudioClip[] seClip;

    public int bgmState;
    public int seState;

    private void Awake()
    {
        // A later copy removes its own GameObject, so the first instance and the music it is
        // playing carry on.
        if (instance != null)
        {
            Destroy(gameObject);
            return;
        }
        instance = this;
        DontDestroyOnLoad(this);
        bgmState = PlayerPrefs.GetInt(bgmKey, 0);
        seState = PlayerPrefs.GetInt(seKey, 0);

        if (bgmState == _off)
        {
            audioSource.Stop();
        }
    }

    // Use this for initialization
    public void Start()
    {

    }

    public void CallBGM(int index)
    {
        // With the music off the clip is only assigned, so turning the music on plays this scene's.
        if (bgmState == _off)
        {
            audioSource.clip = bgmClip[index];
            return;
        }

        // Asking again for the clip already set returns without restarting it, so the same track
        // continues across scenes.
        if (audioSource.clip == bgmClip[index])
        {
            return;
        }
        audioSource.clip = bgmClip[index];
        audioSource.Play();
    }

    public void CallSE(int index)
    {
        if (seState == _off)
        {
            //SE鳴らさない
            return;
        }
        // PlayOneShot layers the effect over the music without replacing the source's clip.
        audioSource.PlayOneShot(seClip[index]);
    }

    public void SettingChengeBGM(int s)
    {
        if (bgmState == s)
        {
            return;
        }
        bgmState = s;
        PlayerPrefs.SetInt(bgmKey, s);
        // Turning music on replays whatever clip CallBGM last assigned, even one set while the
        // music was off.
        if (s == _on)
        {
            audioSource.Play();
        }
        else
        {
            audioSource.Stop();
        }
        PlayerPrefs.Save();
    }

    public void SettingChengeSE(int s)
    {
        if (seState == s)
        {
            return;
        }

        // Only the flag changes; CallSE checks it on each call, so nothing is stopped here.
        seState = s;
        PlayerPrefs.SetInt(seKey, s);
        PlayerPrefs.Save();
    }
}
