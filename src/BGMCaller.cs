/*
 * Asks the SoundManager singleton to start the background track at bgmIndex on Start.
 */
using UnityEngine;

public class BGMCaller : MonoBehaviour {
    [SerializeField] private int bgmIndex = 0;
    void Start() {
        SoundManager.instance.CallBGM(bgmIndex);
    }
}
