/*
 * Drives a single stage button: SetInfo labels it with its stage number and stores the manager,
 * which StartStage later calls with that number, so SetInfo must run first; SetCover shows or
 * hides the cover image.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class CPULevelStageNode : MonoBehaviour
{
    [SerializeField] private Text mainText;
    [SerializeField] private Image blackWin;
    [SerializeField] private Image whiteWin;
    [SerializeField] private Image cover;

    private ReversiStageManager _cPULevelStageManager;
    private int _stageNum;

    public void SetInfo(int stageNum, ReversiStageManager cPULevelStageManager)
    {
        int key = PlayerPrefs.GetInt("isJapanese");
        mainText.text = stageNum.ToString();
        _stageNum = stageNum;
        _cPULevelStageManager = cPULevelStageManager;
    }
    public void SetCover(bool active)
    {
        cover.gameObject.SetActive(active);
    }

    public void StartStage()
    {
        _cPULevelStageManager.StageStart(_stageNum);
    }

}
