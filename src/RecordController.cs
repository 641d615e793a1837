/*
 * Shows the per-level win, loss and draw counts stored in PlayerPrefs in a grid of Text cells,
 * with a win rate per level and a totals row. Start reads the counts into gameRecord and then
 * writes the grid. Before reading, a one-time step guarded by a saved flag backs up the old win
 * and loss keys and reloads them from AchiveManager.
 */
using UnityEngine;
using UnityEngine.UI;

public class RecordController : MonoBehaviour {
	private const string RestorationRecordSave = "RestorationRecordSave";
	//センターにレコード込みが格納されてます
	public int[,] gameRecord;
	public Text[] scoreBoard;
	[SerializeField]
	private Transform constant;

	public static int RestorationRecord { get { return PlayerPrefs.GetInt (RestorationRecordSave, 0); } set { PlayerPrefs.SetInt (RestorationRecordSave, value); } }

	// Use this for initialization
	void Start () {
		int LevelNumber = AchiveManager.CpuLevelMax;

		gameRecord = new int[LevelNumber, 3];

		getRecord_fromPlayerPrefs (LevelNumber);

		RecordScoreBoard (LevelNumber);
	}

	//記録された対戦数を取得
	public void getRecord_fromPlayerPrefs(int LevelNumber){

        // Runs only while the flag is 0; setting it to 1 and saving keeps it from running again,
        // and OnResetRecord does not clear it. Draw counts are not touched.
        if (RestorationRecord == 0)
        {

            for (int i = 0; i < LevelNumber; i++)
            {
                PlayerPrefs.SetInt("LevelRestoration" + (i + 1) + "_Win", PlayerPrefs.GetInt("Level" + (i + 1) + "_Win", 0));
                PlayerPrefs.SetInt("LevelRestoration" + (i + 1) + "_Lose", PlayerPrefs.GetInt("Level" + (i + 1) + "_Lose", 0));
                PlayerPrefs.SetInt("Level" + (i + 1) + "_Win", AchiveManager.GetWinCount(i+1));
                PlayerPrefs.SetInt("Level" + (i + 1) + "_Lose", AchiveManager.GetLoseCount(i + 1));
            }
            RestorationRecord = 1;

            PlayerPrefs.Save();

            Debug.Log("復元 : " + RestorationRecord);
        }

		for (int i = 0; i < LevelNumber; i++) {
			// Columns 0, 1 and 2 hold wins, losses and draws.
			gameRecord [i, 0] = PlayerPrefs.GetInt ("Level"+(i+1)+"_Win", 0);
			gameRecord [i, 1] = PlayerPrefs.GetInt ("Level"+(i+1)+"_Lose", 0);
			gameRecord [i, 2] = PlayerPrefs.GetInt ("Level"+(i+1)+"_Draw", 0);
		}
	}

	public void RecordScoreBoard(int LevelNumber){
		int sumWin = 0;
		int sumLose = 0;
		int sumDraw = 0;

		for (int i = 0; i < LevelNumber; i++) {
			// Each level uses a row of five cells, row 0 is not written and cells 1 to 4 of each
			// row are; level index 0 fills cells 6 to 9.
			scoreBoard [(5 * (i + 1)) + 1].text = string.Empty + gameRecord [i, 0];
			sumWin += gameRecord [i, 0];
			scoreBoard [(5 * (i + 1)) + 2].text = string.Empty + gameRecord [i, 1];
			sumLose += gameRecord [i, 1];
			scoreBoard [(5 * (i + 1)) + 3].text = string.Empty + gameRecord [i, 2];
			sumDraw += gameRecord [i, 2];

			// Draws are left out of the rate: 3 wins and 1 loss give 3/4, shown as 0.750.
			if (gameRecord [i, 0] + gameRecord [i, 1] == 0)
				scoreBoard [(5 * (i + 1)) + 4].text = "-";
			else
				scoreBoard [(5 * (i + 1)) + 4].text = string.Format ("{0:0.000}", (float)gameRecord [i, 0] / (float)(gameRecord [i, 0] + gameRecord [i, 1]));
		}

		// The totals row follows the last level, at row LevelNumber + 1.
		scoreBoard [(5 * (LevelNumber + 1)) + 1].text = string.Empty + sumWin;
		scoreBoard [(5 * (LevelNumber + 1)) + 2].text = string.Empty + sumLose;
		scoreBoard [(5 * (LevelNumber + 1)) + 3].text = string.Empty + sumDraw;

		if (sumWin + sumLose == 0)
			scoreBoard [(5 * (LevelNumber + 1)) + 4].text = "-";
		else
			scoreBoard [(5 * (LevelNumber + 1)) + 4].text = string.Format ("{0:0.000}", (float)sumWin / (float)(sumWin + sumLose));
	}

    public void OnResetRecord()
    {
        for (int i=0; i<AchiveManager.CpuLevelMax; i++)
        {
            PlayerPrefs.SetInt("Level" + (i + 1) + "_Win", 0);
            PlayerPrefs.SetInt("Level" + (i + 1) + "_Lose", 0);
            PlayerPrefs.SetInt("Level" + (i + 1) + "_Draw", 0);
        }

        PlayerPrefs.Save();

        SceneChanger.SceneChangeStart("Record");
    }

	/// <summary>
	/// Unity calls Reset in the editor; it collects 90 Texts, the first child of each of the first
	/// 90 children. That is 18 rows of five, so a header row, the level rows and the totals row fit
	/// only up to 16 levels.
	/// </summary>
	public void Reset() {
		scoreBoard = new Text[90];
		constant = gameObject.transform;
		for (int i = 0; i < scoreBoard.Length; i++)
			scoreBoard [i] = constant.GetChild (i).GetChild (0).GetComponent<Text> ();
	}
}
