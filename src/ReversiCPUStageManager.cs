/*
 * Builds the selection grid for the 32 regular CPU stages and starts a chosen one. Each time it is
 * enabled it replaces any earlier nodes with new ones laid out four per row, covering every stage
 * past the saved clear level. The saved level only ever rises. StageStart marks the setup as a
 * regular stage before the base class asks ReversiSingleton to configure and launch it.
 */
using System.Collections.Generic;
using UnityEngine;

public class ReversiCPUStageManager : ReversiStageManager
{
    [SerializeField]
    CPULevelStageNode cPULevelStageNodePrefab = null;
    [SerializeField]
    Transform content = null;

    List<CPULevelStageNode> cPULevelStageNodeList = null;

    /// <summary>ステージ攻略状態</summary>
    public static int StageClear { set { if (StageClear < value) { PlayerPrefs.SetInt("StageClear", value); PlayerPrefs.Save(); } } get { return PlayerPrefs.GetInt("StageClear", 0); } }

    /// <summary>
    /// Entries pair up per CPU level 1 to 16 in the same order ReversiSingleton.StageStart uses for
    /// stages 1 to 32; the last three entries lie beyond the 32 nodes built here.
    /// </summary>
    public static readonly string[] stageStringsJP = {
        "先手でCPUレベル1に勝利せよ", "後手でCPUレベル1に勝利せよ","先手でCPUレベル2に勝利せよ", "後手でCPUレベル2に勝利せよ","先手でCPUレベル3に勝利せよ", "後手でCPUレベル3に勝利せよ","先手でCPUレベル4に勝利せよ", "後手でCPUレベル4に勝利せよ",
        "先手でCPUレベル5に勝利せよ", "後手でCPUレベル5に勝利せよ","先手でCPUレベル6に勝利せよ", "後手でCPUレベル6に勝利せよ","先手でCPUレベル7に勝利せよ", "後手でCPUレベル7に勝利せよ","先手でCPUレベル8に勝利せよ", "後手でCPUレベル8に勝利せよ",
        "先手でCPUレベル9に勝利せよ", "後手でCPUレベル9に勝利せよ","先手でCPUレベル10に勝利せよ", "後手でCPUレベル10に勝利せよ","先手でCPUレベル11に勝利せよ", "後手でCPUレベル11に勝利せよ","先手でCPUレベル12に勝利せよ", "後手でCPUレベル12に勝利せよ",
        "先手でCPUレベル13に勝利せよ", "後手でCPUレベル13に勝利せよ","先手でCPUレベル14に勝利せよ", "後手でCPUレベル14に勝利せよ","先手でCPUレベル15に勝利せよ", "後手でCPUレベル15に勝利せよ","先手でCPUレベル16に勝利せよ", "後手でCPUレベル16に勝利せよ",
        "最初から石が置かれている状態で勝利せよ","最初から石が置かれている状態で勝利せよ", "本来より少ない手数で勝利せよ"
    };

    public static readonly string[] stageStringsNotJP = {
        "Whether victory to the CPU level 1 in the first move", "Whether victory to the CPU level 1 with iron",
        "Whether victory to the CPU level 2 in the first move", "Whether victory to the CPU level 2 with iron",
        "Whether victory to the CPU level 3 in the first move", "Whether victory to the CPU level 3 with iron",
        "Whether victory to the CPU level 4 in the first move", "Whether victory to the CPU level 4 with iron",
        "Whether victory to the CPU level 5 in the first move", "Whether victory to the CPU level 5 with iron",
        "Whether victory to the CPU level 6 in the first move", "Whether victory to the CPU level 6 with iron",
        "Whether victory to the CPU level 7 in the first move", "Whether victory to the CPU level 7 with iron",
        "Whether victory to the CPU level 8 in the first move", "Whether victory to the CPU level 8 with iron",
        "Whether victory to the CPU level 9 in the first move", "Whether victory to the CPU level 9 with iron",
        "Whether victory to the CPU level 10 in the first move", "Whether victory to the CPU level 10 with iron",
        "Whether victory to the CPU level 11 in the first move", "Whether victory to the CPU level 11 with iron",
        "Whether victory to the CPU level 12 in the first move", "Whether victory to the CPU level 12 with iron",
        "Whether victory to the CPU level 13 in the first move", "Whether victory to the CPU level 13 with iron",
        "Whether victory to the CPU level 14 in the first move", "Whether victory to the CPU level 14 with iron",
        "Whether victory to the CPU level 15 in the first move", "Whether victory to the CPU level 15 with iron",
        "Whether victory to the CPU level 16 in the first move", "Whether victory to the CPU level 16 with iron",
        "Whether victory in a state in which the stone is placed from the beginning", "Whether victory in a state in which the stone is placed from the beginning",
        "Whether victory in the original less trouble"
    };

    public static readonly int stageLength = 32;

    void OnEnable()
    {
        // A new list and a new set of nodes are built every time this object is enabled; the
        // previous nodes are destroyed first.
        if (cPULevelStageNodeList != null)
        {
            foreach (CPULevelStageNode node in cPULevelStageNodeList)
            {
                Destroy(node.gameObject);
            }
        }
        cPULevelStageNodeList = new List<CPULevelStageNode>();
        int SquareNumInOnesRow = 4, nodeMargin = 90;

        // Read once so every node uses the same saved value.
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
                // Node i shows stage i + 1 and is covered when clearLevel < i: with StageClear 0
                // only stage 1 is open, and with 3, stages 1 to 4 are.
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

    /// <summary>
    /// ゲーム開始処理
    /// </summary>
    /// <param name="stageNum">ステージ番号</param>
    public override void StageStart(int stageNum)
    {
        // Must be set before base.StageStart so ReversiSingleton takes the regular-stage path.
        ReversiSingleton.instance.gameSetupInfo.specialStage = false;
        base.StageStart(stageNum);
    }
}
