/*
 * Shows a stage intro banner. Open fills the stage description and a "Stage N" label in Japanese
 * or English according to gc.gameValue.isJapanese, resets the scale, activates the banner and
 * starts Close. Close waits three seconds, squashes the banner vertically over 0.3 seconds, runs
 * the stored callback and hides the banner.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class StageStartDialog : MonoBehaviour
{
    [SerializeField]
    Text text;

    [SerializeField]
    Text stageText;

    System.Action _finishAction;

    public void Open(GameController gc, System.Action finishAction)
    {
        if (ReversiSingleton.instance.gameSetupInfo.specialStage)
        {
            // nowStageNum counts from 1, so stage 1 reads index 0 of the string arrays.
            text.text = gc.gameValue.isJapanese == 0 ? ReversiSpecialStageManager.stageStringsJP[ReversiSingleton.instance.gameSetupInfo.nowStageNum - 1] : ReversiSpecialStageManager.stageStringsNotJP[ReversiSingleton.instance.gameSetupInfo.nowStageNum - 1];
        }
        else
        {
            text.text = gc.gameValue.isJapanese == 0 ? ReversiCPUStageManager.stageStringsJP[ReversiSingleton.instance.gameSetupInfo.nowStageNum - 1] : ReversiCPUStageManager.stageStringsNotJP[ReversiSingleton.instance.gameSetupInfo.nowStageNum - 1];
        }
        _finishAction = finishAction;
        // The last Close left the y scale near 0, so reopening must restore full size.
        transform.localScale = Vector3.one;
        var stageNumString = (ReversiSingleton.instance.gameSetupInfo.nowStageNum).ToString();
        stageText.text = gc.gameValue.isJapanese == 0 ? "ステージ " + stageNumString : "Stage " + stageNumString;
        gameObject.SetActive(true);
        StartCoroutine(Close());
    }

    public IEnumerator Close()
    {
        yield return new WaitForSeconds(3f);

        float time = 0;
        float timeMax = 0.3f;

        while (time < timeMax)
        {
            // Once time reaches 0.3 the loop exits before drawing, so the last frame shows y a
            // little above 0, and deactivating the banner hides it.
            transform.localScale = Vector3.Lerp(Vector3.one, new Vector3(1, 0, 1), time / timeMax);
            time += Time.deltaTime;
            yield return null;
        }
        // The callback runs before the banner is deactivated.
        if (_finishAction != null)
        {
            _finishAction();
        }
        gameObject.SetActive(false);
    }
}
