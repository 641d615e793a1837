/*
 * Handles the back key and dialog buttons for each scene. Update polls Escape and, in Main,
 * recomputes each frame whether leaving needs confirmation. Handlers then either spawn a dialog
 * prefab as a child of this object or report the game's exit through GameController.ExitGame and
 * change scene. Because dialogs are children here, InstantiateGameObject allows only one at a
 * time, and OnCancelButtonClicked closes it by destroying all children.
 */
using UnityEngine;

/// <summary>
/// 終了ダイアログを表示する。各ボタン契機でのメソッドを持つ。
/// </summary>
public class EscapeManeger : MonoBehaviour
{
    /// <summary>
    /// Review falls back to this when the language-specific URL is null or empty.
    /// </summary>
    public static readonly string urlGooglePlay = "market://details?id=com.obveza.reversir2";


    public enum EnumScene
    {
        Title,//0
        Main,//1
        Setting,//2
        Record,//3
    }
    /// <summary>
    /// Set per scene in the inspector, and chooses what Escape and the exit button do.
    /// </summary>
    public EnumScene enumScene;

    public GameObject AppEndDialogPrefab;
    public GameObject GameEndDialogPrefab;
    public GameObject NewGameDialogPrefab;
    public GameObject ResetConfirmButton;
    public GameObject UndoConfirmDialog;
    public GameController gameController;
    
    /// <summary>
    /// True while a game in Main is unfinished and past the opening; when false, leaving skips the
    /// confirmation dialog.
    /// </summary>
    private bool isInstantiateDialog;

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            OnEscapeButtonClicked();
		}
		//試合結果ダイアログを表示するか処理を取得する。
		if(enumScene == EnumScene.Main)
		{
            // A finished game, or a combined count of 5 or fewer (e.g. 3 + 2), counts as nothing
            // to lose.
            if(gameController.gameValue.isEnd == true || (gameController.gameValue.C_Black + gameController.gameValue.C_White <= 5))
			{
				isInstantiateDialog = false;
			}
			else
			{
				isInstantiateDialog = true;
			}

        }
    }

	/// <summary>
	/// Only Main has a game to report.
	/// </summary>
	public void ExitDataSend()
	{
		if(enumScene == EnumScene.Main)
		{
            if(gameController != null)
            {
                gameController.ExitGame();
            }

        }
	}

    private void OnEscapeButtonClicked()
    {
        switch (enumScene)
        {
            case EnumScene.Title:
                InstantiateGameObject(AppEndDialogPrefab);
                break;
            case EnumScene.Main:
                if (isInstantiateDialog)
                {
                    InstantiateGameObject(GameEndDialogPrefab);
                }
                else
                {
                    ExitDataSend();
                    SceneChanger.SceneChangeStart("Title");
                }
                break;
            case EnumScene.Setting:
                SceneChanger.SceneChangeStart("Title");
                break;
            case EnumScene.Record:
                SceneChanger.SceneChangeStart("Title");
                break;
        }

    }

    private void InstantiateGameObject(GameObject gameObjectPrefab)
    {
        // Spawns only when no dialog is open, so repeated Escape presses do not stack dialogs.
        if (this.transform.childCount == 0)
        {
            GameObject gameObject = GameObject.Instantiate<GameObject>(gameObjectPrefab);
            // false keeps the prefab's local layout instead of its world position.
            gameObject.transform.SetParent(transform, false);
            gameObject.SetActive(true);

        }
    }

    public void OnResetConfirmButtonClicked()
    {
        InstantiateGameObject(ResetConfirmButton);
    }

    //--------------Escape button ↑　--------------------
    public void OnExitButtonClicked()
    {
        switch (enumScene)
        {
            case EnumScene.Title:
                Application.Quit();
                Debug.Log("app end");
                break;
            case EnumScene.Main:
                ExitDataSend();
                // useSetting picks where Main returns: Title when true, the stage select
                // otherwise.
                if (ReversiSingleton.instance.gameSetupInfo.useSetting)
                {
                    SceneChanger.SceneChangeStart("Title");
                }
                else
                {
                    ReturnStageSelect();
                }
                break;
            default:
                SceneChanger.SceneChangeStart("Title");
                break;
        }
    }

    public void OnCancelButtonClicked()
    {
        foreach (Transform child in transform)
        {
            GameObject.Destroy(child.gameObject);
        }
    }

    public void ReturnStageSelect()
    {
        SceneChanger.SceneChangeStart("Stage", 0.5f);
    }

    //--------------Main ↑　--------------------

    public void OnNewGameButtonClicekedInMain()
    {
        if (isInstantiateDialog)
        {
            InstantiateGameObject(NewGameDialogPrefab);
        }
        else
        {
            ExitDataSend();
            SceneChanger.SceneChangeStart("Main");
        }
    }

    public void OnNextLevelNewGameButtonClicekedInMain()
    {
        if (isInstantiateDialog)
        {
            InstantiateGameObject(NewGameDialogPrefab);
        }
        else
        {
            ExitDataSend();

            //完了後に、ゲーム終了画面を表示するとCPUレベルを＋１する。
            if (gameController.gameValue.blackPlayer > 0 && gameController.gameValue.blackPlayer < 4)
            {
                PlayerPrefs.SetInt("blackPlayer", PlayerPrefs.GetInt("blackPlayer", 0) + 1);
            }
            if (gameController.gameValue.whitePlayer > 0 && gameController.gameValue.whitePlayer < 4)
            {
                PlayerPrefs.SetInt("whitePlayer", PlayerPrefs.GetInt("whitePlayer", 0) + 1);
            }

            SceneChanger.SceneChangeStart("Main");
        }


    }

    public void OnTitleButtonClickedInMain()
    {
        if (isInstantiateDialog)
        {
            InstantiateGameObject(GameEndDialogPrefab);
        }
        else
        {
            ExitDataSend();
            if (ReversiSingleton.instance.gameSetupInfo.useSetting)
            {
                SceneChanger.SceneChangeStart("Title");
            }
            else
            {
                ReturnStageSelect();
            }
        }
    }

    public void OnUndoButtonClickedInMain()
    {
        // Undo is allowed only under the same condition that demands a confirmation dialog.
        if(isInstantiateDialog)
        {
            OnUndoButtonClicked();
        }
    }

    public void OnUndoButtonClicked()
    {
        gameController.Undo();
    }
    //--------------違うボタン　--------------------    

    public void OnNewGameButtonClicked()
    {
        ExitDataSend();
        SceneChanger.SceneChangeStart("Main");
    }

    public void OnRateThisApp()
    {
        // Marks the review prompt as answered before opening the review page.
        PlayerPrefs.SetInt("isAppReview", 1);
        PlayerPrefs.Save();
        foreach (Transform child in transform)
        {
            GameObject.Destroy(child.gameObject);
        }

        Review();
    }

    /// <summary>
    /// Also marks the prompt as answered, but only closes the dialog.
    /// </summary>
    public void OnDonotRateThisApp()
    {
        PlayerPrefs.SetInt("isAppReview", 1);
        PlayerPrefs.Save();
        OnCancelButtonClicked();
    }

    public void OnLaterRateThisApp()
    {
        OnCancelButtonClicked();
    }

    public void Review()
    {
        int isJapanese = PlayerPrefs.GetInt("isJapanese");
        string url;
        if (isJapanese == 0)
        {
            url = ServerKeyGet.ServerReviewSecondUpperURLJP;
        }
        else
        {
            url = ServerKeyGet.ServerReviewSecondUpperURLNotJP;
        }

        // Covers a missing server URL.
        if (string.IsNullOrEmpty(url))
        {
            url = urlGooglePlay;
        }

        Application.OpenURL(url);
    }

    public void Share()
    {
        Debug.Log("share");
    }
}
