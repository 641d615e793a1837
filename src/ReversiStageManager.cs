/*
 * Starts a stage: ReversiSingleton fills the game setup first, then the button controller moves to
 * the loading screen; subclasses choose the stage kind before calling this.
 */
using UnityEngine;
using UnityEngine.UI;

public class ReversiStageManager : MonoBehaviour
{
    [SerializeField]
    protected ButtonController buttonController = null;
    /// <summary>
    /// ゲーム開始処理
    /// </summary>
    /// <param name="stageNum">ステージ番号</param>
    public virtual void StageStart(int stageNum)
    {
        ReversiSingleton.instance.StageStart(stageNum);
        GameStart();
    }

    public void GameStart()
    {
        //ロード画面へ
        buttonController.OnPlayStageButtonClicked();
    }
}
