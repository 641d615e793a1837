/*
 * Plays a sound effect by index, ignoring calls made before this component's first Update.
 */
using UnityEngine;

public class SECaller : MonoBehaviour
{
    private bool endIni = false;

    void Update()
    {
        endIni = true;
    }

    public void Call(int seIndex)
    {
        if (endIni == false) return;

        SoundManager.instance.CallSE(seIndex);
    }
}
