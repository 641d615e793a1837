/*
 * Builds the selection grid for the stages held by StageDataManager and starts a chosen one as a
 * special stage. Unlike the regular grid, nodes are created only on the first enable and kept
 * afterwards, so their covers reflect StageClearSP as it was then.
 */
using System.Collections.Generic;
using UnityEngine;

public class ReversiSpecialStageManager : ReversiStageManager
{
    [SerializeField]
    CPULevelStageNode cPULevelStageNodePrefab = null;
    [SerializeField]
    Transform content = null;


    List<CPULevelStageNode> cPULevelStageNodeList = null;

    // 元々のステージを増やしたもの。
    public static int stageLength
    {
        get
        {
            return StageDataManager.StageLength;
        }
    }

    /// <summary>ステージ攻略状態</summary>
    public static int StageClear { set { if (StageClear < value) { PlayerPrefs.SetInt("StageClearSP", value); PlayerPrefs.Save(); } } get { return PlayerPrefs.GetInt("StageClearSP", 0); } }

    /// <summary>
    /// Filled lazily by ReversiSingleton.StageStart; null until a special stage is first started.
    /// </summary>
    public static string[] stageStringsJP;

    public static string[] stageStringsNotJP;

    void OnEnable()
    {
        if (cPULevelStageNodeList == null)
        {
            cPULevelStageNodeList = new List<CPULevelStageNode>();
            int SquareNumInOnesRow = 4, nodeMargin = 90;

            int clearLevel = StageClear;

            for (int i = 0; i < stageLength; i++)
            {
                GameObject obj = Instantiate(cPULevelStageNodePrefab.gameObject);
                CPULevelStageNode component = obj.GetComponent<CPULevelStageNode>();
                if (component)
                {
                    component.gameObject.SetActive(true);
                    cPULevelStageNodeList.Add(component);
                    component.SetInfo(i + 1, this);
                    // Node i is covered when the saved special clear level is below i, so with 0
                    // only the first stage is open.
                    component.SetCover(clearLevel < i);
                    component.transform.SetParent(content);
                    component.transform.localScale = Vector3.one;

                    // 配置
                    float x = i % SquareNumInOnesRow;
                    float y = i / SquareNumInOnesRow;
                    component.transform.localPosition = new Vector3(nodeMargin * x, nodeMargin * y * -1, 0);
                }
            }
        }
    }

    /// <summary>
    /// ゲーム開始処理
    /// </summary>
    /// <param name="stageNum">ステージ番号</param>
    public override void StageStart(int stageNum)
    {
        // Set before base.StageStart so ReversiSingleton takes the special-stage path.
        ReversiSingleton.instance.gameSetupInfo.specialStage = true;
        base.StageStart(stageNum);
    }
}
