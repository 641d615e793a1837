using Cross;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UI = UnityEngine.UI;

/// <summary>
/// ゲーム進行処理を管理する
/// </summary>
public class GameController : MonoBehaviour
{
    /// <summary>
    /// Upper bound on TsumeStageCreateNum: TsumeCreate loops until the count reaches it, and both
    /// the create-mode callback and TsumeStageDataCreate stop writing or reloading the scene once
    /// it is reached.
    /// </summary>
    public const int TsumeStageCreateMax = 200;
    public const int TsumeStageCreateTetsume = 6;
    public const string AppRateFlgSave = "AppRateFlgSave";
    public const string AppRateCountSave = "AppRateCountSave";

    public static bool DebugMode; //デバッグモード
    public static bool DataNotSend; //App側で記録など送信しない

    //-----詰めモードフラグ-----
    public static bool TsumeStageMode;
    /// <summary>
    /// Awake clears this whenever TsumeStageMode is on; when it stays set, Awake hands control to
    /// TsumeCreateRandom instead of starting a normal game.
    /// </summary>
    public static bool TsumeStageCreateMode;
    public static bool TsumeStageEvaluationFlg;
    /// <summary>
    /// Read together with TsumeStageMode: BoardSetting then loads the tutorial stage, Move_ver1
    /// returns before any CPU move, and TsumeStageResult only reopens the tutorial dialog instead
    /// of scoring.
    /// </summary>
    public static bool TsumeTutorialFlg;
    /// <summary>
    /// Used only by create mode: TsumeCreate passes 64 minus this to the board generator and sets
    /// turn to 62 minus this plus 1, and the create-mode search uses this plus 1 as its depth
    /// limit; with 4 that gives 60, turn 59 and depth 5.
    /// </summary>
    int nanntezume = 4;
    private bool skipC;
    /// <summary>
    /// A generated position is written only when its count of winning leaves lies between 0 and
    /// this value and its search value is positive.
    /// </summary>
    int checkMateFilterMax = 1;
    /// <summary>
    /// Levels GameValue copies in stage mode: black stays 0, a human, and white 16, which Move_ver1
    /// sends to the full search in CP_Move_ABE_TsumeUtilAI.
    /// </summary>
    static int tsumeBlackPlayer;
    static int tsumeWhitePlayer = 16;
    /// <summary>
    /// One-based: BoardSetting reads stageData at this number minus 1. Static, so TsumeStageNext
    /// can raise it and it survives the scene reload.
    /// </summary>
    public static int TsumeStageNumber = 1;

    bool boardDebug;
    /// <summary>
    /// TsumeCreate yields one frame after every this many tries so the loop does not stall the
    /// application.
    /// </summary>
    int oneFlameCreateMax = 200;
    /// <summary>
    /// Lowest winning-leaf count seen among generated positions with a positive value;
    /// TsumeCreateRandom resets it to 999 and it feeds only log output.
    /// </summary>
    int checkMateCMin;
    /// <summary>
    /// Board text used instead of the stage or generated board whenever boardDebug is set.
    /// </summary>
    string testBoardData = "0\t2\t2\t2\t2\t2\t2\t0\t\n1\t0\t1\t2\t1\t1\t0\t0\t\n1\t1\t2\t1\t2\t1\t1\t2\t\n1\t2\t1\t1\t2\t2\t1\t2\t\n1\t1\t1\t1\t1\t1\t2\t2\t\n1\t1\t1\t1\t1\t1\t1\t2\t\n1\t1\t1\t1\t1\t1\t1\t2\t\n2\t2\t1\t1\t1\t2\t2\t0\t";

    public GameValue gameValue;
    public ValueBoard valueBoard;
    public GameObject showMessageImage;
    public UnityEngine.UI.Text C_BlackLabel;
    public UnityEngine.UI.Text C_WhiteLabel;
    public UnityEngine.UI.Text MessageLabel;
    public UnityEngine.UI.Text WhitePlayerLabel;
    public UnityEngine.UI.Text BlackPlayerLabel;

    public static bool SkipMode;
    public static int TsumeStageCreateNum;

    /// <summary>
    /// The live board, indexed [row, col]; a move index is row * 8 + col, so index 19 is row 2, col
    /// 3.
    /// </summary>
    public Nullable<bool>[,] originalBoard;
    /// <summary>
    /// Scratch board that CopyOriginalBoard overwrites before each candidate; the three-argument
    /// Calc_Value reads this field rather than taking a board.
    /// </summary>
    public Nullable<bool>[,] copyBoard;

    /// <summary>
    /// Legal move indices for the side to move; only PutJudge with putEnabledOverWrite set clears
    /// and refills it, and the search fallbacks read its first entry.
    /// </summary>
    public List<int> choice = new List<int>();
    /// <summary>
    /// Every played index in order, with -1 appended after each forced pass; _Undo walks it
    /// backwards and uses the -1 markers to step turn back over passes.
    /// </summary>
    public List<int> disksLog = new List<int>();

    /// <summary>
    /// Legal-cell mask; OnPanelClicked and TumeStageBoardInitialize accept only cells set here, so
    /// it must be rebuilt by PutJudge after any board change.
    /// </summary>
    public bool[,] putEnabled;
    /// <summary>
    /// Flags written by the stable-stone counters and read by both Calc_Value overloads, which add
    /// a bonus for flagged cells.
    /// </summary>
    public bool[,] isStable;

    public Candidate candidate;

    /// <summary>
    /// One controller per cell in row-major order; BoardSetting writes each controller's index, row
    /// and col from its array position.
    /// </summary>
    public PanelController[] panels = new PanelController[64];
    public UnityEngine.UI.Image lastMovePrefab;

    public GameObject TitleButton;
    public GameObject StageSelectButton;

    public GameObject UndoButton;
    public GameObject hintButton;
    public BoardLog boardLog;
    public EscapeManeger escapeManeger;
    public GameObject AppReviewDialogPrefab;

    //ゲーム終了ダイアログ////////////////////////////////

    public GameEndDialog gameEndDialog;
    public StageStartDialog stageStartDialog;
    public UnityEngine.UI.Text gameEndText;
    public GameObject GameEndDialogOpenErea;
    public GameObject ButtomButtonsRoot;

    public GameObject RankingNameJumpDialog;

    /////////////////////////////////////////

    List<CompareValue> eva_valusList;
    /// <summary>
    /// Panels currently showing hint numbers, so CleanUpHintTexts can blank them before the next
    /// move.
    /// </summary>
    List<PanelController> eva_PanelList;
    /// <summary>
    /// Best move and value from the last SituationPrint; the hint buttons refuse to act while it is
    /// null.
    /// </summary>
    CompareValue eva_bestValue;
    PanelController eva_bestPanel;

    private int RateDialogIntervalTimes = 5;
    /// <summary>
    /// Indexed by the saved speed setting 0 to 2; Wait pauses for half the chosen value, so 1, 0.5
    /// and 0 give 0.5 s, 0.25 s and no pause.
    /// </summary>
    float[] animationSpeeds = new float[] { 1f, 0.5f, 0f };
    public int playTimes
    {
        // Stored in PlayerPrefs; counts finished games toward the review prompt and is reset to 0
        // when the prompt appears.
        get { return PlayerPrefs.GetInt("playTimes", 0); }
        set { PlayerPrefs.SetInt("playTimes", value); }
    }
    public float animationSpeedRate
    {
        get
        {
            // Cached on first read; TsumeStageInitialize writes the cache directly to run replayed
            // moves with no animation delay and then restores it from the saved setting.
            if (_animationSpeedRate == null)
                _animationSpeedRate = animationSpeeds[PlayerPrefs.GetInt(animationSpeedRateKey, 0)];

            return _animationSpeedRate ?? 1;
        }
    }

    private float? _animationSpeedRate = null;
    public static readonly string animationSpeedRateKey = "ANIMATION_SPEED_RATE";

    [SerializeField]
    Sprite[] boardSprites = new Sprite[3];
    /// <summary>
    /// Pause after a CPU has chosen its move and before it plays; Move_ver1 substitutes 0 or 0.1 s
    /// in create, stage and debug-skip modes.
    /// </summary>
    [SerializeField]
    float AIThinkingTime = 1.0f;
    /// <summary>
    /// Pause between candidates so the thinking meter can redraw; Move_ver1 and
    /// CP_Move_ABE_DeepThink can set it to 0 or 0.5, and the new value stays for the rest of the
    /// scene.
    /// </summary>
    float thinkingInterbal = 0.05f;

    [SerializeField]
    UI.Image[] boardImage = null;

    [SerializeField]
    UI.Image[] thinkingMeter = null;
    /// <summary>
    /// Unscaled time at Awake; SendResult reports the whole seconds since then, while playTime
    /// counts scaled time for stage results.
    /// </summary>
    float gameStartTime = 0;
    /// <summary>
    /// Makes ResultVideoJudge run at most once per scene.
    /// </summary>
    bool resultVideoShown;
    [SerializeField]
    AchiveManager achiveManager = null;

    [SerializeField]
    UI.Text situationText = null;

    /// <summary>
    /// Create mode only: one entry per played move, the int value of the chosen move from the last
    /// SituationPrint, or -1 when the move forced a pass.
    /// </summary>
    List<int> tsumeEvaluteList = new List<int>();

    [SerializeField]
    GameObject notTsumeDialog = null;
    Coroutine notTsumecoroutine;

    //---ヒント関連---
    private DateTime pauseStartTime;
    /// <summary>
    /// Loaded from SaveData.HitHaveKey in Awake and lowered together with it in HintFinish.
    /// </summary>
    private int hintCount;
    [SerializeField]
    private GameObject hintAdMobDialog = null;
    [SerializeField]
    private UI.Text hintCountText = null;
    [SerializeField]
    private GameObject hintButtonFilter = null;
    [SerializeField]
    private GameObject undoButtonFilter = null;
    [SerializeField]
    private GameObject hintThinkingFilter = null;
    [SerializeField]
    private GameObject answerButtunCover = null;
    [SerializeField]
    private GameObject newHintButtunCover = null;
    [SerializeField]
    private GameObject rateDebugButton = null;

    public int stageRestTurn = 1;
    /// <summary>
    /// Video-hint allowance for this game; Awake loads it from the server setting, and VideoShow
    /// refuses once it or the daily allowance is below 1.
    /// </summary>
    private int oneGameNewHintRest = 3;
    /// <summary>
    /// Daily video-hint allowance loaded from SaveData.VideoDayLimitHint; VideoIncentiveCheck
    /// lowers it with each rewarded hint.
    /// </summary>
    private int todayNewHintRest = 10;
    public List<string> answerStringList = new List<string>();
    public List<int> disksLog2 = new List<int>();
    public int[] checkMeteTeCount = new int[60];
    private float rateTimer = 1f;

    //----START----
    private void TutorialInitialize()
    {
        // Runs first in Awake. In tutorial mode it swaps in the English strings when the language
        // setting is not 0, plays step 0 and shows the overlay; otherwise it only hides the
        // overlay.
        if (TsumeTutorialFlg)
        {
            if (MultipleLanguage.Language != 0)
            {
                tutorialString = tutorialStringUS;
            }
            TutorialNext();
            tutorialGameObject.SetActive(true);
        }
        else
        {
            tutorialGameObject.SetActive(false);
        }
    }

    /// <summary> チュートリアル用 </summary>
    int tutorialTurn = -1;

    void TutorialNext()
    {
        if (!TsumeTutorialFlg) return;

        // Past the last of the 14 steps the tutorial leaves for the stage-select scene.
        tutorialTurn += 1;
        if (tutorialTurn >= tutorialDataArray.Length)
        {
            TsumeStageSelectBack();
            return;
        }

        nowTutorialData = tutorialDataArray[tutorialTurn];

        if (nowTutorialData.startType == TutorialData.StartType.DialogOpen)
        {
            // The dialog box is the grandparent of the message text object; StartType only opens
            // or closes it, and steps with any other type leave it as it was.
            tutorialMessageText.gameObject.transform.parent.parent.gameObject.SetActive(true);
        }
        else if (nowTutorialData.startType == TutorialData.StartType.DialogClose)
        {
            tutorialMessageText.gameObject.transform.parent.parent.gameObject.SetActive(false);
        }

        // An index of -1 keeps the previous message; every step in tutorialDataArray sets one.
        if (nowTutorialData.stringIndex != -1)
        {
            tutorialMessageText.text = tutorialString[nowTutorialData.stringIndex];
        }

        // Activates only the mark at markIndex and leaves the others as they are; TutorialTap
        // hides all marks through MarkOff before playing a scripted move.
        if (nowTutorialData.markIndex != -1)
        {
            for (int i = 0; i < tutorialMarkArray.Length; i++)
            {
                if (nowTutorialData.markIndex == i) tutorialMarkArray[i].gameObject.SetActive(true);
            }
        }

        // UserEnd waits for the tap button, CpuEnd plays the scripted move after 0.5 s, and
        // DialogTap waits for TutorialBigButtonTap.
        if (nowTutorialData.nextType == TutorialData.NextType.UserEnd)
        {
            tutorialUserTapButton.gameObject.SetActive(true);
        }

        if (nowTutorialData.nextType == TutorialData.NextType.CpuEnd)
        {
            StartCoroutine(TutorialTap(0.5f));
        }
    }

    /// <summary>
    /// Hides the tap button first so a second tap cannot start another scripted move, then plays it
    /// with no delay.
    /// </summary>
    public void TutorialUsetTap()
    {
        tutorialUserTapButton.gameObject.SetActive(false);
        StartCoroutine(TutorialTap(0f));
    }

    IEnumerator TutorialTap(float wait)
    {
        yield return new WaitForSeconds(wait);
        // Each scripted move is tied to a message index: 4 taps panel 59 (row 7, col 3), 6 taps 31
        // (row 3, col 7), 8 taps 1 and 10 taps 3; other steps tap nothing.
        MarkOff();
        if (nowTutorialData.stringIndex == 4) panels[59].OnPanelClicked();
        if (nowTutorialData.stringIndex == 6) panels[31].OnPanelClicked();
        if (nowTutorialData.stringIndex == 8) panels[1].OnPanelClicked();
        if (nowTutorialData.stringIndex == 10) panels[3].OnPanelClicked();
    }

    /// <summary>
    /// Reopens the tutorial dialog after any of the four steps that play a scripted move, so the
    /// next DialogTap step can be read; outside tutorial mode it does nothing.
    /// </summary>
    void TutorialTurnEndCheck(TutorialData.NextType type)
    {
        if (TsumeTutorialFlg)
        {
            if (nowTutorialData.stringIndex == 4
                    || nowTutorialData.stringIndex == 6 || nowTutorialData.stringIndex == 8 || nowTutorialData.stringIndex == 10)
            {
                tutorialMessageText.gameObject.transform.parent.parent.gameObject.SetActive(true);
            }
        }
    }

    public void TutorialBigButtonTap()
    {
        // Advances one step; tied to the large dialog button.
        TutorialNext();
    }

    /// <summary>
    /// Hides every tutorial mark; called before each scripted move.
    /// </summary>
    void MarkOff()
    {
        for (int i = 0; i < tutorialMarkArray.Length; i++)
        {
            tutorialMarkArray[i].gameObject.SetActive(false);
        }
    }

    [SerializeField]
    GameObject[] tutorialMarkArray = new GameObject[0];

    /// <summary>
    /// Fourteen steps; each stringIndex 0 to 13 picks the matching line of tutorialString or
    /// tutorialStringUS, and markIndex 0 to 3 picks one of the four marks, -1 meaning none.
    /// </summary>
    TutorialData[] tutorialDataArray =
    {
        new TutorialData(TutorialData.StartType.DialogOpen,TutorialData.NextType.DialogTap,0,-1),
        new TutorialData(TutorialData.StartType.DialogOpen,TutorialData.NextType.DialogTap,1,-1),
        new TutorialData(TutorialData.StartType.DialogOpen,TutorialData.NextType.DialogTap,2,-1),
        new TutorialData(TutorialData.StartType.DialogOpen,TutorialData.NextType.DialogTap,3,-1),
        new TutorialData(TutorialData.StartType.DialogClose,TutorialData.NextType.UserEnd,4,0),
        new TutorialData(TutorialData.StartType.DialogOpen,TutorialData.NextType.DialogTap,5,1),
        new TutorialData(TutorialData.StartType.DialogClose,TutorialData.NextType.CpuEnd,6,-1),

        new TutorialData(TutorialData.StartType.DialogOpen,TutorialData.NextType.DialogTap,7,2),
        new TutorialData(TutorialData.StartType.DialogClose,TutorialData.NextType.UserEnd,8,-1),
        new TutorialData(TutorialData.StartType.DialogOpen,TutorialData.NextType.DialogTap,9,3),
        new TutorialData(TutorialData.StartType.DialogClose,TutorialData.NextType.CpuEnd,10,-1),
        new TutorialData(TutorialData.StartType.DialogOpen,TutorialData.NextType.DialogTap,11,-1),
        new TutorialData(TutorialData.StartType.DialogOpen,TutorialData.NextType.DialogTap,12,-1),
        new TutorialData(TutorialData.StartType.DialogOpen,TutorialData.NextType.DialogTap,13,-1)
    };

    /// <summary>
    /// Japanese lines in step order; tutorialStringUS must keep the same 14 entries in the same
    /// order, because TutorialInitialize swaps the whole array.
    /// </summary>
    string[] tutorialString =
    {
        "チャレンジモードでは、終盤問題を遊ぶことができます。",
        "終盤問題とは、終盤力を鍛える問題です。\n決められた残り手数で相手に\n勝利してください。",
        "今回は残り４手のステージで\n勝利を目指してみましょう。\nあなたが先手で黒、CPUが後手で白です。",
        "まずは、あなたが打ちます。",
        "この位置に打つと、７つの石が取れました。",
        "次にCPUがこの位置に打ちます。",
        "CPUに３つの石を取られました。",
        "あなたが残りの１手をこの位置に打ちます。",
        "この位置に打つと、１つの石が取れました。",
        "次にCPUがこの位置に打ちます。",
        "CPUに１つの石を取られましたが、\nこの時点で黒の方が石の数が多いため\nあなたの勝利となります。",
        "このチュートリアルは、\n４手のステージ１と同じステージなので、\nおさらいをしてみてください。",
        "これで、終盤問題のチュートリアルは\n終了です。",
        "終盤問題をたくさん解いて、\n終盤力を鍛えてみてください。"
    };

    string[] tutorialStringUS =
    {
        "In challenge mode, you can play the final problem.",
        "An Reversi problem is the problem of training an end game strength.\nPlease try to win the opponent with the remaining  hands.",
        "Let's aim at the win this time on the stage of remainder four moves.\nYou are black first, CPU is white.",
        "First, you place a stone,",
        "When you put it in this position, you got 7 stones.",
        "Then the CPU places it in this position.",
        "The CPU took three stones.",
        "You place the remaining hand in this position.",
        "In this position, I took one stone.",
        "Then the CPU places it in this position.",
        "The CPU took one stones. However, black becomes superior and becomes your win at this point in time.",
        "This tutorial is a stage same as stage 1 of the number of remainder four moves. Please challenge the stage of the tutorial.",
        "The tutorial is finished.",
        "Please solve  a lot and try strengthening the end game strength."
    };

    //---CHALLENGE関連---
    [SerializeField]
    [Header("----- 詰め -----")]
    private UI.Text tsumeStageNumText = null;
    [SerializeField]
    private GameObject tsumeStageButton = null;
    [SerializeField]
    private GameObject tsumeNewGameButton = null;
    [SerializeField]
    private GameObject resultStageDialog = null;
    [SerializeField]
    private UI.Text resultStageNumberText = null;
    [SerializeField]
    private UI.Image resultStageImageWin = null;
    [SerializeField]
    private UI.Image resultStageImageLose = null;
    [SerializeField]
    private UI.Text resultStageText = null;
    [SerializeField]
    private UI.Text resultStageTimeText = null;
    [SerializeField]
    private UI.Text resultStageBestText = null;
    [SerializeField]
    private GameObject resultStageTitleButton = null;
    [SerializeField]
    private GameObject resultStageRetryButton = null;
    [SerializeField]
    private GameObject resultStageNextButton = null;
    [SerializeField]
    private GameObject resultStageNextButtonFilter = null;
    [HideInInspector]
    public bool stageResultFlg;
    [SerializeField]
    private GameObject mattaButton = null;
    [SerializeField]
    private GameObject boardStageButton = null;
    [SerializeField]
    private GameObject resultStageWinButton = null;
    [SerializeField]
    private GameObject resultStageLoseButton = null;
    int sendAnswerCount;
    [SerializeField]
    private GameObject lifeNotHaveDialog = null;
    [SerializeField]
    private GameObject answerButton = null;
    [SerializeField]
    private GameObject answerDialog = null;
    [SerializeField]
    private UI.Text answerText = null;
    [SerializeField]
    private GameObject newHintButton = null;
    [SerializeField]
    private GameObject diamondExchangeManagerHint = null;
    [SerializeField]
    private GameObject videoHintNotUse = null;
    [SerializeField]
    private GameObject videoHintFilter = null;

    [Header("----- Other -----")]
    public int playTurn;
    private float playTime;

    [SerializeField]
    private GameObject tutorialGameObject = null;
    [SerializeField]
    private GameObject tutorialUserTapButton = null;
    [SerializeField]
    private UI.Text tutorialMessageText = null;
    private TutorialData nowTutorialData;

    [SerializeField]
    private GameObject inductionDialog = null;
    [SerializeField]
    private GameObject winButtonParent = null;
    [SerializeField]
    private GameObject loseButtonParent = null;

    void Awake()
    {
        // Tutorial setup runs before GameSetting, so TutorialNext can already show its dialog
        // while the board is still being built.
        TutorialInitialize();
        // Loads both video-hint allowances before NewHintAndAnswerInitialize sets the video filter
        // from them.
        oneGameNewHintRest = ServerKeyGet.ServerNewLimitPlayHint;
        todayNewHintRest = SaveData.VideoDayLimitHint;
        NewHintAndAnswerInitialize();

        // Stage mode and create mode exclude each other; stage mode wins.
        if (TsumeStageMode)
        {
            TsumeStageCreateMode = false;
        }

        // GameSetting must come first: it builds gameValue, whose turn and player levels
        // BoardSetting and every later step rely on.
        GameSetting();
        BoardSetting();

        // Create mode stops here and leaves the rest to the TsumeCreate coroutine; the normal
        // board is never shown.
        if (TsumeStageCreateMode)
        {
            TsumeCreateRandom();
            return;
        }

        // Fills choice and putEnabled for the first mover before any input, and stores the start
        // position at log index 0, which _Undo can return to.
        PutJudge(originalBoard, true);
        boardLog.TakeLog(0, this);
        CountReversi(originalBoard);

        foreach (PanelController p in panels)
        {
            p.Initialize();
        }

        AllPanelApply();
        gameStartTime = Time.unscaledTime;

        // The message label sits lower when the situation line is shown, y 230 instead of 245, to
        // make room for it.
        if (gameValue.situationPrint)
        {
            situationText.gameObject.SetActive(true);
            MessageLabel.transform.parent.transform.localPosition = new Vector3(0f, 230f, 0f);
        }
        else
        {
            situationText.gameObject.SetActive(false);
            MessageLabel.transform.parent.transform.localPosition = new Vector3(0f, 245f, 0f);
        }

        // Stage mode starts play at once, with no start dialog, and hides the undo-style button.
        if (TsumeStageMode)
        {
            Game_Flow();
            tsumeStageButton.gameObject.SetActive(true);
            tsumeNewGameButton.gameObject.SetActive(true);
            mattaButton.gameObject.SetActive(false);

            string moveText = "手詰め";
            string stageText = "ステージ";
            if (MultipleLanguage.Language == 1)
            {
                moveText = "move";
                stageText = "Stage";
            }

            // The move-count label defaults to 6; Normal gives 8, Hard 10, VeryEasy 4 and
            // SuperVeryEasy 2, and any other difficulty keeps 6.
            string countText = "6 " + moveText + "\n";
            if (StageSelectManager.NowDifficulty == StageSelectManager.Difficulty.Normal)
            {
                countText = "8 " + moveText + "\n";
            }
            if (StageSelectManager.NowDifficulty == StageSelectManager.Difficulty.Hard)
            {
                countText = "10 " + moveText + "\n";
            }
            if (StageSelectManager.NowDifficulty == StageSelectManager.Difficulty.VeryEasy)
            {
                countText = "4 " + moveText + "\n";
            }
            if (StageSelectManager.NowDifficulty == StageSelectManager.Difficulty.SuperVeryEasy)
            {
                countText = "2 " + moveText + "\n";
            }

            string numberText = countText + stageText + " " + TsumeStageNumber;
            // The tutorial shows a fixed label instead of a stage number.
            if (TsumeTutorialFlg)
            {
                numberText = "Tutorial";
            }
            tsumeStageNumText.text = numberText;
            tsumeStageNumText.transform.parent.gameObject.SetActive(true);
        }
        else
        {
            // Free play (useSetting) starts at once; stage games set nowCoroutine while the start
            // dialog is open, so OnPanelClicked ignores input until the dialog callback clears it
            // and starts Game_Flow.
            if (ReversiSingleton.instance.gameSetupInfo.useSetting)
            {
                Game_Flow();
            }
            else
            {
                gameValue.nowCoroutine = true;
                stageStartDialog.Open(this, () =>
                {
                    gameValue.nowCoroutine = false;
                    Game_Flow();
                });
            }

            tsumeStageNumText.transform.parent.gameObject.SetActive(false);
            tsumeStageButton.gameObject.SetActive(false);
            tsumeNewGameButton.gameObject.SetActive(false);
        }

        AdSet();

        // One video hint is available only while LoginTimer.LifeWatchLimit is positive; otherwise
        // videoHintRest stays at its default 0.
        if (LoginTimer.LifeWatchLimit > 0)
        {
            videoHintRest = 1;
        }

        // The hint count must be loaded before HintTextCountWrite, which picks the label, the
        // filter and the video button from it.
        hintCount = SaveData.HitHaveKey;
        HintTextCountWrite();

        if (!DebugMode && rateDebugButton != null)
        {
            rateDebugButton.gameObject.SetActive(false);
        }
    }

    void Update()
    {
        // playTime uses scaled deltaTime, so it stops while Time.timeScale is 0; stage results are
        // timed from it.
        playTime += Time.deltaTime;
        // Reward callbacks only raise a flag; the hint itself is applied here on the next frame.
        VideoIncentiveCheck();
    }

    void GameSetting()
    {
        // A fresh GameValue resets turn to 1, counts, flags and player levels, so calling this
        // mid-game discards the game state.
        gameValue = new GameValue();
        showMessageImage.SetActive(false);

        BlackPlayerLabel.text = gameValue.blackPlayerName;
        WhitePlayerLabel.text = gameValue.whitePlayerName;

        if (TsumeStageMode)
        {
            WhitePlayerLabel.text = "CPU";
        }

        //HINTをCPU対戦時のみ表示
        if ((gameValue.blackPlayer == 0 && gameValue.whitePlayer > 0) || (gameValue.blackPlayer > 0 && gameValue.whitePlayer == 0))
        {
            UndoButton.SetActive(ReversiSingleton.instance.gameSetupInfo.useSetting);
            hintButton.SetActive(true);
        }
        else
        {
            UndoButton.SetActive(false);
            hintButton.SetActive(false);
        }

        // Free play offers a title button, stage games a stage-select button.
        if (ReversiSingleton.instance.gameSetupInfo.useSetting)
        {
            TitleButton.gameObject.SetActive(true);
        }
        else
        {
            StageSelectButton.gameObject.SetActive(true);
        }

        //盤の色合わせ情報取得
        foreach (UnityEngine.UI.Image b in boardImage)
        {
            // The saved board colour index picks one of the three board sprites for every board
            // image.
            b.sprite = boardSprites[PlayerPrefs.GetInt(BoardColorToggleController.prefsKey, 0)];
        }
    }

    void BoardSetting()
    {
        // Fresh arrays every call, so nothing from an earlier game or generator try remains on the
        // boards or masks.
        originalBoard = new Nullable<bool>[8, 8];
        copyBoard = new Nullable<bool>[8, 8];
        putEnabled = new bool[8, 8];
        isStable = new bool[8, 8];

        int row, col;
        // Fixes each panel's index, row and col from its slot; index 27 becomes row 3, col 3.
        for (int i = 0; i < 64; i++)
        {
            row = i / 8;
            col = i % 8;
            panels[i].index = i;
            panels[i].row = row;
            panels[i].col = col;
        }

        // Stage mode loads the stage or tutorial text through DataUtil.CreatePanel, which replaces
        // originalBoard entirely.
        if (TsumeStageMode)
        {
            string s = string.Empty;
            if (TsumeTutorialFlg)
            {
                s = TsumeStageData.stageDataTutorial[0];
            }
            else
            {
                s = TsumeStageData.stageData[TsumeStageNumber - 1];
            }

            if (boardDebug)
            {
                s = testBoardData;
            }
            originalBoard = DataUtil.CreatePanel(s);
        }
        else if (ReversiSingleton.instance.gameSetupInfo.useSetting)
        {
            // Free play starts from the four centre stones, white on [3,3] and [4,4], black on
            // [3,4] and [4,3].
            originalBoard[3, 3] = false;
            originalBoard[3, 4] = true;
            originalBoard[4, 3] = true;
            originalBoard[4, 4] = false;
        }
        else
        {
            // Stage games start from the board given in the setup, copied cell by cell.
            CopyBoard(ReversiSingleton.instance.gameSetupInfo.startBoard, originalBoard);
        }

        // copyBoard is synced and the move log recreated, so Awake's TakeLog(0) records this start
        // position.
        CopyOriginalBoard();
        boardLog = new BoardLog();
    }

    /// <summary>
    /// Rebuilds a stage from a full game record instead of a stored position: it parses the record,
    /// plays all but the last few moves onto the board, sets which side the human takes, and starts
    /// Game_Flow.
    /// </summary>
    void TsumeStageInitialize()
    {
        if (TsumeStageMode)
        {
            // A record has six '_' fields: move list, evaluation list, move count, result, side
            // flag and two CPU levels, the lists and levels separated by ':'.
            string[] StageData = TsumeStageData.stageData[TsumeStageNumber - 1].Split('_');

            string[] temp1 = StageData[0].Split(':');
            List<int> KifuIntList = new List<int>();
            for (int i = 0; i < temp1.Length; i++)
            {
                KifuIntList.Add(int.Parse(temp1[i]));
            }

            string[] temp2 = StageData[1].Split(':');
            List<int> HyoukaIntList = new List<int>();
            for (int i = 0; i < temp2.Length; i++)
            {
                HyoukaIntList.Add(int.Parse(temp2[i]));
            }

            int turn = int.Parse(StageData[2]);
            int result = int.Parse(StageData[3]);
            int senteGote = int.Parse(StageData[4]);

            string[] temp3 = StageData[5].Split(':');
            int[] cpuLevel = new int[2] { int.Parse(temp3[0]), int.Parse(temp3[1]) };

            ReversiKifu rk = new ReversiKifu(KifuIntList, HyoukaIntList, turn, result, senteGote, cpuLevel);

            int kai = turn;

            // Counts pass markers among the last kai entries so that they are not counted as moves
            // left to play.
            int skipCount = 0;
            for (int i = rk.kifuIntList.Count - 1; i > rk.kifuIntList.Count - 1 - kai; i--)
            {
                if (rk.kifuIntList[i] == -1)
                {
                    skipCount++;
                }

                Debug.Log(i);
            }

            kai -= skipCount;

            // Side flag 1 makes the human white and the CPU black at level 16, and leaves one more
            // entry unreplayed.
            if (senteGote == 1)
            {
                kai++;
                //後手の時、前を１着手する
                gameValue.blackPlayer = 16;
                gameValue.whitePlayer = 0;
                Debug.Log("白プレイヤー");
                BlackPlayerLabel.text = "CPU";
                if (gameValue.isJapanese == 0)
                {
                    WhitePlayerLabel.text = "プレイヤー";
                }
                else
                {
                    WhitePlayerLabel.text = "Player";
                }
            }
            else
            {
                gameValue.blackPlayer = 0;
                gameValue.whitePlayer = 16;
                Debug.Log("黒プレイヤー");
                WhitePlayerLabel.text = "CPU";
                if (gameValue.isJapanese == 0)
                {
                    BlackPlayerLabel.text = "プレイヤー";
                }
                else
                {
                    BlackPlayerLabel.text = "Player";
                }
            }

            TsumeGameValueOverWrite();
            // Replayed moves run with zero animation speed, so the Wait each replay starts passes
            // at once; the saved speed is restored after the loop.
            _animationSpeedRate = animationSpeeds[2];

            if (rk != null)
            {
                // Replays the first Count minus kai entries: a 60-entry record with kai 4 replays
                // 56 and leaves 4 to play.
                for (int i = kai, j = 0; j < rk.kifuIntList.Count - i; j++)
                {
                    TumeStageBoardInitialize(rk.kifuIntList[j]);
                }
            }

            tsumeStageNumText.text = "Stage " + TsumeStageNumber;

            if (TsumeTutorialFlg)
            {
                tsumeStageNumText.text = "Tutorial";
            }
            tsumeStageNumText.gameObject.SetActive(true);
            tsumeStageButton.gameObject.SetActive(true);

            _animationSpeedRate = animationSpeeds[PlayerPrefs.GetInt(animationSpeedRateKey, 0)];

            if (TsumeStageMode)
            {
                hintButton.gameObject.SetActive(false);
                UndoButton.gameObject.SetActive(false);
            }

            if (DebugMode)
            {
                hintButton.SetActive(true);
            }
            // Clears the busy flag left by earlier coroutines so the Game_Flow call below can
            // start the next turn.
            gameValue.nowCoroutine = false;

            Game_Flow();
        }
    }

    /// <summary>
    /// Formats whole seconds as mm:ss, or hh:mm:ss from 1 hour on. With result set, anything under
    /// 1 s becomes 00:01.
    /// </summary>
    string GetTimeString(float time, bool result = false)
    {
        TimeSpan _timeSpan = new TimeSpan(0, 0, (int)(time));
        if (result) _timeSpan = new TimeSpan(0, 0, (int)Math.Max(1, time));

        // TimeSpan carries whole seconds into minutes and hours: 75 prints 01:15 and 3725 prints
        // 01:02:05.
        if (_timeSpan.Hours > 0) return _timeSpan.Hours.ToString("00") + ":" + _timeSpan.Minutes.ToString("00") + ":" + _timeSpan.Seconds.ToString("00");
        else return _timeSpan.Minutes.ToString("00") + ":" + _timeSpan.Seconds.ToString("00");
    }

    void TumeStageBoardInitialize(int index)
    {
        //Skip！詰み探索時は無視
        if (index < 0)
        {
            Debug.Log("詰めスキップ入ったのでスキップ！！");
            return;
        }

        int row = index / 8;
        int col = index % 8;

        // Depends on putEnabled from the previous replayed move's PutJudge; an occupied or illegal
        // index is dropped without changing the board.
        if (originalBoard[row, col] == null && putEnabled[row, col])
        {
            if (gameValue.turn % 2 == 1)
            {
                originalBoard[row, col] = true; //Black
            }
            else
            {
                originalBoard[row, col] = false; //White
            }

            Reverse(row, col, originalBoard, true);
            gameValue.turn++;
            disksLog.Add(index);
            // C_Black and C_White still hold the counts from before this move, so stones minus 3
            // equals stones after the move minus 4, the log slot for this position.
            boardLog.TakeLog(gameValue.C_Black + gameValue.C_White - 3, this);
            LastMoveClear();
            PutLastMove(index);
        }
        else
        {
            return;
        }

        int pCount = PutJudge(originalBoard, true);

        // No reply for the next side: turn advances again to pass; if that side also has none the
        // game ends, otherwise a -1 marker is logged.
        if (pCount == 0)
        {
            gameValue.turn++;

            pCount = PutJudge(originalBoard, true);
            if (pCount == 0)
            {
                gameValue.isEnd = true;
            }
            else
            {
                MessageLabel.text = "Skip!";
                StartCoroutine("ShowMessage", 1f);
                disksLog.Add(-1);
            }
        }

        CountReversi(originalBoard);
        StartCoroutine(Wait());
        AllPanelApply();
    }

    private void NotTsumeDialogOpen()
    {
        // Stopping the earlier coroutine keeps its timer from hiding a newly opened dialog early.
        if (notTsumecoroutine != null) StopCoroutine(notTsumecoroutine);

        notTsumecoroutine = StartCoroutine(NotTsumeDialogClose());
    }

    private IEnumerator NotTsumeDialogClose()
    {
        notTsumeDialog.SetActive(true);
        yield return new WaitForSeconds(1f);
        notTsumeDialog.SetActive(false);
    }

    void TsumeGameValueOverWrite()
    {
        //こちらのタッチ制御
        if (gameValue.humanValidMove == 0)
        {
            // These branches only set flags to true, so a side already allowed to touch stays
            // allowed after players are swapped.
            if (gameValue.blackPlayer == 0)
                gameValue.blackValidMove = true;

            if (gameValue.whitePlayer == 0)
                gameValue.whiteValidMove = true;
        }

        //向こう側のタッチ制御
        if (gameValue.cpValidMove == 0)
        {
            if (gameValue.blackPlayer > 0)
                gameValue.blackValidMove = true;

            if (gameValue.whitePlayer > 0)
                gameValue.whiteValidMove = true;
        }

        // Each panel keeps its own copy of the flags, so changes in gameValue take effect only
        // after this loop.
        foreach (PanelController p in panels)
        {
            p.blackValidMove = gameValue.blackValidMove;
            p.whiteValidMove = gameValue.whiteValidMove;
        }
    }

    void CleanUpHintTexts()
    {
        // Stops the blinking and blanks the best-move panel and every panel that showed a hint
        // number.
        if (eva_bestPanel != null)
        {
            eva_bestPanel.StopTenmetu();
            eva_bestPanel.valueNumberText.text = string.Empty;
            eva_bestPanel.hintBackImage.color = Color.clear;
        }

        if (eva_PanelList != null)
        {
            for (int i = 0; i < eva_PanelList.Count; i++)
            {
                eva_PanelList[i].valueNumberText.text = string.Empty;
                eva_PanelList[i].hintBackImage.color = Color.clear;
            }
        }

        eva_bestPanel = null;
        eva_PanelList = new List<PanelController>();

        // Clearing situationPrinted and the button covers re-enables the hint, answer and undo
        // buttons for the next turn.
        situationPrinted = false;
        undoButtonFilter.SetActive(false);
        answerButtunCover.SetActive(false);
        newHintButtunCover.SetActive(false);
    }

    void TsumeStageResult(bool clear)
    {
        // One-shot per scene: a second end-of-game call cannot double the rewards or logs.
        if (stageResultFlg) return;

        if (TsumeTutorialFlg)
        {
            TutorialTurnEndCheck(TutorialData.NextType.UserEnd);
            return;
        }

        stageResultFlg = true;
        resultStageNumberText.text = "Stage" + TsumeStageNumber;

        // The log uses 0 for clear and 1 for failure.
        int result = clear ? 0 : 1;

        if (clear)
        {
            resultStageTimeText.text = GetTimeString(playTime, true);

            StageSelectManager.StageClear = TsumeStageNumber;

            // Whole seconds, at least 1: a playTime of 0.4 s records 1 and 83.9 s records 83.
            TimeSpan _timeSpan = new TimeSpan(0, 0, (int)Math.Max(1, playTime));
            int stage = TsumeStageNumber;
            int time = (int)Math.Ceiling(_timeSpan.TotalSeconds);

            // A stored best of 0 means no record yet; otherwise only a faster time is written, so
            // 83 replaces 95 but not 80.
            if (SaveData.BestScoreLoad(stage) == 0 || SaveData.BestScoreLoad(stage) > time)
            {
                if (time < 0) time = 0;

                SaveData.BestScoreRecord(stage, time);
            }

            TimeSpan bestTiemSpan = new TimeSpan(0, 0, SaveData.BestScoreLoad(stage));

            if (bestTiemSpan.Hours > 0)
            {
                resultStageBestText.text = bestTiemSpan.Hours.ToString("00") + ":" + bestTiemSpan.Minutes.ToString("00") + ":" + bestTiemSpan.Seconds.ToString("00");
            }
            else
            {
                resultStageBestText.text = bestTiemSpan.Minutes.ToString("00") + ":" + bestTiemSpan.Seconds.ToString("00");
            }

            PlayerPrefs.Save();

            // The Next button is covered on the last stage: with 200 stages, stage 200 gets the
            // filter.
            int next = TsumeStageNumber + 1;
            if ((next - 1) < TsumeStageData.stageData.Length)
            {
                resultStageNextButtonFilter.gameObject.SetActive(false);
            }
            else
            {
                resultStageNextButtonFilter.gameObject.SetActive(true);
            }

            resultStageText.text = "SUCCESS!!";
            resultStageImageWin.gameObject.SetActive(true);
            resultStageImageLose.gameObject.SetActive(false);
            resultStageWinButton.gameObject.SetActive(true);
            resultStageLoseButton.gameObject.SetActive(false);

            //ライフ増加
            if (!LifeManager.IsLifeMax()) LifeManager.LifePlus(1);
        }
        else
        {
            // On failure, Next and the time row are hidden and Retry and Title move to x -100 and
            // 100 to fill the gap.
            resultStageNextButton.gameObject.SetActive(false);
            resultStageTimeText.transform.parent.gameObject.SetActive(false);
            resultStageRetryButton.transform.localPosition = new Vector3(-100, resultStageRetryButton.transform.localPosition.y, resultStageRetryButton.transform.localPosition.z);
            resultStageTitleButton.transform.localPosition = new Vector3(100, resultStageTitleButton.transform.localPosition.y, resultStageTitleButton.transform.localPosition.z);

            resultStageText.text = "FAILURE";
            resultStageImageWin.gameObject.SetActive(false);
            resultStageImageLose.gameObject.SetActive(true);
            resultStageWinButton.gameObject.SetActive(false);
            resultStageLoseButton.gameObject.SetActive(true);
        }

        resultStageDialog.gameObject.SetActive(true);
        // The interstitial variant depends on difficulty; InterstitialShowReslt falls back to a
        // video when nothing was shown.
        if (StageSelectManager.NowDifficulty == StageSelectManager.Difficulty.SuperVeryEasy)
        {
            MainManager.ShowInterstitialStage2Te(InterstitialShowReslt);
        }
        else
        {
            MainManager.ShowInterstitialStage(InterstitialShowReslt);
        }

        //ログ送信
        if (!DataNotSend)
            Cross.WebService.Service.InsertOtherCommonHistory((int)LogType.Stage, Utility.GenerateId, null, null, result, TsumeStageNumber, sendAnswerCount, (int)playTime, (int)StageSelectManager.NowDifficulty,
                                                        null, null, null, null, null, null, null, null,
                                                        null, null, null, null, null, null, null, null,
                                                        null, null, null, null, null, null, null, null,
                                                        Utility.VersionCode, null, null, null);
    }

    /// <summary>
    /// AIの着手時の処理
    /// </summary>
    /// <param name="player"></param>
    void Move_ver1(int player)
    {
        // The pause after thinking is picked in order: create mode 0, stage mode 0.1 s, debug skip
        // 0; later checks overwrite earlier ones.
        float timer = AIThinkingTime;

        if (TsumeStageCreateMode)
        {
            timer = 0;
            thinkingInterbal = 0;
        }

        if (TsumeStageMode)
        {
            timer = 0.1f;
        }

        if (DebugMode)
        {
            if (SkipMode)
            {
                timer = 0;
                thinkingInterbal = 0;
            }
        }

        // In the tutorial no CPU coroutine starts; the CPU's moves come from TutorialTap instead,
        // and the dialog reopens here.
        if (TsumeTutorialFlg)
        {
            TutorialTurnEndCheck(TutorialData.NextType.UserEnd);
            return;
        }

        switch (player)
        {
            // Level 0 is a human: nothing starts and the game waits for a panel tap. Unknown
            // levels also start nothing.
            case 0:
                break;
            case 1:
                StartCoroutine(CP_Move_ABE_LEVEL1(timer));
                break;
            case 2:
                StartCoroutine(CP_Move_ABE_LEVEL2(timer));
                break;
            case 3:
                StartCoroutine(CP_Move_ABE_LEVEL3(timer));
                break;
            case 4:
                StartCoroutine(CP_Move2(timer));
                break;
            case 5:
                StartCoroutine(CP_Move3(timer));
                break;
            case 6:
                StartCoroutine(CP_Move_ABE_LEVEL6(timer));
                break;
            case 7:
                StartCoroutine(CP_Move(timer));
                break;
            // Levels 8 to 16 run the alpha-beta search with a depth limit and evaluator; depth
            // limit n searches n minus 1 plies, so level 8 looks one ply and level 15 six.
            case 8:
                StartCoroutine(CP_Move_ABE_DeepThink(timer, 2, Evaluation2_1));
                break;
            case 9:
                StartCoroutine(CP_Move_ABE_DeepThink(timer, 1, Evaluation2_2));
                break;
            case 10:
                StartCoroutine(CP_Move_ABE_DeepThink(timer, 3, Evaluation2_1));
                break;
            case 11:
                StartCoroutine(CP_Move_ABE_DeepThink(timer, 3, Evaluation2_2));
                break;
            case 12:
                StartCoroutine(CP_Move_ABE_DeepThink(timer, 5, Evaluation2_1));
                break;
            case 13:
                StartCoroutine(CP_Move_ABE_DeepThink(timer, 4, Evaluation2_2));
                break;
            case 14:
                StartCoroutine(CP_Move_ABE_DeepThink(timer, 3, Evaluation2_3));
                break;
            case 15:
                StartCoroutine(CP_Move_ABE_DeepThink(timer, 7, Evaluation2_1));
                break;
            case 16:
                // Level 16 plays a full-depth search in stage mode and the depth-6 search with
                // Evaluation2_3 elsewhere.
                if (TsumeStageMode)
                {
                    StartCoroutine(CP_Move_ABE_TsumeUtilAI(timer));
                    break;
                }

                StartCoroutine(CP_Move_ABE_DeepThink(timer, 6, Evaluation2_3));
                break;
            default:
                break;
        }
    }

    void CopyOriginalBoard()
    {
        // Array.Copy walks both 8×8 arrays in row-major order over all 64 cells; Nullable<bool> is
        // a value type, so the copy shares nothing with originalBoard.
        Array.Copy(originalBoard, copyBoard, originalBoard.Length);
    }

    void MoveCopyBoard(int index)
    {
        // Plays one move on copyBoard for the current turn's colour without checking legality;
        // callers pass entries from choice.
        int row = index / 8;
        int col = index % 8;

        CopyOriginalBoard();
        Reverse(row, col, copyBoard, true);

        if (gameValue.turn % 2 == 1)
            copyBoard[row, col] = true; //Black
        else
            copyBoard[row, col] = false; //White
    }

    void MoveCopyBoard(int[] index)
    {
        // Plays a sequence on copyBoard and stops at the first negative entry; every flip uses the
        // current turn's colour, while the placed stone takes the mover's colour for the first two
        // entries and the other colour after that.
        CopyOriginalBoard();

        for (int k = 0; k < index.Length; k++)
        {
            if (index[k] < 0)
            {
                return;
            }

            int row = index[k] / 8;
            int col = index[k] % 8;
            Reverse(row, col, copyBoard, true);

            if (gameValue.turn % 2 == 1)
            {
                if (k / 2 == 0)
                {
                    copyBoard[row, col] = true; //Black
                }
                else
                {
                    copyBoard[row, col] = false; //White
                }
            }
            else
            {
                if (k / 2 == 0)
                {
                    copyBoard[row, col] = false; //White
                }
                else
                {
                    copyBoard[row, col] = true; //Black
                }
            }
        }
    }

    IEnumerator CP_Move4(float timer)
    {
        // One-ply positional choice: plays each legal move on copyBoard and keeps the highest
        // Calc_Value sum, using table 3 up to 40 stones and the all-ones table after.
        float value = 0f;
        MaxValue max = new MaxValue();

        if (gameValue.C_Black + gameValue.C_White <= 40)
        {
            valueBoard = new ValueBoard(3);
        }
        else
        {
            valueBoard = new ValueBoard(0);
        }

        // Raised while choosing; OnPanelClicked refuses moves while it is set, so it must be
        // cleared before the final call.
        gameValue.nowCoroutine = true;
        for (int i = 0; i < choice.Count; i++)
        {
            MoveCopyBoard(choice[i]);

            if (gameValue.turn % 2 == 1)
                value = Calc_Value(true, valueBoard.vb, true);
            else //white
                value = Calc_Value(false, valueBoard.vb, true);

            max.Update(value, choice[i]);
        }
        Debug.Log("maxValue:" + max.v);
        yield return new WaitForSeconds(timer);

        gameValue.nowCoroutine = false;
        OnPanelClicked(max.i);
    }

    IEnumerator CP_Move3(float timer)
    {
        // Level 5: plays each legal move and keeps the one that leaves the most stable inner
        // stones of the mover's colour.
        int count = 0;
        MaxValue max = new MaxValue();

        gameValue.nowCoroutine = true;
        for (int i = 0; i < choice.Count; i++)
        {
            MoveCopyBoard(choice[i]);

            count = CountIsStable(copyBoard);

            max.Update(count, choice[i]);
            // The meter shows i / count, so it reaches (n - 1) / n in the loop and is set to full
            // afterwards.
            thinkingMeter[gameValue.turn % 2].fillAmount = (float)i / choice.Count;
            yield return new WaitForSeconds(thinkingInterbal);
        }
        Debug.Log("maxValue:" + max.v);
        thinkingMeter[gameValue.turn % 2].fillAmount = 1f;
        yield return new WaitForSeconds(timer);

        gameValue.nowCoroutine = false;

        thinkingMeter[gameValue.turn % 2].fillAmount = 0f;
        OnPanelClicked(max.i);
    }

    IEnumerator CP_Move2(float timer)
    {
        // Level 4: prefers the move that leaves the opponent the fewest replies; 3 replies scores
        // -3 and beats 5 replies at -5.
        int count = 0;
        MaxValue max = new MaxValue();
        gameValue.nowCoroutine = true;
        for (int i = 0; i < choice.Count; i++)
        {
            MoveCopyBoard(choice[i]);

            // Raising turn makes PutJudge count the opponent's moves; false keeps choice and
            // putEnabled untouched for the live game.
            gameValue.turn++;
            count = -1 * PutJudge(copyBoard, false);
            gameValue.turn--;

            max.Update(count, choice[i]);
            thinkingMeter[gameValue.turn % 2].fillAmount = (float)i / choice.Count;
            yield return new WaitForSeconds(thinkingInterbal);
        }
        thinkingMeter[gameValue.turn % 2].fillAmount = 1f;
        yield return new WaitForSeconds(timer);

        gameValue.nowCoroutine = false;
        thinkingMeter[gameValue.turn % 2].fillAmount = 0f;
        OnPanelClicked(max.i);
    }

    /// <summary>
    /// 中級CPUの処理を行う
    /// </summary>
    /// <param name="timer"></param>
    /// <returns></returns>
    IEnumerator CP_Move(float timer)
    {
        // Level 7: one-ply positional choice with the stable-stone bonus of Calc_Value.
        float value = 0f;
        MaxValue max = new MaxValue();

        // Table 2 up to 30 stones, table 3 after.
        if (gameValue.C_Black + gameValue.C_White <= 30)
        {
            valueBoard = new ValueBoard(2);
        }
        else
        {
            valueBoard = new ValueBoard(3);
        }

        gameValue.nowCoroutine = true;
        for (int i = 0; i < choice.Count; i++)
        {
            MoveCopyBoard(choice[i]);

            if (gameValue.turn % 2 == 1)
                value = Calc_Value(true, valueBoard.vb, false);
            else //white
                value = Calc_Value(false, valueBoard.vb, false);

            thinkingMeter[gameValue.turn % 2].fillAmount = (float)i / choice.Count;
            yield return new WaitForSeconds(thinkingInterbal);
            // The value is kept only after the yield, so each candidate's score is stored one
            // frame later than it is computed.
            max.Update(value, choice[i]);
        }
        thinkingMeter[gameValue.turn % 2].fillAmount = 1f;
        yield return new WaitForSeconds(timer);

        gameValue.nowCoroutine = false;
        thinkingMeter[gameValue.turn % 2].fillAmount = 0f;
        OnPanelClicked(max.i);
    }

    /// <summary>
    /// 初級CPUの処理を行う
    /// </summary>
    /// <param name="timer"></param>
    /// <returns></returns>
    IEnumerator CP_Move_ABE_LEVEL1(float timer)
    {
        // Level 1: Evaluation plays the move on copyBoard itself, which is why copyBoard is reset
        // from originalBoard before each candidate.
        Func<int, Nullable<bool>[,], float> EvaluationFunc = Evaluation;

        float value = 0f;
        MaxValue max = new MaxValue();
        valueBoard = new ValueBoard(2);

        gameValue.nowCoroutine = true;
        for (int i = 0; i < choice.Count; i++)
        {
            CopyOriginalBoard();
            value = EvaluationFunc(choice[i], this.copyBoard);

            // Negating before taking the maximum means the move with the lowest evaluation is
            // chosen.
            value *= -1;

            max.Update(value, choice[i]);
            thinkingMeter[gameValue.turn % 2].fillAmount = (float)i / choice.Count;
            yield return new WaitForSeconds(thinkingInterbal);
        }
        thinkingMeter[gameValue.turn % 2].fillAmount = 1f;
        yield return new WaitForSeconds(timer);
        gameValue.nowCoroutine = false;
        thinkingMeter[gameValue.turn % 2].fillAmount = 0f;
        OnPanelClicked(max.i);
    }

    IEnumerator CP_Move_ABE_LEVEL2(float timer)
    {
        float value = 0f;
        MaxValue max = new MaxValue();
        // Level 2 scores moves with weight table 1.
        valueBoard = new ValueBoard(1);

        gameValue.nowCoroutine = true;
        for (int i = 0; i < choice.Count; i++)
        {
            MoveCopyBoard(choice[i]);

            if (gameValue.turn % 2 == 1)
                value = Calc_Value(true, valueBoard.vb, false);
            else //white
                value = Calc_Value(false, valueBoard.vb, false);

            thinkingMeter[gameValue.turn % 2].fillAmount = (float)i / choice.Count;
            yield return new WaitForSeconds(thinkingInterbal);
            max.Update(value, choice[i]);
        }
        thinkingMeter[gameValue.turn % 2].fillAmount = 1f;
        yield return new WaitForSeconds(timer);

        gameValue.nowCoroutine = false;
        thinkingMeter[gameValue.turn % 2].fillAmount = 0f;
        OnPanelClicked(max.i);
    }

    IEnumerator CP_Move_ABE_LEVEL3(float timer)
    {
        float value = 0f;
        MaxValue max = new MaxValue();
        // Level 3: -1 matches no table, so the all-ones table counts the mover's stones after the
        // move, with +10 for each flagged stable stone.
        valueBoard = new ValueBoard(-1);

        gameValue.nowCoroutine = true;
        for (int i = 0; i < choice.Count; i++)
        {
            MoveCopyBoard(choice[i]);

            if (gameValue.turn % 2 == 1)
                value = Calc_Value(true, valueBoard.vb, false);
            else //white
                value = Calc_Value(false, valueBoard.vb, false);

            thinkingMeter[gameValue.turn % 2].fillAmount = (float)i / choice.Count;
            yield return new WaitForSeconds(thinkingInterbal);
            max.Update(value, choice[i]);
        }
        thinkingMeter[gameValue.turn % 2].fillAmount = 1f;
        yield return new WaitForSeconds(timer);

        gameValue.nowCoroutine = false;
        thinkingMeter[gameValue.turn % 2].fillAmount = 0f;
        OnPanelClicked(max.i);
    }

    IEnumerator CP_Move_ABE_LEVEL6(float timer)
    {
        float value = 0f;
        MaxValue max = new MaxValue();

        // Level 6: table 2 up to 30 stones, then the all-ones stone count.
        if (gameValue.C_Black + gameValue.C_White <= 30)
        {
            valueBoard = new ValueBoard(2);
        }
        else
        {
            valueBoard = new ValueBoard(-1);
        }

        gameValue.nowCoroutine = true;
        for (int i = 0; i < choice.Count; i++)
        {
            MoveCopyBoard(choice[i]);

            if (gameValue.turn % 2 == 1)
                value = Calc_Value(true, valueBoard.vb, false);
            else //white
                value = Calc_Value(false, valueBoard.vb, false);

            thinkingMeter[gameValue.turn % 2].fillAmount = (float)i / choice.Count;
            yield return new WaitForSeconds(thinkingInterbal);
            max.Update(value, choice[i]);
        }
        thinkingMeter[gameValue.turn % 2].fillAmount = 1f;
        yield return new WaitForSeconds(timer);

        gameValue.nowCoroutine = false;
        thinkingMeter[gameValue.turn % 2].fillAmount = 0f;
        OnPanelClicked(max.i);
    }

    IEnumerator CP_Move_ABE_LEVEL8(float timer)
    {
        // Scores each own move with Evaluation, then adds DeepThink's alternating-sum score of the
        // replies that follow.
        Func<int, Nullable<bool>[,], float> EvaluationFunc = Evaluation;

        float value = 0f;
        MaxValue max = new MaxValue();
        int depthMax = 1;

        if (gameValue.C_Black + gameValue.C_White <= 30)
        {
            valueBoard = new ValueBoard(2);
        }
        else
        {
            valueBoard = new ValueBoard(3);
        }

        gameValue.nowCoroutine = true;
        for (int i = 0; i < choice.Count; i++)
        {
            CopyOriginalBoard();

            // The copy is taken after Evaluation has played the move on copyBoard, so DeepThink
            // starts from the position after this move.
            Nullable<bool>[,] copyCopyBoard = new Nullable<bool>[8, 8];
            value = EvaluationFunc(choice[i], this.copyBoard);
            CopyBoard(this.copyBoard, copyCopyBoard);
            value += DeepThink(copyCopyBoard, 0, depthMax, EvaluationFunc);

            max.Update(value, choice[i]);
            thinkingMeter[gameValue.turn % 2].fillAmount = (float)i / choice.Count;
            yield return new WaitForSeconds(thinkingInterbal);
        }
        thinkingMeter[gameValue.turn % 2].fillAmount = 1f;
        yield return new WaitForSeconds(timer);
        gameValue.nowCoroutine = false;
        thinkingMeter[gameValue.turn % 2].fillAmount = 0f;
        OnPanelClicked(max.i);
    }

    /// <summary>
    /// 上級CPUの処理を行う
    /// </summary>
    /// <param name="timer"></param>
    /// <returns></returns>
    IEnumerator CP_Move_ABE_LEVEL9(float timer)
    {
        Func<int, Nullable<bool>[,], float> EvaluationFunc = Evaluation;
        float value = 0f;
        MaxValue max = new MaxValue();
        // Same as level 8 but one ply deeper, with table 5 up to 30 stones and table 3 after;
        // Evaluation picks its own table anyway.
        int depthMax = 2;

        if (gameValue.C_Black + gameValue.C_White <= 30)
        {
            valueBoard = new ValueBoard(5);
        }
        else
        {
            valueBoard = new ValueBoard(3);
        }

        gameValue.nowCoroutine = true;
        for (int i = 0; i < choice.Count; i++)
        {
            CopyOriginalBoard();

            Nullable<bool>[,] copyCopyBoard = new Nullable<bool>[8, 8];
            value = EvaluationFunc(choice[i], copyBoard);
            CopyBoard(copyBoard, copyCopyBoard);
            value += DeepThink(copyCopyBoard, 0, depthMax, EvaluationFunc);

            max.Update(value, choice[i]);
            thinkingMeter[gameValue.turn % 2].fillAmount = (float)i / choice.Count;
            yield return new WaitForSeconds(thinkingInterbal);
        }

        thinkingMeter[gameValue.turn % 2].fillAmount = 1f;
        yield return new WaitForSeconds(timer);
        gameValue.nowCoroutine = false;
        thinkingMeter[gameValue.turn % 2].fillAmount = 0f;
        OnPanelClicked(max.i);
    }

    IEnumerator CP_Move_ABE_LEVEL10(float timer)
    {
        // Like level 8 with Evaluation2; the reply depth grows from 2 to 3 once more than 45
        // stones are down.
        Func<int, Nullable<bool>[,], float> EvaluationFunc = Evaluation2;

        float value = 0f;
        MaxValue max = new MaxValue();
        int depthMax = 2;

        if (gameValue.C_Black + gameValue.C_White <= 30)
        {
            valueBoard = new ValueBoard(2);
            depthMax = 2;
        }
        else if (gameValue.C_Black + gameValue.C_White <= 45)
        {
            valueBoard = new ValueBoard(3);
            depthMax = 2;
        }
        else
        {
            valueBoard = new ValueBoard(3);
            depthMax = 3;
        }

        gameValue.nowCoroutine = true;
        for (int i = 0; i < choice.Count; i++)
        {
            CopyOriginalBoard();

            Nullable<bool>[,] copyCopyBoard = new Nullable<bool>[8, 8];
            value = EvaluationFunc(choice[i], this.copyBoard);

            CopyBoard(this.copyBoard, copyCopyBoard);
            value += DeepThink(copyCopyBoard, 0, depthMax, EvaluationFunc);

            max.Update(value, choice[i]);
            thinkingMeter[gameValue.turn % 2].fillAmount = (float)i / choice.Count;
            yield return new WaitForSeconds(thinkingInterbal);
        }
        thinkingMeter[gameValue.turn % 2].fillAmount = 1f;
        yield return new WaitForSeconds(timer);
        gameValue.nowCoroutine = false;
        thinkingMeter[gameValue.turn % 2].fillAmount = 0f;
        OnPanelClicked(max.i);
    }

    IEnumerator CP_Move_ABE_DeepThink(float timer, int depthMax, Func<int, Nullable<bool>[,], float> EvaluationFunc)
    {
        float value = 0f;
        MaxValue max = new MaxValue();

        #region おまけ
        // Debug shortcuts: from turn 54 the pauses drop to 0, turns 60 and 61 pause 0.5 s between
        // candidates, and from 62 they are 0 again.
        if (DebugMode)
        {
            if (gameValue.turn >= 54)
            {
                timer = 0;
                thinkingInterbal = 0f;
            }

            if (gameValue.turn >= 60)
            {
                timer = 0f;
                thinkingInterbal = 0.5f;
            }

            if (gameValue.turn >= 62)
            {
                timer = 0;
                thinkingInterbal = 0;
            }

            if (gameValue.turn >= 64)
            {
                timer = 0;
                thinkingInterbal = 0;
            }
        }

        // With one colour wiped out the depth limit becomes 1, so every root move is scored by the
        // evaluator alone.
        if (gameValue.C_White == 0 || gameValue.C_Black == 0) depthMax = 1;
        #endregion

        CopyOriginalBoard();

        gameValue.nowCoroutine = true;

        // Sentinel for an empty window: if the final value still has this magnitude, no root move
        // raised alpha and the first entry of choice is played instead.
        float Max = 999999999999f;
        float alpha = -Max;
        float beta = Max;

        List<int> choise3 = new List<int>();
        // false leaves putEnabled alone, which OnPanelClicked checks when the chosen move is
        // finally played.
        choise3 = GetPutJudgeList(copyBoard, false);

        int _bestIndex = 0;
        int depth = 1;

        for (int i = 0; i < choise3.Count && alpha < beta; i++)
        {
            Nullable<bool>[,] copyCopyBoard3 = new Nullable<bool>[8, 8];

            CopyBoard(copyBoard, copyCopyBoard3);
            MoveBoard(choise3[i], copyCopyBoard3);

            // Raising turn makes the child search generate the opponent's moves; lowering it
            // restores the mover before the next sibling.
            gameValue.turn++;
            float value3 = DeepThink3(copyCopyBoard3, depth, depthMax, EvaluationFunc, alpha, beta);
            gameValue.turn--;

            // depth is fixed at 1 here, so the root only raises alpha; beta stays at the sentinel,
            // so the loop visits every root move.
            if (depth % 2 == 1 && value3 > alpha)
            {
                _bestIndex = choise3[i];
                alpha = value3;
            }
            else if (depth % 2 == 0 && value3 < beta)
            {
                _bestIndex = choise3[i];
                beta = value3;
            }

            // DeepThink3 also writes bestIndex at inner levels; assigning it here after each child
            // keeps it at the root's best move by the end of the loop.
            bestIndex = _bestIndex;

            // Yielding once per root move spreads the search over frames and lets the meter
            // update.
            yield return new WaitForSeconds(thinkingInterbal);
            thinkingMeter[gameValue.turn % 2].fillAmount = (float)i / choise3.Count;
        }

        value = depth % 2 != 1 ? beta : alpha;

        if (choice.Count > 0)
        {
            if (Math.Abs(value) == Max)
            {
                Debug.LogWarning("更新がない");
                max.Update(1, choice[0]);
            }
            else
            {
                max.Update(value, bestIndex);
            }
        }
        thinkingMeter[gameValue.turn % 2].fillAmount = 1f;
        yield return new WaitForSeconds(timer);

        gameValue.nowCoroutine = false;
        thinkingMeter[gameValue.turn % 2].fillAmount = 0f;
        // The search left its last position's counts in C_Black and C_White; OnPanelClicked logs
        // the move by the live board's count.
        CountReversi(originalBoard, true);
        OnPanelClicked(max.i);
    }

    IEnumerator CP_Move_ABE_TsumeUtilAI(float timer)
    {
        gameValue.nowCoroutine = true;

        // The search works on its own copy so the live board is untouched until OnPanelClicked.
        Nullable<bool>[,] board = ReversiUtil.CopyBoard(originalBoard);
        Nullable<bool> turn = gameValue.turn % 2 == 1 ? true : false;

        DeepThinkNode node = new DeepThinkNode();

        int C_Black = 0;
        int C_White = 0;
        ReversiUtil.CountReversi(board, out C_Black, out C_White);

        // Depth limit 99 with the full float window, filling node with the search tree; the
        // returned value is not used here.
        float value = ReversiAIUtil.DeepThink_CreateNodeTree(board, turn, 0, 99, float.MinValue, float.MaxValue, C_Black, C_White, false, node);

        List<BoardPosition> bestTe = new List<BoardPosition>();
        // The tracker collects the best line from the leaf back up, so after Reverse the first
        // entry is the move to play; x is the column and y the row.
        BestTeTracker(bestTe, node);
        bestTe.Reverse();

        // The meter animates for 0.5 s of unscaled time, so it still fills while the game is
        // paused by timeScale.
        float t = 0;
        float tMax = 0.5f;
        while (t < tMax)
        {
            t += Time.unscaledDeltaTime;
            thinkingMeter[gameValue.turn % 2].fillAmount = t / tMax;
            yield return null;
        }

        thinkingMeter[gameValue.turn % 2].fillAmount = 1f;

        yield return new WaitForSeconds(timer);

        gameValue.nowCoroutine = false;
        thinkingMeter[gameValue.turn % 2].fillAmount = 0f;

        // Restores the live counts and labels before OnPanelClicked derives the log slot from
        // them.
        CountReversi(originalBoard);
        OnPanelClicked(bestTe[0].y * 8 + bestTe[0].x);
    }

    bool BestTeTracker(List<BoardPosition> bestTe, DeepThinkNode node)
    {
        // Follows children flagged overAB, checking them from last to first; a flagged node with
        // no child list ends the line. Each matching child's position is appended while the
        // recursion unwinds, so the list runs from leaf to root.
        if (node.overAB)
        {
            if (node.nodes == null)
            {
                return true;
            }
            for (int i = node.nodes.Count - 1; i >= 0; i--)
            {
                if (BestTeTracker(bestTe, node.nodes[i]))
                {
                    bestTe.Add(node.nodes[i].posi);
                    return true;
                }
            }
        }

        return false;
    }

    float DeepThink(Nullable<bool>[,] panel, int depth, int depthMax, Func<int, Nullable<bool>[,], float> EvaluationFunc)
    {
        // Plain minimax without pruning that adds each ply's evaluation to the best reply below
        // it; the recursion reaches a new position only because the evaluator plays the move on
        // its board, as Evaluation and Evaluation2 do.
        gameValue.turn++;

        List<int> choice3 = new List<int>();
        // true writes the shared putEnabled mask for the searched position.
        choice3 = GetPutJudgeList(panel, true);

        depth++;

        float value2 = -1000000f;

        // Odd depths are the opponent's plies and keep the minimum, starting from +1000000; even
        // depths keep the maximum from -1000000. With no moves the level scores 0.
        if (depth % 2 == 1)
            value2 *= -1;

        if (choice3.Count == 0) value2 = 0;

        for (int i = 0; i < choice3.Count; i++)
        {
            Nullable<bool>[,] copyCopyBoard = new Nullable<bool>[8, 8];

            CopyBoard(panel, copyCopyBoard);

            float value = EvaluationFunc(choice3[i], copyCopyBoard);

            // The opponent's evaluation is negated so all sums are in the root mover's terms.
            if (depth % 2 == 1)
                value *= -1;

            if (depth < depthMax)
            {
                float childValue = DeepThink(copyCopyBoard, depth, depthMax, EvaluationFunc);
                value += childValue;
            }

            if (((depth % 2 == 0) && (value2 < value)) || ((depth % 2 == 1) && (value2 > value)))
            {
                value2 = value;
            }
        }

        gameValue.turn--;

        return value2;
    }

    float DeepThink2(Nullable<bool>[,] panel, int depth, int depthMax, Func<int, Nullable<bool>[,], float> EvaluationFunc)
    {
        // Minimax that plays each move itself and evaluates only at the depth limit, negating the
        // leaf score when the limit is odd; no pruning.
        gameValue.turn++;

        List<int> choice3 = new List<int>();
        choice3 = GetPutJudgeList(panel, true);

        depth++;

        float value2 = 1000000f;

        if (depth % 2 == 0)
            value2 *= -1;

        if (choice3.Count <= 0) value2 = 0;

        for (int i = 0; i < choice3.Count; i++)
        {
            Nullable<bool>[,] copyCopyBoard = new Nullable<bool>[8, 8];

            CopyBoard(panel, copyCopyBoard);

            float value;

            if (depth < depthMax)
            {
                MoveBoard(choice3[i], copyCopyBoard);
                value = DeepThink2(copyCopyBoard, depth, depthMax, EvaluationFunc);
            }
            else
            {
                value = EvaluationFunc(choice3[i], copyCopyBoard);
                value = depthMax % 2 == 0 ? value : value * -1;
            }

            if ((depth % 2 == 0 && value2 < value) || (depth % 2 == 1 && value2 > value))
            {
                value2 = value;
            }
        }

        gameValue.turn--;

        LogPrint("turn" + gameValue.turn + "\nbest" + value2);

        return value2;
    }

    float DeepThink3(Nullable<bool>[,] panel, int depth, int depthMax, Func<int, Nullable<bool>[,], float> EvaluationFunc, float alpha, float beta)
    {
        // depth counts plies from the root move: the root passes 1, so the first child sees 2, and
        // each level raises depth and turn together.
        depth++;

        // The leaf evaluator receives depthMax in its index parameter; Evaluation2_3 uses it to
        // sign its stable-stone term.
        if (depth >= depthMax)
        {
            float value = 0;
            value = EvaluationFunc(depthMax, panel);

            // At depth d the turn is the root turn plus d - 1, so odd leaves are scored by the
            // root mover and returned as is, and even leaves are scored by the opponent and
            // negated; every value ends in the root mover's terms.
            return depth % 2 == 1 ? value : -value;
        }

        List<int> choice3 = new List<int>();
        choice3 = GetPutJudgeList(panel, false);

        int _bestIndex = 0;

        // A pass recurses on the same board with turn advanced; depth still grows on every call,
        // so mutual passes end at the depth limit.
        if (choice3.Count <= 0)
        {
            gameValue.turn++;
            float v = DeepThink3(panel, depth, depthMax, EvaluationFunc, alpha, beta);
            gameValue.turn--;
            return v;
        }

        // Pruning: once alpha meets beta, the remaining siblings cannot change the parent's
        // choice.
        for (int i = 0; i < choice3.Count && alpha < beta; i++)
        {
            Nullable<bool>[,] copyCopyBoard = new Nullable<bool>[8, 8];

            CopyBoard(panel, copyCopyBoard);
            MoveBoard(choice3[i], copyCopyBoard);

            gameValue.turn++;
            float value = DeepThink3(copyCopyBoard, depth, depthMax, EvaluationFunc, alpha, beta);
            gameValue.turn--;

            // Odd depths are the root mover's plies and raise alpha; even depths are the
            // opponent's and lower beta.
            if (depth % 2 == 1 && value > alpha)
            {
                _bestIndex = choice3[i];
                alpha = value;
            }
            else if (depth % 2 == 0 && value < beta)
            {
                _bestIndex = choice3[i];
                beta = value;
            }

            bestIndex = _bestIndex;
        }

        return depth % 2 == 1 ? alpha : beta;
    }

    float DeepThink4(Nullable<bool>[,] panel, int depth, int depthMax, float alpha, float beta, ref int checkMateCount)
    {
        // Same alpha-beta walk as DeepThink3, but it scores leaves by stone difference and counts
        // winning leaves through checkMateCount.
        depth++;

        // Without thinkMode this recount also rewrites the count labels and can set
        // gameValue.isEnd for the searched position.
        CountReversi(panel);

        if (depth >= depthMax)
        {
            float value = 0;
            value = Evaluation2_3_CheckMateCountMode(ref checkMateCount, depthMax, panel);

            return depth % 2 == 1 ? value : -value;
        }

        List<int> choice3 = new List<int>();
        choice3 = GetPutJudgeList(panel, false);

        int _bestIndex = 0;

        if (choice3.Count <= 0)
        {
            // Marks that some line in this search contains a pass; TsumeCreate clears it before
            // each try.
            skipC = true;
            gameValue.turn++;
            float v = DeepThink4(panel, depth, depthMax, alpha, beta, ref checkMateCount);
            gameValue.turn--;
            return v;
        }

        for (int i = 0; i < choice3.Count && alpha < beta; i++)
        {
            Nullable<bool>[,] copyCopyBoard = new Nullable<bool>[8, 8];

            CopyBoard(panel, copyCopyBoard);
            MoveBoard(choice3[i], copyCopyBoard);

            gameValue.turn++;
            float value = DeepThink4(copyCopyBoard, depth, depthMax, alpha, beta, ref checkMateCount);
            gameValue.turn--;

            if (depth % 2 == 1 && value > alpha)
            {
                _bestIndex = choice3[i];
                alpha = value;
            }
            else if (depth % 2 == 0 && value < beta)
            {
                _bestIndex = choice3[i];
                beta = value;
            }

            bestIndex = _bestIndex;
        }

        return depth % 2 == 1 ? alpha : beta;
    }

    /// <summary>
    /// 着手可能リスト探索
    /// </summary>
    /// <param name="_board"></param>
    /// <param name="putEnabledOverWrite"></param>
    /// <returns></returns>
    public List<int> GetPutJudgeList(Nullable<bool>[,] _board, bool putEnabledOverWrite)
    {
        // The local list shadows the choice field, so the field stays as it was; putEnabled is
        // written only when putEnabledOverWrite is true.
        List<int> choice = new List<int>();

        int row, col, count = 0;
        for (int i = 0; i < 64; i++)
        {
            row = i / 8;
            col = i % 8;

            if (_board[row, col] != null)
            {
                if (putEnabledOverWrite)
                    putEnabled[row, col] = false;
                continue;
            }

            if (Reverse(row, col, _board, false))
            {
                if (putEnabledOverWrite)
                    putEnabled[row, col] = true;

                choice.Add(i);
                count++;
            }
            else if (putEnabledOverWrite)
            {
                putEnabled[row, col] = false;
            }
        }

        return choice;
    }

    /// <summary>
    /// 最終局面での盤面の評価を行う
    /// </summary>
    /// <param name="panelState"></param>
    /// <param name="_value_board"></param>
    /// <param name="isConsiderStable"></param>
    /// <returns></returns>
    float Calc_Value(Nullable<bool> panelState, float[,] _value_board, bool isConsiderStable)
    {
        // Sums the weights of cells holding panelState on copyBoard; opponent and empty cells add
        // nothing.
        float value = 0;

        for (int i = 0; i < 8; i++)
        {
            for (int j = 0; j < 8; j++)
            {
                if (panelState == copyBoard[i, j])
                {
                    value += _value_board[i, j];
                    // A flagged stable cell loses any negative weight and gains 10: weight -12
                    // becomes +10, weight 30 becomes 40.
                    if (isStable[i, j])
                    {
                        if (_value_board[i, j] < 0)
                        {
                            value -= _value_board[i, j];
                        }
                        value += 10;
                    }
                }
            }
        }
        return value;
    }

    /// <summary>
    /// 終盤の評価関数(盤面による評価)
    /// </summary>
    /// <param name="panelState"></param>
    /// <param name="_value_board"></param>
    /// <param name="board"></param>
    /// <param name="putEnableCount"></param>
    /// <param name="putEnableCountEnemy"></param>
    /// <returns></returns>
    float BoardAnalyse(Nullable<bool> panelState, float[,] _value_board, Nullable<bool>[,] board, out int putEnableCount, out int putEnableCountEnemy)
    {
        // Positional score plus mobility: own stones add their weight and opponent stones subtract
        // it, while the out parameters count empty cells where the mover and the opponent could
        // play.
        Nullable<bool> b, w;
        w = false;
        b = true;

        float value = 0;

        putEnableCount = 0;
        putEnableCountEnemy = 0;
        // The stone counts are rebuilt from this board, replacing whatever the live game held.
        gameValue.C_Black = 0;
        gameValue.C_White = 0;

        for (int i = 0; i < 8; i++)
        {
            for (int j = 0; j < 8; j++)
            {
                if (board[i, j] == b)
                {
                    gameValue.C_Black++;
                }
                else if (board[i, j] == w)
                {
                    gameValue.C_White++;
                }

                if (board[i, j] != null)
                {
                    if (panelState == board[i, j])
                    {
                        value += _value_board[i, j];
                    }
                    else
                    {
                        value -= _value_board[i, j];
                    }
                    continue;
                }

                //置ける場所の数
                if (Reverse(i, j, board, false))
                {
                    putEnableCount += 1;
                }

                gameValue.turn++;
                if (Reverse(i, j, board, false))
                {
                    putEnableCountEnemy += 1;
                }
                gameValue.turn--;
            }
        }

        return value;
    }

    string PanelconditionToString(Nullable<bool>[,] panelCondition)
    {
        // Encodes the board as 64 characters in row-major order: n empty, t black, f white.
        Nullable<bool> b;
        b = true;

        string text = string.Empty;

        for (int i = 0; i < 8; i++)
        {
            for (int j = 0; j < 8; j++)
            {
                if (panelCondition[i, j] == null)
                    text += "n";
                else if (panelCondition[i, j] == b) //Black
                    text += "t";
                else //White
                    text += "f";
            }
        }
        return text;
    }

    /// <summary>
    /// 最終局面の評価２回目
    /// </summary>
    /// <param name="panelState"></param>
    /// <param name="_value_board"></param>
    /// <param name="isConsiderStable"></param>
    /// <param name="board"></param>
    /// <returns></returns>
    float Calc_Value(Nullable<bool> panelState, float[,] _value_board, bool isConsiderStable, Nullable<bool>[,] board)
    {
        // Same scoring as the three-argument overload, but on the given board instead of
        // copyBoard.
        float value = 0;

        for (int i = 0; i < 8; i++)
        {
            for (int j = 0; j < 8; j++)
            {
                if (panelState == board[i, j])
                {
                    value += _value_board[i, j];
                    if (isStable[i, j])
                    {
                        if (_value_board[i, j] < 0)
                        {
                            value -= _value_board[i, j];
                        }
                        value += 10;
                    }
                }
            }
        }
        return value;
    }

    float Calc_Value2(Nullable<bool> panelState, float[,] _value_board, bool isConsiderStable, Nullable<bool>[,] board)
    {
        // Own stones add their weight and opponent stones subtract it, with no stability term: own
        // corner 30 with an opponent stone on a -12 cell gives 30 - (-12) = 42.
        float value = 0;

        for (int i = 0; i < 8; i++)
        {
            for (int j = 0; j < 8; j++)
            {
                if (board[i, j] == null)
                    continue;

                if (panelState == board[i, j])
                {
                    value += _value_board[i, j];
                }
                else //敵の石
                {
                    value -= _value_board[i, j];
                }
            }
        }
        return value;
    }

    private void LastMoveClear()
    {
        // Clears every last-move marker so only one cell shows it after PutLastMove.
        for (int i = 0; i < 64; i++)
        {
            panels[i].isLastMove = false;
        }
    }

    void PutLastMove(int panelIndex)
    {
        // Negative indices are pass markers from disksLog and mark nothing.
        if (panelIndex >= 0)
        {
            panels[panelIndex].isLastMove = true;
        }
        else
        {
            return;
        }
    }

    public void Undo()
    {
        // Undo is refused after the game, while any coroutine or situation search runs, or once a
        // hint has been used this turn.
        if (gameValue.isEnd) return;
        if (gameValue.nowCoroutine) return;
        if (situationPrintining) return;
        if (situationPrinted) return;

        // Stones minus 4 equals moves played, since each move adds one stone: the start gives 0
        // and one move gives 1, and both are refused.
        int phaseIndex = gameValue.C_Black + gameValue.C_White - 4;
        if (phaseIndex == 0 || phaseIndex == 1) return;

        if (gameValue.undoCoroutine) return;
        else
        {
            gameValue.undoCoroutine = true;
            StartCoroutine("_Undo");
        }
    }

    /// <summary>
    /// 盤面をひとつ前の盤面にもどす
    /// </summary>
    IEnumerator _Undo()
    {
        // Marks the game as undone, which excludes it from records; each board restore waits one
        // second so the player can follow it.
        gameValue.isUseUndo = true;
        int phaseIndex = gameValue.C_Black + gameValue.C_White - 4;

        CleanUpHintTexts();

        //パスを取り消す
        if (disksLog[disksLog.Count - 1] < 0)
        {
            // Slot phaseIndex - 1 holds the board from before the last move.
            boardLog.UndoLog(phaseIndex - 1, this);
            LastMoveClear();

            disksLog.RemoveAt(disksLog.Count - 1);
            AllPanelApply();

            yield return new WaitForSeconds(1f);

            // Steps back over both the pass and the move, returning to the same colour.
            gameValue.turn -= 2;
            PutJudge(originalBoard, true);

            disksLog.RemoveAt(disksLog.Count - 1);

            // The last-move marker goes to the newest real move, skipping one pass marker if
            // present.
            if (disksLog[disksLog.Count - 1] >= 0)
            {
                PutLastMove(disksLog[disksLog.Count - 1]);
            }
            else
            {
                PutLastMove(disksLog[disksLog.Count - 2]);
            }

            AllPanelApply();
            CountReversi(originalBoard);
        }
        else
        {
            bool isSkip = false;

            // Each loop rolls back two entries, the opponent's reply and the player's own move,
            // restoring the board from the log by the current stone count and stepping turn back
            // once per entry.
            do
            {
                // When the entry before the last is a pass, the first step only steps turn back
                // and drops the entry; the second step restores the board, and the loop repeats so
                // the turn ends with the same side.
                if (disksLog[disksLog.Count - 2] < 0) isSkip = true;
                else isSkip = false;

                phaseIndex = gameValue.C_Black + gameValue.C_White - 4;
                if (!isSkip)
                {
                    boardLog.UndoLog(phaseIndex - 1, this);
                    CountReversi(originalBoard);

                    gameValue.turn--;
                    PutJudge(originalBoard, true);
                    AllPanelApply();

                    yield return new WaitForSeconds(1f);
                }
                else
                {
                    gameValue.turn--;
                    PutJudge(originalBoard, true);
                }

                LastMoveClear();
                disksLog.RemoveAt(disksLog.Count - 1);

                if (!isSkip)
                {
                    PutLastMove(disksLog[disksLog.Count - 1]);
                }
                else
                {
                    PutLastMove(disksLog[disksLog.Count - 2]);
                }

                phaseIndex = gameValue.C_Black + gameValue.C_White - 4;

                boardLog.UndoLog(phaseIndex - 1, this);
                CountReversi(originalBoard);
                gameValue.turn--;

                PutJudge(originalBoard, true);
                AllPanelApply();

                yield return new WaitForSeconds(1f);

                LastMoveClear();
                disksLog.RemoveAt(disksLog.Count - 1);

                if (disksLog.Count > 0)
                {
                    PutLastMove(disksLog[disksLog.Count - 1]);
                }
                AllPanelApply();

                CountReversi(originalBoard);
            } while (isSkip);
        }

        AllPanelApply();
        // Recomputes the hints for the restored position; undoCoroutine stays set, and input stays
        // blocked, until that search finishes.
        SituationPrint(() => { gameValue.undoCoroutine = false; });
    }

    void OnPanelClicked(int index)
    {
        int row = index / 8;
        int col = index % 8;

        // Refuses input while a CPU is thinking, an undo runs or the situation search is still
        // filling the hint values.
        if (gameValue.nowCoroutine) return;
        if (gameValue.undoCoroutine) return;
        if (situationPrintining) return;

        // Only an empty cell flagged in putEnabled is played; anything else returns without
        // touching the board.
        if (originalBoard[row, col] == null && putEnabled[row, col])
        {
            // Hint numbers from the previous position are cleared before the board changes.
            CleanUpHintTexts();

            if (gameValue.turn % 2 == 1)
            {
                originalBoard[row, col] = true; //Black
            }
            else
            {
                originalBoard[row, col] = false; //White
            }

            Reverse(row, col, originalBoard, true);
            gameValue.turn++;
            // The log gets the index before the pass check, so a pass marker always follows the
            // move that caused it.
            disksLog.Add(index);

            if (TsumeStageCreateMode)
            {
                disksLog2.Add(index);
            }

            // Counts still hold the pre-move numbers, so this is the slot for stones after the
            // move minus 4; CPU callers recount the live board first so the slot is right.
            boardLog.TakeLog(gameValue.C_Black + gameValue.C_White - 3, this);
            LastMoveClear();
            PutLastMove(index);
        }
        else
        {
            return;
        }

        // PutJudge refills choice and putEnabled for the side now to move.
        int pCount = PutJudge(originalBoard, true);

        bool skip = false;
        // No reply: turn advances again to pass; if the original mover also has none the game
        // ends, otherwise a -1 marker records the pass.
        if (pCount == 0)
        {
            gameValue.turn++;

            pCount = PutJudge(originalBoard, true);

            if (pCount == 0)
            {
                gameValue.isEnd = true;
            }
            else
            {
                MessageLabel.text = "Skip!";
                StartCoroutine("ShowMessage", 1f);
                disksLog.Add(-1);
                skip = true;
            }
        }

        // Create mode records the value of the chosen move as found by the last SituationPrint, or
        // -1 after a pass.
        if (TsumeStageCreateMode)
        {
            if (skip)
            {
                tsumeEvaluteList.Add(-1);
            }
            else
            {
                for (int i = 0; i < eva_valusList.Count; i++)
                {
                    if (eva_valusList[i].index == index)
                    {
                        tsumeEvaluteList.Add((int)eva_valusList[i].value);
                    }
                }
            }
        }
        // Recount last, since it can set isEnd; Wait then calls Game_Flow, which either ends the
        // game or starts the next turn.
        CountReversi(originalBoard);
        StartCoroutine(Wait());
        AllPanelApply();
    }

    /// <summary>
    /// 盤面のすべてのPanelの表示を更新する
    /// </summary>
    public void AllPanelApply()
    {
        // Each panel redraws itself from the board and flags; empty array slots are skipped.
        foreach (PanelController p in panels)
        {
            if (p != null)
            {
                p.ChangeState();
            }
        }
    }

    IEnumerator Wait()
    {
        // Raising nowCoroutine during the animation pause blocks taps until Game_Flow takes over.
        gameValue.nowCoroutine = true;
        yield return new WaitForSeconds(animationSpeedRate / 2);
        gameValue.nowCoroutine = false;
        Game_Flow();
    }

    IEnumerator ShowMessage(float timer)
    {
        // Shows the message image (used for "Skip!") for the given number of seconds; callers
        // start it by name with the duration.
        showMessageImage.SetActive(true);
        yield return new WaitForSeconds(timer);
        showMessageImage.SetActive(false);
    }

    void CountReversi(Nullable<bool>[,] _board)
    {
        // Counts for the live game: also updates the labels and the end checks.
        CountReversi(_board, false);
    }

    /// <summary>
    /// Recounts both colours from the given board into gameValue; with thinkMode set it only
    /// counts, so searches can reuse it without touching labels or ending the game.
    /// </summary>
    void CountReversi(Nullable<bool>[,] _board, bool thinkMode)
    {
        Nullable<bool> b, w;
        w = false;
        b = true;

        gameValue.C_Black = 0;
        gameValue.C_White = 0;
        int row, col;
        for (int i = 0; i < 64; i++)
        {
            row = i / 8;
            col = i % 8;

            if (_board[row, col] == b) //Black
            {
                gameValue.C_Black++;
            }
            else if (_board[row, col] == w) //White
            {
                gameValue.C_White++;
            }
        }

        if (!thinkMode)
        {
            C_BlackLabel.text = ":" + gameValue.C_Black.ToString();
            C_WhiteLabel.text = ":" + gameValue.C_White.ToString();

            //基本的に終了
            if (gameValue.C_Black + gameValue.C_White == gameValue.gameEndTurn)
            {
                gameValue.isEnd = true;
            }

            //片側全滅で終了
            if (gameValue.C_Black == 0 || gameValue.C_White == 0)
            {
                gameValue.isEnd = true;
            }
        }
    }

    /// <summary>
    /// 着手可能かを判定し、可能だったら選択肢に追加する
    /// </summary>
    /// <param name="_board"></param>
    /// <param name="putEnabledOverWrite"></param>
    /// <returns></returns>
    public int PutJudge(Nullable<bool>[,] _board, bool putEnabledOverWrite)
    {
        // Returns how many empty cells the current mover could play; with putEnabledOverWrite set
        // it also rebuilds putEnabled and choice for the live game.
        int row, col;
        int count = 0;

        if (putEnabledOverWrite)
        {
            choice.Clear();
        }

        for (int i = 0; i < 64; i++)
        {
            row = i / 8;
            col = i % 8;

            //既に石が置いてあったら判定する必要がないので、判定せずに次の判定へ移る
            if (_board[row, col] != null)
            {
                if (putEnabledOverWrite)
                    putEnabled[row, col] = false;
                continue;
            }

            if (Reverse(row, col, _board, false))
            {
                if (putEnabledOverWrite)
                {
                    putEnabled[row, col] = true;
                    choice.Add(i);
                }
                count++;
            }
            else if (putEnabledOverWrite)
            {
                putEnabled[row, col] = false;
            }
        }
        return count;
    }

    bool Reverse(int x, int y, Nullable<bool>[,] _board, bool isReverse)
    {
        // Tests all eight rays from the cell and flips along each ray that closes when isReverse
        // is set. x is the row and y the column; the stone itself is placed by the caller.
        bool hit1 = ReverseCheck(x, y + 1, 0, 1, false, isReverse, _board);
        bool hit2 = ReverseCheck(x, y - 1, 0, -1, false, isReverse, _board);
        bool hit3 = ReverseCheck(x - 1, y, -1, 0, false, isReverse, _board);
        bool hit4 = ReverseCheck(x + 1, y, 1, 0, false, isReverse, _board);
        bool hit5 = ReverseCheck(x - 1, y + 1, -1, 1, false, isReverse, _board);
        bool hit6 = ReverseCheck(x + 1, y + 1, 1, 1, false, isReverse, _board);
        bool hit7 = ReverseCheck(x - 1, y - 1, -1, -1, false, isReverse, _board);
        bool hit8 = ReverseCheck(x + 1, y - 1, 1, -1, false, isReverse, _board);

        if (hit1 || hit2 || hit3 || hit4 || hit5 || hit6 || hit7 || hit8)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Walks one ray: the first call, with flag false, demands an opponent stone next to the cell,
    /// later calls continue over opponent stones until an own stone closes the ray, and empty or
    /// off-board cells fail it.
    /// </summary>
    bool ReverseCheck(int x, int y, int dx, int dy, bool flag, bool isReverse, Nullable<bool>[,] _board)
    {
        //盤面外判定
        if (x < 0 || x > 7 || y < 0 || y > 7)
        {
            return false;
        }

        Nullable<bool> b;

        // An empty cell breaks the ray, so nothing on it is captured.
        if (_board[x, y] == null)
        {
            return false;
        }

        //ターン数により自分の石の色を判定
        if (gameValue.turn % 2 == 1)
        {
            b = true;
        }
        else
        {
            b = false;
        }

        //ひっくり返る判定
        if (flag)
        {
            // An own stone closes the ray and reports success back along the chain.
            if (b == _board[x, y]) //自分の石
            {
                if (isReverse)
                {
                    _board[x, y] = b; //ひっくり返す
                }
                return true;
            }
            else //逆の石
            {
                // When flipping, the far part of the chain is tried first and this stone flips
                // only if the chain closed; a failing chain is walked a second time without
                // flipping, just to return false.
                if (isReverse && ReverseCheck(x + dx, y + dy, dx, dy, true, true, _board))
                {
                    _board[x, y] = b; //ひっくり返す
                    return true;
                }
                else
                {
                    return ReverseCheck(x + dx, y + dy, dx, dy, true, false, _board);
                }
            }
        }

        //一つ目のひっくり返す判定
        if (b != _board[x, y])
        {
            if (isReverse && ReverseCheck(x + dx, y + dy, dx, dy, true, true, _board))
            {
                _board[x, y] = b; //ひっくり返す
                return true;
            }
            else
            {
                return ReverseCheck(x + dx, y + dy, dx, dy, true, false, _board);
            }
        }

        return false;
    }

    /// <summary>
    /// Best move index written by the alpha-beta searches at every level; only the root search's
    /// last write is used to pick a move.
    /// </summary>
    private int bestIndex;

    /// <summary>
    /// 確定石の数を数える
    /// </summary>
    /// <param name="panelState"></param>
    /// <param name="_board"></param>
    /// <returns></returns>
    int _CountIsStable(Nullable<bool> panelState, Nullable<bool>[,] _board)
    {
        // Marks stable cells of panelState on the board and counts only the 36 inner cells; edge
        // cells are flagged for the inner checks but not counted.
        int count = 0;

        // Runs of panelState from each corner along the four edges are flagged first.
        IsStableCheck(0, true, panelState, _board);
        IsStableCheck(0, false, panelState, _board);
        IsStableCheck(7, true, panelState, _board);
        IsStableCheck(7, false, panelState, _board);

        // A completely filled edge line is then flagged in full for panelState's cells.
        IsStableCheck2(0, true, panelState, _board);
        IsStableCheck2(7, true, panelState, _board);

        IsStableCheck2(0, false, panelState, _board);
        IsStableCheck2(7, false, panelState, _board);

        // Inner cells are visited from row 6, col 6 back to row 1, col 1, so each cell can lean on
        // neighbours flagged earlier in the same pass.
        for (int i = 1; i < (7); i++)
        {
            for (int j = 1; j < (7); j++)
            {
                if (_board[7 - i, 7 - j] != panelState)
                    continue;

                if (IsStable(panelState, (7 - i), (7 - j), _board))
                {
                    isStable[7 - i, 7 - j] = true;
                    count += 1;
                }
            }
        }

        return count;
    }

    int CountIsStable(Nullable<bool>[,] _board)
    {
        // Counts for the colour of the current turn.
        Nullable<bool> b;

        //ターン数により自分の石の色を判定
        if (gameValue.turn % 2 == 1)
        {
            b = true; //Black
        }
        else
        {
            b = false; //White
        }

        return _CountIsStable(b, _board);//自分の石の数
    }

    int CountIsStable(Nullable<bool> panelState, Nullable<bool>[,] _board)
    {
        return _CountIsStable(panelState, _board);
    }

    bool IsStable(Nullable<bool> panelState, int _row, int _col, Nullable<bool>[,] _board)
    {
        // A stone is stable when each of its four axes, vertical, horizontal and both diagonals,
        // is settled. Only inner cells reach this method, so the ±1 neighbours stay on the board.
        bool val1 = false, val2 = false, val3 = false, val4 = false;

        // First test: a neighbour on the axis is flagged in isStable, the flag also being compared
        // with panelState.
        if ((isStable[_row - 1, _col] && isStable[_row - 1, _col] == panelState) || (isStable[_row + 1, _col] && isStable[_row + 1, _col] == panelState))
            val1 = true;

        if ((isStable[_row, _col - 1] && isStable[_row, _col - 1] == panelState) || (isStable[_row, _col + 1] && isStable[_row, _col + 1] == panelState))
            val2 = true;

        if ((isStable[_row - 1, _col - 1] && isStable[_row - 1, _col - 1] == panelState) || (isStable[_row + 1, _col + 1] && isStable[_row + 1, _col + 1] == panelState))
            val3 = true;

        if ((isStable[_row - 1, _col + 1] && isStable[_row - 1, _col + 1] == panelState) || (isStable[_row + 1, _col - 1] && isStable[_row + 1, _col - 1] == panelState))
            val4 = true;

        // Second test: a line filled to the board edge in both directions has no empty cell left
        // to play into, which settles that axis.
        if (IsBuried(_row - 1, _col, -1, 0, _board) && IsBuried(_row + 1, _col, 1, 0, _board))
            val1 = true;

        if (IsBuried(_row, _col - 1, 0, -1, _board) && IsBuried(_row, _col + 1, 0, 1, _board))
            val2 = true;

        if (IsBuried(_row - 1, _col - 1, -1, -1, _board) && IsBuried(_row + 1, _col + 1, 1, 1, _board))
            val3 = true;

        if (IsBuried(_row + 1, _col - 1, 1, -1, _board) && IsBuried(_row - 1, _col + 1, -1, 1, _board))
            val4 = true;

        if (val1)
        {
            if (val2)
            {
                if (val3)
                {
                    if (val4)
                    {
                        return true;
                    }
                }
            }
        }
        return false;
    }

    bool IsBuried(int x, int y, int dx, int dy, Nullable<bool>[,] _board)
    {
        // Leaving the board counts as filled, an empty cell fails, and any stone continues the
        // walk: from col 5 along a row with cols 6 and 7 taken it returns true.
        if (x < 0 || x > 7 || y < 0 || y > 7)
        {
            return true;
        }

        if (_board[x, y] == null)
        {
            return false;
        }

        return IsBuried(x + dx, y + dy, dx, dy, _board);
    }

    void IsStableCheck(int index, bool row, Nullable<bool> panelState, Nullable<bool>[,] _board)
    {
        // From each end of the edge line, cells matching panelState are flagged until the first
        // other cell, which is cleared and ends the scan: B, B, W from col 0 flags cols 0 and 1
        // and clears col 2.
        if (row)
        {
            for (int i = 0; i < 8; i++)
            {
                if (_board[index, i] == panelState)
                {
                    isStable[index, i] = true;
                }
                else
                {
                    isStable[index, i] = false;
                    break;
                }
            }

            for (int i = 0; i < 8; i++)
            {
                if (_board[index, 7 - i] == panelState)
                {
                    isStable[index, 7 - i] = true;
                }
                else
                {
                    isStable[index, 7 - i] = false;
                    break;
                }
            }
        }
        else
        {
            for (int i = 0; i < 8; i++)
            {
                if (_board[i, index] == panelState)
                {
                    isStable[i, index] = true;
                }
                else
                {
                    isStable[i, index] = false;
                    break;
                }
            }

            for (int i = 0; i < 8; i++)
            {
                if (_board[7 - i, index] == panelState)
                {
                    isStable[7 - i, index] = true;
                }
                else
                {
                    isStable[7 - i, index] = false;
                    break;
                }
            }
        }
    }

    void IsStableCheck2(int index, bool row, Nullable<bool> panelState, Nullable<bool>[,] _board)
    {
        // Only a line with all eight cells taken is marked: its panelState cells are flagged and
        // the rest cleared; an empty cell anywhere leaves the line unchanged.
        if (row)
        {
            for (int i = 0; i < 8; i++)
            {
                if (_board[index, i] != null)
                {
                    if (i == 7)
                    {
                        for (int j = 0; j < 8; j++)
                        {
                            if (_board[index, j] == panelState)
                            {
                                isStable[index, j] = true;
                            }
                            else
                            {
                                isStable[index, j] = false;
                            }
                        }
                    }
                }
                else
                {
                    break;
                }
            }
        }
        else
        {
            for (int i = 0; i < 8; i++)
            {
                if (_board[i, index] != null)
                {
                    if (i == 7)
                    {
                        for (int j = 0; j < 8; j++)
                        {
                            if (_board[j, index] == panelState)
                            {
                                isStable[j, index] = true;
                            }
                            else
                            {
                                isStable[j, index] = false;
                            }
                        }
                    }
                }
                else
                {
                    break;
                }
            }
        }
    }

    //------

    int SortCompareValue(CompareValue a, CompareValue b)
    {
        // Orders by value, highest first; the cast truncates, so 2.9 against 2.3 differs by 0.6
        // and compares as equal.
        return (int)(b.value - a.value);
    }

    /// <summary>
    /// Best value from the previous SituationPrint; the situation line prints this stored value,
    /// and each run stores its own result for the next.
    /// </summary>
    float back_situationP;
    /// <summary>
    /// True while the hint search runs: OnPanelClicked, Undo and the hint buttons refuse to act
    /// until it clears.
    /// </summary>
    bool situationPrintining;
    /// <summary>
    /// Set once a hint has been used this turn; blocks further hints and undo until
    /// CleanUpHintTexts clears it on the next move.
    /// </summary>
    bool situationPrinted;

    /// <summary>
    /// Runs a depth-3 evaluation of every legal move, fills eva_valusList for the hint buttons,
    /// updates the situation text, then calls finishAction. The option only hides the text.
    /// </summary>
    void SituationPrint(Action finishAction)
    {
        CopyOriginalBoard();

        situationPrintining = true;
        // A new list per run, so HintApply never shows values from an earlier position.
        eva_valusList = new List<CompareValue>();

        int depth = 3;

        // Depth limit 3 means two plies: each legal move and the opponent's best reply, scored by
        // Evaluation_Situation in the mover's terms.
        StartCoroutine(CP_Move_ABE_DeepThink_DomeVer(0f, depth, Evaluation_Situation, HintValueSet, (MaxValue max) =>
        {
            float p = back_situationP;
            // Black to move flips the sign, so positive means black leads.
            if (gameValue.turn % 2 == 1)
            {
                p *= -1;
            }

            if (situationPrintining)
            {
                string text = string.Empty;
                string TeianText = string.Empty;
                if (gameValue.isJapanese == 0)
                {
                    TeianText = p > 0 ? "黒優勢" : "白優勢";
                }
                else
                {
                    TeianText = p > 0 ? "BlackDominance" : "WhiteDominance";
                }

                float absP = Math.Abs(p);
                // Under 15 reads as even; 22.7 for black prints the black-lead text with [22].
                if (absP < 15)
                {
                    text = gameValue.isJapanese != 0 ? "par" : "互角";
                }
                else
                {
                    text = TeianText + " [" + ((int)(absP)).ToString() + "]";
                }

                situationText.text = text;
            }

            // The best move and value become the hint source for HintInput and HintApply.
            eva_bestValue = new CompareValue(max.i, max.v);
            situationPrintining = false;

            // The search rewrote the counts with those of searched positions, so the live board is
            // recounted before anything reads them.
            CountReversi(originalBoard);

            back_situationP = max.v;

            if (finishAction != null)
            {
                finishAction();
            }
        }));
    }

    /// <summary>
    /// CP_Move_ABE_DeepThink_DomeVerの中の評価値更新アクション
    /// </summary>
    /// <param name="index"></param>
    /// <param name="value"></param>
    void HintValueSet(int index, float value)
    {
        // Called once per root move during the situation search; the values arrive in root-move
        // order.
        eva_valusList.Add(new CompareValue(index, value));
    }

    /// <summary>
    /// ヒントボタンを押した時に実行
    /// </summary>
    public void HintInput()
    {
        //セイフティ条件
        if (hintCount <= 0 && videoButton.gameObject.activeSelf && videoHintRest > 0)
        {
            // With no hints left and the video button visible, the ad dialog opens before any
            // other check.
            hintAdMobDialog.gameObject.SetActive(true);
            return;
        }

        //ハザード回避条件
        if (gameValue.isEnd || gameValue.nowCoroutine || gameValue.undoCoroutine || situationPrintining || situationPrinted)
        {
            return;
        }

        // Nothing to show until a situation search has produced values for this position.
        if (eva_valusList == null || eva_valusList.Count <= 0 || eva_bestValue == null)
        {
            return;
        }

        //ユーザー動作情報更新
        situationPrinted = true;

        // situationPrinted was already set, so with no hints left the hint buttons stay locked
        // until the next move.
        if (hintCount <= 0)
        {
            if (videoHintRest > 0)
            {
                hintAdMobDialog.gameObject.SetActive(true);
            }
            return;
        }

        undoButtonFilter.SetActive(true);
        HintApply();
    }

    /// <summary>
    /// ヒント処理
    /// </summary>
    public void HintApply()
    {
        if (TsumeStageMode)
        {
            // Stage mode counts answer uses for the result log and shows the best move from a full
            // search instead of the depth-3 values.
            sendAnswerCount++;

            StartCoroutine(HintThinking());
        }
        else
        {
            eva_PanelList = new List<PanelController>();

            // Every move shows its value; the best one also blinks. Number and backing colours are
            // chosen to contrast for the side to move.
            eva_bestPanel = panels[eva_bestValue.index];
            //上位はすべて表示する
            for (int i = 0; i < eva_valusList.Count; i++)
            {
                PanelController hintPanel = panels[eva_valusList[i].index];
                hintPanel.valueNumberText.text = ((int)(eva_valusList[i].value)).ToString();
                hintPanel.valueNumberText.color = gameValue.turn % 2 == 1 ? Color.white : Color.black;
                hintPanel.hintBackImage.color = gameValue.turn % 2 == 0 ? Color.white : Color.black;

                eva_PanelList.Add(hintPanel);
            }

            eva_bestPanel.valueNumberText.text = ((int)(eva_bestValue.value)).ToString();
            eva_bestPanel.valueNumberText.color = gameValue.turn % 2 == 1 ? Color.white : Color.black;
            eva_bestPanel.hintBackImage.color = gameValue.turn % 2 == 0 ? Color.white : Color.black;

            eva_bestPanel.StopTenmetu();
            eva_bestPanel.StartTenmetu();
        }

        // Stage hints are paid for at the end of HintThinking, after the search succeeds.
        if (!TsumeStageMode) HintFinish();
        newHintButtunCover.SetActive(true);
    }

    /// <summary>
    /// The count is kept at 0 or above.
    /// </summary>
    void HintFinish()
    {
        // The saved count is clamped at 0 after lowering; both counts then redraw the hint button.
        if (hintCount > 0) hintCount -= 1;
        SaveData.HitHaveKey -= 1;
        if (SaveData.HitHaveKey < 0) SaveData.HitHaveKey = 0;
        PlayerPrefs.Save();
        HintTextCountWrite();
    }

    IEnumerator HintThinking()
    {
        // Records that this stage's answer was used, which makes later answer taps skip the
        // confirmation dialog.
        SaveData.AnswerStageRecord(TsumeStageNumber, 1);
        NewHintAndAnswerInitialize();

        Nullable<bool>[,] board = ReversiUtil.CopyBoard(originalBoard);
        int depthMax = 99;

        DeepThinkNode node = new DeepThinkNode();
        int C_Black = 0;
        int C_White = 0;
        ReversiUtil.CountReversi(board, out C_Black, out C_White);
        // The search always starts from black's side.
        Nullable<bool> nowTurn = true;

        hintThinkingFilter.SetActive(true);
        // One frame passes first so the thinking filter is drawn before the search blocks the
        // frame.
        yield return null;
        float value = ReversiAIUtil.DeepThink_CreateNodeTree(board, nowTurn, 0, depthMax, float.MinValue, float.MaxValue, C_Black, C_White, false, node);
        yield return new WaitForSeconds(0.3f);
        hintThinkingFilter.SetActive(false);

        // A value of 0 or less means the search found no win for black; the player sees the
        // not-winnable dialog and no hint is charged.
        if (value <= 0)
        {
            Debug.Log("勝てないので評価不可能");
            NotTsumeDialogOpen();
            yield break;
        }

        List<BoardPosition> bestTe = new List<BoardPosition>();
        BestTeTracker(bestTe, node);
        if (bestTe.Count <= 0)
        {
            Debug.Log("最善手がない");
            NotTsumeDialogOpen();
            yield break;
        }

        bestTe.Reverse();

        BoardPosition bestTePosi = bestTe[0];

        eva_bestPanel = panels[bestTePosi.y * 8 + bestTePosi.x];
        eva_bestPanel.valueNumberText.text = string.Empty;
        eva_bestPanel.valueNumberText.color = gameValue.turn % 2 == 1 ? Color.white : Color.black;
        eva_bestPanel.hintBackImage.color = gameValue.turn % 2 == 0 ? Color.white : Color.black;

        eva_bestPanel.StopTenmetu();
        eva_bestPanel.StartTenmetu();
        HintFinish();
        answerButtunCover.SetActive(true);
    }

    void HintTextCountWrite()
    {
        hintCountText.text = string.Empty + hintCount.ToString();
        // Three or more hints show as MAX; the filter covers the button at zero.
        if (hintCount >= 3)
        {
            hintCountText.text = "MAX";
        }

        hintButtonFilter.gameObject.SetActive(hintCount <= 0);

        // The video button replaces the hint button only while no hints are left and a video hint
        // remains.
        if (hintCount < 1 && videoHintRest > 0)
        {
            videoButton.gameObject.SetActive(true);
        }
        else
        {
            videoButton.gameObject.SetActive(false);
        }
    }

    void NewHintAndAnswerInitialize()
    {
        // The video-hint filter covers the button once either allowance is used up.
        if (oneGameNewHintRest < 1 || todayNewHintRest < 1)
        {
            videoHintFilter.gameObject.SetActive(true);
        }
        else
        {
            videoHintFilter.gameObject.SetActive(false);
        }

        // Stage games offer the answer button, coloured yellow once the answer was used for this
        // stage; other games offer the video hint button.
        if (TsumeStageMode)
        {
            if (SaveData.AnswerStageLoad(TsumeStageNumber) == 1)
            {
                answerText.color = Color.yellow;
            }
            else
            {
                answerText.color = Color.white;
            }

            answerButton.gameObject.SetActive(true);
            newHintButton.gameObject.SetActive(false);
        }
        else
        {
            answerButton.gameObject.SetActive(false);
            newHintButton.gameObject.SetActive(true);
        }
    }

    public void AnswerButton()
    {
        if (gameValue.isEnd || gameValue.nowCoroutine || gameValue.undoCoroutine || situationPrintining || situationPrinted)
        {
            return;
        }

        if (eva_valusList == null || eva_valusList.Count <= 0 || eva_bestValue == null)
        {
            return;
        }

        // A stage whose answer was already used shows it again without the dialog.
        if (SaveData.AnswerStageLoad(TsumeStageNumber) == 1)
        {
            HintApply();
        }
        else
        {
            answerDialog.gameObject.SetActive(true);
        }

        NewHintAndAnswerInitialize();
    }

    public void HintButton()
    {
        if (gameValue.isEnd || gameValue.nowCoroutine || gameValue.undoCoroutine || situationPrintining || situationPrinted)
        {
            return;
        }

        if (eva_valusList == null || eva_valusList.Count <= 0 || eva_bestValue == null)
        {
            return;
        }

        diamondExchangeManagerHint.gameObject.SetActive(true);
    }

    public void DiamondAnswerButton()
    {
        HintApply();
    }

    public void DiamondHintButton()
    {
        HintApply();
    }

    //----App情報の送信----
    public void SendResult(int result)
    {
        // Whole seconds since Awake; senteGote is 1 when the human plays black.
        if (DataNotSend) return;
        int time = (int)(Time.unscaledTime - gameStartTime);
        int senteGote = gameValue.blackPlayer == 0 ? 1 : 0;

        int resultCode = 0;
        int playerPoint = gameValue.blackPlayer == 0 ? gameValue.C_Black : gameValue.C_White;
        int cpPoint = gameValue.blackPlayer == 0 ? gameValue.C_White : gameValue.C_Black;

        if (ReversiSingleton.instance.gameSetupInfo.useSetting)
        {
            // Free play sends the raw result: 0 black won, 1 white won, 2 draw, 3 quit; using undo
            // adds 4.
            resultCode = result;

            if (gameValue.isUseUndo) resultCode += 4;

            ServiceHistory.InsertNormalHistory(Utility.GenerateId, resultCode, time
                                                            , gameValue.blackPlayer, gameValue.whitePlayer
                                                            , gameValue.C_Black, gameValue.C_White, Utility.VersionCode, null, null, null);
        }
        else
        {
            bool forward = senteGote == 1;

            // Stage games convert to the human's view: win 0, loss 1, anything else 2, plus 4
            // after undo; a human playing white whose colour won gives 0.
            if (forward == true && result == 0 || forward == false && result == 1)
                resultCode = 0;
            else if (forward == true && result == 1 || forward == false && result == 0)
                resultCode = 1;
            else
                resultCode = 2;

            if (gameValue.isUseUndo) resultCode += 4;

            if (ReversiSingleton.instance.gameSetupInfo.specialStage)
            {
                ServiceHistory.InsertStageHistory2((int)StageType.鬼神, ReversiSingleton.instance.gameSetupInfo.nowStageNum, Utility.GenerateId, resultCode, time
                                                                , senteGote, playerPoint, cpPoint, Utility.VersionCode, null, null, null);
            }
            else
            {
                ServiceHistory.InsertStageHistory((int)StageType.鬼神, ReversiSingleton.instance.gameSetupInfo.nowStageNum, Utility.GenerateId, resultCode, time
                                                                , senteGote, playerPoint, cpPoint, Utility.VersionCode, null, null, null);
            }
        }
    }

    int RankPointSet()
    {
        // Sums points over levels 1 to 10 for which wins are recorded: base plus base / 2 × win
        // rate - 1, rounded; level 3 with 3 wins and 1 loss gives 40 + 14 = 54.
        int[] levelBP = { 10, 20, 40, 80, 160, 320, 640, 1280, 2560, 5120, 10240 };
        int levelMax = 10;
        float[] levelWinRate = new float[levelMax];
        int point = 0;

        for (int i = 0; i < levelMax; i++)
        {
            float winCount = AchiveManager.GetWinCount(i + 1);
            if (winCount <= 0) continue;

            float loseCount = AchiveManager.GetLoseCount(i + 1);
            levelWinRate[i] = winCount / (winCount + loseCount);

            float bonusPoint = levelBP[i] / 2f * levelWinRate[i] - 1f;
            point += (int)Math.Round((double)(levelBP[i] + bonusPoint));
        }

        return point;
    }

    public static int RankingPointCreate(int level, int winParcent)
    {
        int[] levelBP = { 10, 20, 40, 80, 160, 320, 640, 1280, 2560, 5120, 10240, 20480, 40960, 81920, 163840, 327680, 655380 };

        // level must be 1 to 17, the length of the table; any other value throws
        // IndexOutOfRangeException.
        int basePoint = levelBP[level - 1];

        if (winParcent > 0)
        {
            // winParcent is divided by 1000: level 5 with 750 adds round(160 × 0.75) = 120 for
            // 280. Up to level 10 the bonus is capped at base - 1, so level 2 with 1000 gives 20 +
            // 19 = 39.
            int bonusPoint = (int)(Math.Round(((float)basePoint * (float)winParcent / 1000f)));
            if (bonusPoint >= basePoint && level <= 10) bonusPoint = basePoint - 1;

            basePoint += bonusPoint;
        }

        return basePoint;
    }

    public void ExitGame()
    {
        // Quitting a running game is reported as result 3; a finished game was already reported.
        if (gameValue.isEnd) return;

        int time = (int)(Time.unscaledTime - gameStartTime);
        SendResult(3);
    }
    //----App情報の送信

    /// <summary>
    /// 詰めステージ作成モードで成功した棋譜を保存する
    /// </summary>
    void TsumeStageDataCreate(int blackWin)
    {
        // Saves a finished create-mode game as a stage record when black won, exactly 60
        // evaluations were logged, and the two evaluations at positions 47 and 46 sum to 0 or
        // less; then it reloads the scene for the next try.
        if (!TsumeStageCreateMode) return;

        int limit = 12;

        //難易度設定
        int oyati = 0;

        int _checkMateC = tsumeEvaluteList[(60 - 1) - limit] + tsumeEvaluteList[(60 - 2) - limit];
        if (blackWin == 0 && tsumeEvaluteList.Count == 60 && tsumeEvaluteList[(60 - 1) - limit] + tsumeEvaluteList[(60 - 2) - limit] <= oyati)
        {
            Debug.Log("成功 想定難易度 : " + _checkMateC);
            Debug.Log(checkMeteTeCount[0]);

            ReversiKifu tsumeReversiKifu = new ReversiKifu();

            tsumeReversiKifu = new ReversiKifu(disksLog2, tsumeEvaluteList, limit, 0, blackWin, new int[] { gameValue.blackPlayer, gameValue.whitePlayer });

            // The record is quoted and ends with a comma: moves joined by ':', then '_' and the
            // evaluations, then turn, senteGote, result and both CPU levels.
            string tsumeReversiString = "\"";

            for (int i = 0; i < tsumeReversiKifu.kifuIntList.Count; i++)
            {
                tsumeReversiString += tsumeReversiKifu.kifuIntList[i];

                if (i != tsumeReversiKifu.kifuIntList.Count - 1)
                {
                    tsumeReversiString += ":";
                }
            }

            tsumeReversiString += "_";

            for (int i = 0; i < tsumeReversiKifu.evaluteIntList.Count; i++)
            {
                tsumeReversiString += tsumeReversiKifu.evaluteIntList[i];

                if (i != tsumeReversiKifu.evaluteIntList.Count - 1)
                {
                    tsumeReversiString += ":";
                }
            }

            tsumeReversiString += "_";
            tsumeReversiString += tsumeReversiKifu.turn;
            tsumeReversiString += "_";
            tsumeReversiString += tsumeReversiKifu.senteGote;
            tsumeReversiString += "_";
            tsumeReversiString += tsumeReversiKifu.result;
            tsumeReversiString += "_";
            tsumeReversiString += tsumeReversiKifu.cpuLevel[0];
            tsumeReversiString += ":";
            tsumeReversiString += tsumeReversiKifu.cpuLevel[1];
            tsumeReversiString += "\",";
            string whichText = String.Empty;

            if (blackWin == 0 || blackWin == 1)
            {
                TsumeStageCreateNum += 1;

                //書き込み開始
                StreamWriter sw;
                // Appends one line to a text file under the application data folder.
                sw = new StreamWriter(Application.dataPath + "/_DebugObject/StageData.txt", true); //true=追記 false=上書き
                sw.WriteLine(tsumeReversiString);
                sw.Flush();
                sw.Close();

                whichText = (blackWin == 0) ? " 黒" : " 白";
                Debug.Log("セーブ: " + TsumeStageCreateNum + whichText);
            }
            else
            {
                Debug.Log("失敗");
            }

            // Once the target count is reached the scene stays; otherwise it reloads to build the
            // next game.
            if (TsumeStageCreateNum >= TsumeStageCreateMax)
            {
                Debug.Log("終了");
            }
            else
            {
                SceneChanger.SceneChangeStart(Application.loadedLevelName);
            }

            return;
        }

        Debug.Log("失敗 想定難易度 : " + _checkMateC);
        SceneChanger.SceneChangeStart(Application.loadedLevelName);
    }

    void TsumeCreateRandom()
    {
        Debug.Log("Start Create");
        // 999 sits above any count the filter accepts, so the first positive result sets the
        // minimum.
        checkMateCMin = 999;
        StartCoroutine(TsumeCreate());
    }

    IEnumerator TsumeCreate()
    {
        int tryCount = 0;

        while (TsumeStageCreateNum < TsumeStageCreateMax)
        {
            tryCount++;
            if (tryCount % oneFlameCreateMax == 0)
            {
                Debug.Log("try" + tryCount);
                yield return null;
            }

            // Each try resets gameValue and the boards, sets both sides to level 16, and turns
            // stage mode off.
            skipC = false;
            GameSetting();
            BoardSetting();
            gameValue.blackPlayer = 16;
            gameValue.whitePlayer = 16;
            TsumeStageMode = false;

            string boardString = DataUtil.CreateStagePaturn(64 - nanntezume, false, false, 3);

            if (boardDebug)
            {
                boardString = testBoardData;
            }

            Nullable<bool>[,] panel = DataUtil.CreatePanel(boardString);
            // Positions the generator cannot build, or where the mover has no legal move, are
            // skipped.
            if (panel == null)
            {
                continue;
            }

            if (GetPutJudgeList(panel, false).Count <= 0)
            {
                continue;
            }

            boardLog.TakeLog(0, this);
            CountReversi(panel, true);

            foreach (PanelController p in panels)
            {
                p.Initialize();
            }
            AllPanelApply();

            // Positions with a stone difference of 5 or more are rejected: 33 against 27 is out.
            if (Math.Abs(gameValue.C_Black - gameValue.C_White) >= 5)
            {
                continue;
            }

            float winPoint = 9999999f;
            // With nanntezume 4 this is turn 59, an odd turn, so black moves first; PutJudge
            // refills choice, which the search uses as its fallback.
            gameValue.turn = 62 - nanntezume + 1;
            PutJudge(panel, true);
            boardString = "\"" + boardString + "\",\n";

            // The loop starts the search and moves on without waiting for it.
            StartCoroutine(CP_Move_ABE_DeepThink_CreateMode(panel, boardString, 0.1f, 8, (int checkC, float f, string s) =>
            {
                // Accepted when the winning-leaf count is 0 to checkMateFilterMax and the value is
                // positive; each acceptance appends a line and raises the count that ends the
                // loop.
                if (checkC >= 0 && checkC <= checkMateFilterMax && f > 0)
                {
                    if (TsumeStageCreateNum >= TsumeStageCreateMax)
                    {
                        Debug.Log("終了");
                    }
                    else
                    {
                        StreamWriter sw = new StreamWriter(Application.dataPath + "/_DebugObject/StageData_Sato.txt", true);
                        sw.WriteLine(s);
                        sw.Flush();
                        sw.Close();
                        Debug.Log("成功" + TsumeStageCreateNum);
                        TsumeStageCreateNum++;
                    }
                }

                if (f > 0)
                {
                    if (checkC < checkMateCMin)
                    {
                        checkMateCMin = checkC;
                        Debug.Log("最低値" + checkMateCMin);
                    }
                    else if (checkC == checkMateCMin)
                    {
                        Debug.Log("最低値 k" + checkMateCMin);
                    }
                }
            }));
        }

        Debug.Log("終了");
    }

    public void TsumeStageSelectBack()
    {
        // Returns to the stage-select scene; also used when the tutorial runs out of steps.
        SceneChanger.SceneChangeStart("TsumeStageSelect");
    }

    public void TsumeStageNext()
    {
        // Each attempt costs one life; with none left the dialog opens and nothing changes.
        if (!LifeManager.IsLifeHave())
        {
            lifeNotHaveDialog.gameObject.SetActive(true);
            return;
        }

        LifeManager.LifeUse();
        // The stage number is static, so the reloaded scene opens the next stage.
        TsumeStageNumber++;
        SceneChanger.SceneChangeStart("Main");
    }

    public void TsumeStageRetry()
    {
        if (!LifeManager.IsLifeHave())
        {
            lifeNotHaveDialog.gameObject.SetActive(true);
            return;
        }

        LifeManager.LifeUse();
        SceneChanger.SceneChangeStart("Main");
    }

    /// <summary>
    /// 試合フロー
    /// </summary>
    void Game_Flow()
    {
        if (gameValue.isEnd)
        {
            // The end is processed once per scene even if Game_Flow is called again.
            if (endFinish) return;
            endFinish = true;

            int result = 0;
            Nullable<bool> isWin;
            isWin = null;
            int highest = -1;
            bool clear = false;

            //----詰めモードのステージ結果----
            if (TsumeStageMode)
            {
                if (gameValue.C_Black > gameValue.C_White)
                {
                    result = 0;
                }
                else if (gameValue.C_Black == gameValue.C_White)
                {
                    result = 2;
                }
                else
                {
                    result = 1;
                }

                TsumeStageResult(result != 0 ? false : true);
                return;
            }

            string recordKey = string.Empty;
            int recordValue = 0;

            if (gameValue.C_Black > gameValue.C_White)
            {
                result = 0;
                MessageLabel.text = string.Empty;
                if (gameEndText) gameEndText.text = gameValue.blackWin;

                // Outcomes are stored under keys like "Level3_Win" from the human's view against
                // the CPU level; games that used undo store nothing.
                if (!gameValue.isUseUndo)
                {
                    if (gameValue.blackPlayer == 0 && gameValue.whitePlayer > 0)
                    {
                        recordKey = "Level" + gameValue.whitePlayer + "_Win";
                        highest = gameValue.whitePlayer;
                        isWin = true;

                        // A perfect game: the CPU's colour has no stones left.
                        if (gameValue.C_White <= 0)
                        {
                            clear = true;
                        }
                    }
                    else if (gameValue.blackPlayer > 0 && gameValue.whitePlayer == 0)
                    {
                        recordKey = "Level" + gameValue.blackPlayer + "_Lose";
                        highest = gameValue.blackPlayer;
                        isWin = false;
                    }
                }
            }
            else if (gameValue.C_Black == gameValue.C_White)
            {
                result = 2;
                MessageLabel.text = string.Empty;
                if (gameEndText) gameEndText.text = gameValue.Draw;

                if (!gameValue.isUseUndo)
                {
                    if (gameValue.blackPlayer == 0 && gameValue.whitePlayer > 0)
                    {
                        recordKey = "Level" + gameValue.whitePlayer + "_Draw";
                        highest = gameValue.whitePlayer;
                        isWin = false;
                    }
                    else if (gameValue.blackPlayer > 0 && gameValue.whitePlayer == 0)
                    {
                        recordKey = "Level" + gameValue.blackPlayer + "_Draw";
                        highest = gameValue.blackPlayer;
                        isWin = false;
                    }
                }
            }
            else
            {
                result = 1;
                MessageLabel.text = string.Empty;
                if (gameEndText) gameEndText.text = gameValue.whiteWin;

                if (gameValue.blackPlayer == 0 && gameValue.whitePlayer > 0)
                {
                    recordKey = "Level" + gameValue.whitePlayer + "_Lose";
                    highest = gameValue.whitePlayer;
                    isWin = false;
                }
                else if (gameValue.blackPlayer > 0 && gameValue.whitePlayer == 0)
                {
                    recordKey = "Level" + gameValue.blackPlayer + "_Win";
                    highest = gameValue.blackPlayer;
                    isWin = true;

                    if (gameValue.C_Black <= 0)
                    {
                        clear = true;
                    }
                }
            }

            // Only free play without undo updates records, win and loss counts, battle counts and
            // rankings.
            if (!gameValue.isUseUndo && ReversiSingleton.instance.gameSetupInfo.useSetting)
            {
                recordValue = PlayerPrefs.GetInt(recordKey, 0);
                recordValue = recordValue + 1;
                PlayerPrefs.SetInt(recordKey, recordValue);
                // The achievements count the same games against the CPU.
                if (highest >= 1)
                {
                    if (isWin.Value)
                    {
                        AchiveManager.SetWinCount(highest, AchiveManager.GetWinCount(highest) + 1);
                        // Each win against the CPU counts in the ranking lists.
                        RankingManager.UpdateRankingScore(1, highest);
                    }
                    else if (recordKey.EndsWith("_Lose")) AchiveManager.SetLoseCount(highest, AchiveManager.GetLoseCount(highest) + 1);
                    achiveManager.BattleCount++;
                    if (clear) achiveManager.PerfectCount++;
                }
                // Level 0 counts the games won between two humans.
                else if (gameValue.blackPlayer == 0 && gameValue.whitePlayer == 0 && result != 2) AchiveManager.SetWinCount(0, AchiveManager.GetWinCount(0) + 1);
                PlayerPrefs.Save();
            }

            if (ButtomButtonsRoot) ButtomButtonsRoot.SetActive(false);

            // The end dialog shows its winning form only when the human beat a CPU.
            gameEndDialog.Open(isWin != null && isWin.Value);

            bool stageClear = false;

            // A stage game won by the human marks that stage cleared in the special or normal
            // stage list.
            if (!ReversiSingleton.instance.gameSetupInfo.useSetting)
            {
                if (isWin != null && isWin.Value == true)
                {
                    if (ReversiSingleton.instance.gameSetupInfo.specialStage)
                    {
                        ReversiSpecialStageManager.StageClear = ReversiSingleton.instance.gameSetupInfo.nowStageNum;
                    }
                    else
                    {
                        ReversiCPUStageManager.StageClear = ReversiSingleton.instance.gameSetupInfo.nowStageNum;
                    }
                    stageClear = true;
                }
            }

            // Only acts in create mode, where it decides whether this game is saved.
            TsumeStageDataCreate(result);

            MainManager.ShowInterstitial(InterstitialShowReslt);

            bool isShowRateDialog = false;
            int winLose = 1;
            if (isWin != null && isWin.Value)
            {
                winLose = 0;
            }

            // The server switch picks the review flow: the prefab dialog on a play-count interval,
            // or the in-scene rating dialog once enough games have passed.
            if (ServerKeyGet.ServerReviewActiveJP == 1)
            {
                if (AppRateFlg == 0)
                {
                    playTimes++;
                    int reviewFlg = PlayerPrefs.GetInt("ReviewF", 0);

                    // The interval comes from server values by language and by whether the prompt
                    // has appeared before.
                    if (reviewFlg == 0) RateDialogIntervalTimes = gameValue.isJapanese != 0 ? ServerKeyGet.ServerReviewFirstCountNotJP : ServerKeyGet.ServerReviewFirstCountJP;
                    else RateDialogIntervalTimes = gameValue.isJapanese != 0 ? ServerKeyGet.ServerReviewSecoundCountNotJP : ServerKeyGet.ServerReviewSecoundCountJP;

                    // Shown on a human win when the count is a multiple of the interval (5, 10, …
                    // with 5), no review was given, and no other dialog sits under escapeManeger;
                    // the count then restarts at 0.
                    if (playTimes % RateDialogIntervalTimes == 0 && PlayerPrefs.GetInt("isAppReview", 0) == 0 && escapeManeger.transform.childCount == 0 && winLose == 0)
                    {
                        GameObject a;

                        a = Instantiate(AppReviewDialogPrefab);
                        a.transform.SetParent(escapeManeger.transform, false);
                        PlayerPrefs.SetInt("ReviewF", 1);
                        playTimes = 0;
                        isShowRateDialog = true;
                    }
                }
            }
            else
            {
                if (PlayerPrefs.GetInt("ReviewF", 0) == 0) isShowRateDialog = RateCheck();
            }

            if (winLose == 0)
            {
                // Counts wins toward the guidance dialog.
                SaveData.InductionCount++;
            }

            // The guidance dialog opens the first time a given CPU level is finished, then
            // whenever the win count reaches the server maximum, which resets it; never when a
            // review prompt was just shown.
            if (ServerKeyGet.InductionResult == 0 || winLose == 0)
            {
                if (isShowRateDialog == false && highest >= 1)
                {
                    if (SaveData.InductionCPULoad(highest) == 0)
                    {
                        SaveData.InductionCPURecord(highest, 1);
                        inductionDialog.SetActive(true);
                    }
                    else
                    {
                        if (SaveData.InductionCount >= ServerKeyGet.InductionMaxCount)
                        {
                            SaveData.InductionCount = 0;
                            inductionDialog.SetActive(true);
                        }
                    }
                }
            }

            // The lose button set is used when the human did not win or the CPU level is 4 or
            // more.
            if (winLose == 1 || highest >= 4 || highest == 0)
            {
                loseButtonParent.gameObject.SetActive(true);
                winButtonParent.gameObject.SetActive(false);
            }
            else
            {
                loseButtonParent.gameObject.SetActive(false);
                winButtonParent.gameObject.SetActive(true);
            }

            int time = (int)(Time.unscaledTime - gameStartTime);
            SendResult(result);
        }
        else
        {
            //手番表示
            SituationPrint(() => NextTurnStart());
        }
    }

    private void NextTurnStart()
    {
        // Stage games with a shortened end show the moves left: end 40 with 30 stones down shows
        // 10.
        if (!ReversiSingleton.instance.gameSetupInfo.useSetting && gameValue.gameEndTurn != gameValue.gameEndTurnDefault)
        {
            string text = string.Empty;

            int remain = gameValue.gameEndTurn - (gameValue.C_Black + gameValue.C_White);
            // isJapanese 0 selects Japanese, so the English text is the non-zero branch.
            text = gameValue.isJapanese != 0 ? "After" + remain + "turn" : "あと" + remain + "ターン";

            if (gameValue.turn % 2 == 1)
            {
                MessageLabel.text = gameValue.blackTurn + " " + text;
                Move_ver1(gameValue.blackPlayer);
            }
            else
            {
                MessageLabel.text = gameValue.whiteTurn + " " + text;
                Move_ver1(gameValue.whitePlayer);
            }
        }
        else
        {
            if (gameValue.turn % 2 == 1)
            {
                MessageLabel.text = gameValue.blackTurn;
                Move_ver1(gameValue.blackPlayer);
            }
            else
            {
                MessageLabel.text = gameValue.whiteTurn;
                Move_ver1(gameValue.whitePlayer);
            }
        }
    }

    public void CloseGameEndDialog()
    {
        // Hides the end dialog and shows the area that reopens it; undo stays off after the game.
        gameEndDialog.gameObject.SetActive(false);
        ButtomButtonsRoot.SetActive(true);
        UndoButton.SetActive(false);
        GameEndDialogOpenErea.SetActive(true);
    }

    public void OpenGameEndDialog()
    {
        // Reopens the end dialog only after the game has ended and while it is closed.
        if (gameValue.isEnd)
        {
            if (gameEndDialog.gameObject.activeSelf == false)
            {
                gameEndDialog.Open();
                ButtomButtonsRoot.SetActive(false);
                GameEndDialogOpenErea.SetActive(false);
            }
        }
    }

    public void GoRankingScene()
    {
        SceneChanger.SceneChangeStart("Ranking");
    }

    /// <summary>
    /// Guards Game_Flow's end processing against running twice.
    /// </summary>
    bool endFinish;

    public void DrawDebugButton()
    {
        // Debug mode can force the end of the game at any point.
        if (DebugMode)
        {
            gameValue.isEnd = true;
            Game_Flow();
        }
    }
    [SerializeField]
    private GameObject rateDialog = null;

    bool rateFlg;

    /// <summary>
    /// Both values are stored in PlayerPrefs and read 0 when never set.
    /// </summary>
    public static int AppRateFlg
    { get { return PlayerPrefs.GetInt(AppRateFlgSave); } set { PlayerPrefs.SetInt(AppRateFlgSave, value); } }

    public static int AppRateCount
    { get { return PlayerPrefs.GetInt(AppRateCountSave); } set { PlayerPrefs.SetInt(AppRateCountSave, value); } }

    bool RateCheck()
    {
        // Every call counts a game; the dialog appears once the count reaches the server threshold
        // and the app has not been rated.
        if (rateFlg) return false;

        AppRateCount++;

        if (AppRateFlg == 0 && AppRateCount >= ServerKeyGet.RateDialogShowCount)
        {
            rateDialog.SetActive(true);
            return true;
        }

        return false;
    }

    public static bool RateSelectFlg;

    public void RatePositive()
    {
        // Marks the app as rated so the dialog stops, and raises RateSelectFlg so
        // OnApplicationPause grants one diamond when the player returns.
        AppRateFlg = 1;
        PlayerPrefs.Save();
        rateDialog.SetActive(false);
        RateSelectFlg = true;
        Application.OpenURL("market://details?id=com.obveza.reversibeginner");
    }

    public void RateNegative()
    {
        AppRateFlg = 1;
        PlayerPrefs.Save();
        rateDialog.SetActive(false);
    }

    public void RateNeutral()
    {
        // Resets the count so the dialog returns after another threshold of games.
        AppRateCount = 0;
        PlayerPrefs.Save();
        rateDialog.SetActive(false);
    }

    void RateGift()
    {
    }

    public void RateDebug()
    {
        GameObject a;

        a = Instantiate(AppReviewDialogPrefab);
        a.transform.SetParent(escapeManeger.transform, false);
    }

    void AdSet()
    {
        // Loads the interstitial for the mode and difficulty, hooks the video callbacks, and
        // preloads the AppLovin interstitial if none is cached.
        if (!TsumeStageMode) MainManager.LoadInterstitial();
        else
        {
            if (StageSelectManager.NowDifficulty == StageSelectManager.Difficulty.SuperVeryEasy)
                MainManager.LoadInterstitialStage2Te();
            else
                MainManager.LoadInterstitialStage();
        }

        VideoInitialize();

        if (!AppLovin.HasPreloadedInterstitial())
        {
            AppLovin.PreloadInterstitial();
        }

        Debug.Log("PreloadInterstitial");
    }

    void InterstitialShowReslt(bool result)
    {
        // Invoke calls by method name, so ResultVideoJudge must keep that name; it runs only when
        // the interstitial was not shown.
        if (!result) Invoke("ResultVideoJudge", 0.1f);
    }

    //---リザルトの広告---

    public void VideoShow()
    {
        //ハザード回避条件
        if (gameValue.isEnd || gameValue.nowCoroutine || gameValue.undoCoroutine || situationPrintining || situationPrinted)
        {
            return;
        }

        if (eva_valusList == null || eva_valusList.Count <= 0 || eva_bestValue == null)
        {
            return;
        }

        // Video hints stop once either the per-game or the daily allowance is used up.
        if (oneGameNewHintRest < 1 || todayNewHintRest < 1)
        {
            videoHintNotUse.gameObject.SetActive(true);
            return;
        }

        diamondExchangeManagerHint.gameObject.SetActive(false);

        VideoInitialize();
        // The reward action only raises VideoFlg, which OnApplicationPause turns into a hint when
        // the app resumes.
        SetVideoRiwardEndAction(VideoIncentive);
        ShowVideoRiward();
    }

    public void ResultVideoJudge()
    {
        if (resultVideoShown) return;

        VideoInitialize();

        // Builds a lottery from server weights, with a separate set for stage mode; if they sum to
        // less than 100 the rest goes to value 5.
        int unityWeight = ServerKeyGet.ServerUnityAds1;
        int appLovinWeight = ServerKeyGet.ServerAppLovin1;
        int adColonyWeight = ServerKeyGet.ServerAdColony1;
        int chartBoostWeight = ServerKeyGet.ServerChartboost1;

        if (TsumeStageMode)
        {
            unityWeight = ServerKeyGet.ServerUnityAds3;
            appLovinWeight = ServerKeyGet.ServerAppLovin3;
            adColonyWeight = ServerKeyGet.ServerAdColony3;
            chartBoostWeight = ServerKeyGet.ServerChartboost3;
        }

        int eightyWeight = 0;
        eightyWeight += unityWeight;
        eightyWeight += appLovinWeight;
        eightyWeight += adColonyWeight;
        eightyWeight += chartBoostWeight;

        int twentyWeight = 0;

        if (eightyWeight < 100)
        {
            twentyWeight = 100 - eightyWeight;
        }

        List<int> lottery = new List<int>();

        for (int i = 0, max = unityWeight; i < max; i++)
        {
            lottery.Add(1);
        }

        for (int i = 0, max = appLovinWeight; i < max; i++)
        {
            lottery.Add(2);
        }

        for (int i = 0, max = adColonyWeight; i < max; i++)
        {
            lottery.Add(3);
        }

        for (int i = 0, max = chartBoostWeight; i < max; i++)
        {
            lottery.Add(4);
        }

        for (int i = 0, max = twentyWeight; i < max; i++)
        {
            lottery.Add(5);
        }

        // Weights 30, 20, 10 and 10 give 70 entries plus 30 fives, so value 2, the only one that
        // shows an ad, has a 20% chance.
        int random = UnityEngine.Random.Range(0, lottery.Count);
        int nextVideo = lottery[random];

        switch (nextVideo)
        {
            case 1:
                break;
            case 2:
                AppLovin.ShowInterstitial();
                break;
            case 3:
                break;
            case 4:
                break;
            case 5:
                break;
        }

        resultVideoShown = true;
    }

    void VideoInitialize()
    {
        // Assigning replaces earlier handlers instead of adding to them, so repeated calls do not
        // stack callbacks.
        AdColony.OnVideoFinished = new AdColony.VideoFinishedDelegate(OnVideoFinished);

        ChartboostCustom.RewardAction = null;
        ChartboostCustom.RewardAction = new Action(ChartboostReward);

        ChartboostCustom.CloseAction = null;
        ChartboostCustom.CloseAction = new Action(ChartboostClose);
    }

    [SerializeField]
    private AdmobVideoMediationManager admobVideoManager = null;

    Action adfurikunAction;
    bool adfurikunFlag;

    public void SetVideoRiwardEndAction(Action action)
    {
        // Both providers are given the same action; the first one to finish runs it.
        admobVideoManager.SetAction(action);
        adfurikunAction = action;
    }

    bool chartReward;

    public static bool VideoFlg;

    public void ShowVideoRiward()
    {
        // The server percentage gives the chance to try the first provider: Range(0, 100) returns
        // 0 to 99, so 30 means 30%. If it is not ready, the AdMob video is the fallback.
        if (ServerKeyGet.ServerAdfurikunPercent > UnityEngine.Random.Range(0, 100))
        {
            if (AdfurikunMovieRewardUtility.instance.isPreparedMovieReward())
            {
                AdfurikunMovieRewardUtility.instance.setMovieRewardSrcObject(gameObject);
                Debug.Log("adfuri");
                hintAdMobDialog.gameObject.SetActive(false);
                AdfurikunMovieRewardUtility.instance.playMovieReward();
                return;
            }
        }

        if (admobVideoManager.rewardBasedVideo.IsLoaded())
        {
            hintAdMobDialog.gameObject.SetActive(false);
            admobVideoManager.Show();
        }
    }

    private void MovieRewardCallback(ArrayList vars)
    {
        // vars holds the status as an int, then the app ID and network key as strings.
        AdfurikunMovieRewardUtility.ADF_MovieStatus status = (AdfurikunMovieRewardUtility.ADF_MovieStatus)((int)vars[0]);
        string appID = (string)vars[1];
        string adnetworkKey = (string)vars[2];

        switch (status)
        {
            case AdfurikunMovieRewardUtility.ADF_MovieStatus.PREPARE_SUCCESS:
                break;
            case AdfurikunMovieRewardUtility.ADF_MovieStatus.START_PLAYING:
                break;
            // Only a finished video grants the hint; finish and close both restore portrait
            // orientation.
            case AdfurikunMovieRewardUtility.ADF_MovieStatus.FINISH_PLAYING:
                //ちゃんと視聴完了したらＯＫ
                Screen.orientation = ScreenOrientation.Portrait;
                GetItem();
                VideoFlg = false;
                break;
            case AdfurikunMovieRewardUtility.ADF_MovieStatus.PLAYING_ERROR:
                break;
            case AdfurikunMovieRewardUtility.ADF_MovieStatus.CLOSE:
                Screen.orientation = ScreenOrientation.Portrait;
                break;
        }
    }

    void UnityAdsShow()
    {
        Cross.UnityAdsManager.Show(UnityAdsEnd, null);
    }

    void AppLovinShow()
    {
        // Tries the providers in a fixed order, each later one gated by a server switch and
        // readiness, ending with Unity Ads.
        if (AppLovin.IsIncentInterstitialReady())
        {
            AppLovin.ShowRewardedInterstitial();
            AppLovin.SetUnityAdListener("GameController");
        }
        else if (ServerKeyGet.ServerAdColony2 != 0 && AdColony.StatusForZone(AdColonyManager.ZoneId) == "active")
        {
            AdColonyButton.PlayAVideo();
        }
        else if (ServerKeyGet.ServerChartboost2 != 0 && ChartboostCustom.HasRewardedVideo)
        {
            VideoPlay(true);
            ChartboostCustom.ShowRewardedVideo();
        }
        else
        {
            UnityAdsShow();
        }
    }

    public void AdColonyShow()
    {
        if (AdColony.StatusForZone(AdColonyManager.ZoneId) == "active")
        {
            AdColonyButton.PlayAVideo();
        }
        else if (ServerKeyGet.ServerAppLovin2 != 0 && AppLovin.IsIncentInterstitialReady())
        {
            AppLovin.ShowRewardedInterstitial();
            AppLovin.SetUnityAdListener("GameController");
        }
        else if (ServerKeyGet.ServerChartboost2 != 0 && ChartboostCustom.HasRewardedVideo)
        {
            VideoPlay(true);
            ChartboostCustom.ShowRewardedVideo();
        }
        else
        {
            UnityAdsShow();
        }
    }

    public void ChartBoostShow()
    {
        if (ChartboostCustom.HasRewardedVideo)
        {
            VideoPlay(true);
            ChartboostCustom.ShowRewardedVideo();
        }
        else if (ServerKeyGet.ServerAppLovin2 != 0 && AppLovin.IsIncentInterstitialReady())
        {
            AppLovin.ShowRewardedInterstitial();
            AppLovin.SetUnityAdListener("GameController");
        }
        else if (ServerKeyGet.ServerAdColony2 != 0 && AdColony.StatusForZone(AdColonyManager.ZoneId) == "active")
        {
            AdColonyButton.PlayAVideo();
        }
        else
        {
            UnityAdsShow();
        }
    }

    private void UnityAdsEnd(UnityEngine.Advertisements.ShowResult s)
    {
        GetItem();
    }

    public void onAppLovinEventReceived(string ev)
    {
        // A reward approval grants the hint; a hidden rewarded ad triggers loading the next one.
        if (ev.Contains("REWARDAPPROVEDINFO"))
        {
            GetItem();
        }
        else if (ev.Contains("HIDDENREWARDED"))
        {
            AppLovin.LoadRewardedInterstitial();
        }
    }

    void OnVideoFinished(bool ad_was_shown)
    {
        GetItem();
    }

    void ChartboostReward()
    {
        // The reward can arrive before or after the close event; while the video still plays, the
        // grant waits for ChartboostClose.
        chartReward = true;
        if (!VideoPlaying) GetChartboostReward();
    }

    void ChartboostClose()
    {
        VideoPlay(false);
        if (chartReward) GetChartboostReward();
    }

    void GetChartboostReward()
    {
        // Clears the pending flag first so one reward is granted only once.
        chartReward = false;
        GetItem();
    }

    public static bool VideoPlaying;

    void VideoPlay(bool play)
    {
        VideoPlaying = play;
    }

    void VideoJudge()
    {
        // Builds a two-value lottery: the server boost weight for value 1 and the rest up to 100
        // for value 5.
        int eightyWeight = 0;
        eightyWeight += ServerKeyGet.ServerVideoCoolTimeBoost;

        int twentyWeight = 0;

        if (eightyWeight < 100)
        {
            twentyWeight = 100 - eightyWeight;
        }

        List<int> lottery = new List<int>();

        for (int i = 0, max = eightyWeight; i < max; i++)
        {
            lottery.Add(1);
        }

        for (int i = 0, max = twentyWeight; i < max; i++)
        {
            lottery.Add(5);
        }

        int random = UnityEngine.Random.Range(0, lottery.Count);
        int nextVideo = lottery[random];

        switch (nextVideo)
        {
            case 1:
                break;
            case 5:
                break;
        }
    }

    [SerializeField]
    private UnityEngine.GameObject videoButton = null;

    [SerializeField]
    private UnityEngine.Animator videoHintAnimator = null;

    bool videoShownFlg;

    public void GetItem()
    {
        // Rewards from every provider funnel into this flag; VideoIncentiveCheck applies the hint
        // on the next Update.
        videoShownFlg = true;
    }

    int videoHintRest;

    void VideoIncentiveCheck()
    {
        if (videoShownFlg)
        {
            // HintApply shows the hint and, outside stage mode, ends in HintFinish, which changes
            // nothing when both hint counts are already 0.
            HintApply();
            videoShownFlg = false;

            if (!TsumeStageMode)
            {
                // Outside stage mode each rewarded hint uses up one daily and one per-game
                // allowance and is logged.
                if (SaveData.VideoDayLimitHint > 0) SaveData.VideoDayLimitHint--;
                oneGameNewHintRest--;
                todayNewHintRest--;
                NewHintAndAnswerInitialize();

                if (!DataNotSend)
                    Cross.WebService.Service.InsertOtherCommonHistory((int)LogType.Video, Utility.GenerateId, "Video : Hint", null, 1,
                                                                null, null, null, null, null, null, null, null,
                                                                null, null, null, null, null, null, null, null,
                                                                null, null, null, null, null, null, null, null,
                                                                null, null, null, null,
                                                                Utility.VersionCode, null, null, null);
            }
        }
    }

    void VideoIncentive()
    {
        // Set by the AdMob reward action; the hint follows when the app resumes.
        VideoFlg = true;
    }

    private void OnApplicationPause(bool pause)
    {
        if (pause)
        {
            // Going to the background only stores the time; the pending flags are handled on
            // return.
            pauseStartTime = DateTime.Now;
        }
        else
        {
            if (VideoFlg)
            {
                GetItem();
                VideoFlg = false;
            }

            if (RateSelectFlg)
            {
                // Returning after a positive rating grants one diamond, once.
                SaveData.Diamond++;
                RateSelectFlg = false;
                SoundManager.instance.CallSE((int)SEType.Buy);
            }
        }
    }

    /// <summary>
    /// Empty body, so messages passed here from the searches are discarded.
    /// </summary>
    void LogPrint(string text)
    {
    }

    /// <summary>
    /// 解説用の盤情報を保存するクラス
    /// </summary>
    public class BoardLog
    {
        /// <summary>
        /// Board snapshots by slot: slot n holds the position after n moves from a four-stone
        /// start.
        /// </summary>
        public Nullable<bool>[,,] boardLog;
        public bool[,,] putEnabledLog;
        public bool[,,] isStableLog;

        public BoardLog()
        {
            // 61 slots cover 0 to 60 moves.
            boardLog = new Nullable<bool>[8, 8, 61];
            putEnabledLog = new bool[8, 8, 61];
            isStableLog = new bool[8, 8, 61];
        }

        public void UndoLog(int logIndex, GameController gc)
        {
            // Writes the board, legal mask and stable flags of the slot back into the controller;
            // callers then run PutJudge to rebuild the legal mask for the restored position.
            Debug.Log("logIndex:" + logIndex);
            for (int i = 0; i < 8; i++)
            {
                for (int j = 0; j < 8; j++)
                {
                    gc.originalBoard[i, j] = boardLog[i, j, logIndex];
                    gc.putEnabled[i, j] = putEnabledLog[i, j, logIndex];
                    gc.isStable[i, j] = isStableLog[i, j, logIndex];
                }
            }
        }

        public void TakeLog(int logIndex, GameController gc)
        {
            // Stores only the board cells; the legal-mask and stable logs are not written here.
            for (int i = 0; i < 8; i++)
            {
                for (int j = 0; j < 8; j++)
                {
                    boardLog[i, j, logIndex] = gc.originalBoard[i, j];
                }
            }
        }
    }

    //------
    private IEnumerator CP_Move_ABE_DeepThink_CreateMode(Nullable<bool>[,] board, string boardString, float timer, int depthMax, Action<int, float, string> finish)
    {
        // Same root alpha-beta loop as CP_Move_ABE_DeepThink, run on the given board with
        // DeepThink4 and reporting the winning-leaf count, the value and the board text to finish.
        int checkmateCount = 0;
        float value = 0f;
        MaxValue max = new MaxValue();

        // The depth argument is replaced by nanntezume + 1, so every try searches the same depth
        // whatever the caller passes.
        depthMax = nanntezume + 1;
        gameValue.nowCoroutine = true;

        float Max = 999999999999f;
        float alpha = -Max;
        float beta = Max;

        List<int> choise3 = new List<int>();
        choise3 = GetPutJudgeList(board, false);

        int _bestIndex = 0;
        int depth = 1;

        for (int i = 0; i < choise3.Count && alpha < beta; i++)
        {
            Nullable<bool>[,] copyCopyBoard3 = new Nullable<bool>[8, 8];

            CopyBoard(board, copyCopyBoard3);
            MoveBoard(choise3[i], copyCopyBoard3);

            gameValue.turn++;
            float value3 = DeepThink4(copyCopyBoard3, depth, depthMax, alpha, beta, ref checkmateCount);
            gameValue.turn--;

            if (depth % 2 == 1 && value3 > alpha)
            {
                _bestIndex = choise3[i];
                alpha = value3;
            }
            else if (depth % 2 == 0 && value3 < beta)
            {
                _bestIndex = choise3[i];
                beta = value3;
            }

            bestIndex = _bestIndex;

            yield return new WaitForSeconds(thinkingInterbal);
            thinkingMeter[gameValue.turn % 2].fillAmount = (float)i / choise3.Count;
        }

        value = depth % 2 != 1 ? beta : alpha;

        // The fallback reads choice, which TsumeCreate refilled for this board with PutJudge
        // before starting the search.
        if (choice.Count > 0)
        {
            if (Math.Abs(value) == Max)
            {
                Debug.LogWarning("更新がない");
                max.Update(1, choice[0]);
            }
            else
            {
                max.Update(value, bestIndex);
            }
        }
        thinkingMeter[gameValue.turn % 2].fillAmount = 1f;
        yield return new WaitForSeconds(timer);
        gameValue.nowCoroutine = false;
        thinkingMeter[gameValue.turn % 2].fillAmount = 0f;

        if (finish != null)
        {
            finish.Invoke(checkmateCount, max.v, boardString);
        }
    }

    float Evaluation2_3_CheckMateCountMode(ref int checkMateCount, int depthMax, Nullable<bool>[,] board)
    {
        // Scores a leaf by stone difference times WinPoint in the side-to-move's terms, and counts
        // it when the score is positive and black leads.
        float value = 0f;
        CountReversi(board, true);

        float WinPoint = 9999999f;

        if (gameValue.C_White > gameValue.C_Black)
        {
            // With black to move and 34 black against 30 white the else branch gives +4 × 9999999
            // and the count rises.
            value += gameValue.turn % 2 != 0 ? (gameValue.C_White - gameValue.C_Black) * WinPoint * -1f : (gameValue.C_White - gameValue.C_Black) * WinPoint;
        }
        else
        {
            value += gameValue.turn % 2 != 1 ? (gameValue.C_Black - gameValue.C_White) * WinPoint * -1f : (gameValue.C_Black - gameValue.C_White) * WinPoint;
        }

        if (value > 0 && gameValue.C_Black - gameValue.C_White > 0)
        {
            checkMateCount += 1;
        }

        return value;
    }

    //---Candidate---
    public class Candidate
    {
        public int[,] choices;
        public int length = 30;

        public Candidate(int depth)
        {
            choices = new int[depth, length];
        }
    }

    public class MaxValue
    {
        public float v;
        public int i;
        public bool flag;

        public MaxValue()
        {
            flag = true;
        }

        public void Update(float value, int index)
        {
            if (flag)
            {
                v = value;
                i = index;
                flag = false;
            }
            else if (value > v)
            {
                v = value;
                i = index;
            }
            else if (value == v)
            {
                if (UnityEngine.Random.value <= 0.5f)
                {
                    v = value;
                    i = index;
                }
            }
        }
    }

    /// <summary>
    /// 評価関数(初級) 盤面の数の評価
    /// </summary>
    /// <param name="index"></param>
    /// <param name="board"></param>
    /// <returns></returns>
    float Evaluation(int index, Nullable<bool>[,] board)
    {
        // Plays the move on board for the current turn, then scores the mover's stones on a weight
        // table, adding stable-stone bonuses late in the game.
        float value = 0;

        MoveBoard(index, board);

        // The counts are read as they stand, without a recount; table 3 is used only past 45
        // stones with all four live corners empty.
        if (gameValue.C_Black + gameValue.C_White <= 45 || GetHashiAki() <= 3)
        {
            valueBoard = new ValueBoard(5);
        }
        else
        {
            valueBoard = new ValueBoard(3);
        }

        if (gameValue.turn % 2 == 1)
            value = Calc_Value(true, valueBoard.vb, false, board);
        else //BlackTurn
            value = Calc_Value(false, valueBoard.vb, false, board);

        int isStable = CountIsStable(board);

        // The stable bonus is +1 per stable stone from 40 stones and +3 more from 55: 5 stable
        // stones at 60 stones add 20.
        if (gameValue.C_Black + gameValue.C_White >= 40)
        {
            value += (isStable);
        }

        if (gameValue.C_Black + gameValue.C_White >= 55)
        {
            value += (isStable * 3);
        }

        return value;
    }

    float Evaluation2(int index, Nullable<bool>[,] board)
    {
        // Plays the move, scores it positionally, subtracts the opponent's reply count, and adds
        // the stable count, four times from 40 stones.
        MoveBoard(index, board);
        float value = 0f;

        // Table 5 unless more than 35 stones are down and all four live corners are empty, then
        // table 2.
        if (gameValue.C_Black + gameValue.C_White <= 35 || GetHashiAki() <= 3)
        {
            valueBoard = new ValueBoard(5);
        }
        else
        {
            valueBoard = new ValueBoard(2);
        }

        if (gameValue.turn % 2 == 1)
            value = Calc_Value(true, valueBoard.vb, false, board);
        else
            //BlackTurn
            value = Calc_Value(false, valueBoard.vb, false, board);

        gameValue.turn++;
        List<int> counterChoice = GetPutJudgeList(board, false);
        int putJudgeC = 1 * counterChoice.Count;
        gameValue.turn--;

        value -= putJudgeC;

        int isStable = CountIsStable(board);
        value += isStable;

        if (gameValue.C_Black + gameValue.C_White >= 40)
        {
            value += (isStable * 3);
        }

        return value;
    }

    float Evaluation2_1(int index, Nullable<bool>[,] board)
    {
        // Recounts the given board, then scores own minus opponent weights on table 2 up to 45
        // stones or table 3 after.
        float value = 0f;
        CountReversi(board, true);

        if (gameValue.C_Black + gameValue.C_White <= 45)
        {
            valueBoard = new ValueBoard(2);
        }
        else
        {
            valueBoard = new ValueBoard(3);
        }

        if (gameValue.turn % 2 == 1)
            value += Calc_Value2(true, valueBoard.vb, false, board) * (float)1;
        else
            //BlackTurn
            value += Calc_Value2(false, valueBoard.vb, false, board) * (float)1;

        return value;
    }

    float Evaluation2_2(int index, Nullable<bool>[,] board)
    {
        // Positional score on table 2 while any live corner is empty, then table 3, plus mobility
        // and stability.
        float value = 0f;

        CountReversi(board, true);

        if (GetHashiAki() >= 1)
        {
            valueBoard = new ValueBoard(2);
        }
        else
        {
            valueBoard = new ValueBoard(3);
        }

        float WinPoint = 9999999f;

        // A position where the opponent has no stones left scores WinPoint at once.
        if (gameValue.turn % 2 == 1)
        {
            if (gameValue.C_White <= 0)
            {
                value += WinPoint;
                return value;
            }
            else
            {
                value += Calc_Value2(true, valueBoard.vb, false, board) * (float)1;
            }
        }
        else
        //BlackTurn
        {
            if (gameValue.C_Black <= 0)
            {
                value += WinPoint;
                return value;
            }
            else
            {
                value += Calc_Value2(false, valueBoard.vb, false, board) * (float)1;
            }
        }

        gameValue.turn++;
        List<int> counterChoice = GetPutJudgeList(board, false);
        int putJudgeC = 1 * counterChoice.Count;
        gameValue.turn--;

        List<int> counterChoice2 = GetPutJudgeList(board, false);
        // Mobility weighs 3 per move: 7 own moves against 4 replies adds 9.
        value += (counterChoice2.Count - putJudgeC) * (float)3;

        int isStable = CountIsStable(board);
        value += isStable;

        if (gameValue.C_Black + gameValue.C_White >= 40)
        {
            value += (isStable * 3);
        }

        return value;
    }

    float Evaluation2_3(int depthMax, Nullable<bool>[,] board)
    {
        // Leaf evaluator for the deeper CPU levels; the first parameter is the depth limit passed
        // by DeepThink3.
        float value = 0f;
        CountReversi(board, true);
        float WinPoint = 9999999f;

        // A full board scores the stone difference times WinPoint, signed for the side to move: 40
        // black against 24 white with white to move gives -16 × 9999999. At 32 each it stays 0.
        if (gameValue.C_Black + gameValue.C_White >= 64)
        {
            if (gameValue.C_White >= 33)
            {
                value += gameValue.turn % 2 != 0 ? (gameValue.C_White - gameValue.C_Black) * WinPoint * -1f : (gameValue.C_White - gameValue.C_Black) * WinPoint;
            }
            else if (gameValue.C_Black >= 33)
            {
                value += gameValue.turn % 2 != 1 ? (gameValue.C_Black - gameValue.C_White) * WinPoint * -1f : (gameValue.C_Black - gameValue.C_White) * WinPoint;
            }

            return value;
        }

        if (gameValue.C_Black + gameValue.C_White >= 30)
        {
            // From 30 stones, three times the stable count of the side to move is added when the
            // depth limit is odd and subtracted when it is even.
            int isStable = CountIsStable(board) * 3;

            value += depthMax % 2 != 0 ? isStable : isStable * -1; //isStableは白なので -1
        }

        // A position where the opponent has no stones left scores WinPoint at once.
        if (gameValue.turn % 2 == 1)
        {
            if (gameValue.C_White <= 0)
            {
                value += WinPoint;
                return value;
            }
        }
        else
        {
            if (gameValue.C_Black <= 0)
            {
                value += WinPoint;
                return value;
            }
        }

        // Table 5 while 35 or fewer stones are down or any live corner is empty, otherwise table
        // 3.
        if (gameValue.C_Black + gameValue.C_White <= 35 || GetHashiAki() >= 1)
        {
            valueBoard = new ValueBoard(5);
        }
        else
        {
            valueBoard = new ValueBoard(3);
        }

        if (gameValue.turn % 2 == 1)
            value += Calc_Value2(true, valueBoard.vb, false, board);
        else
            //BlackTurn
            value += Calc_Value2(false, valueBoard.vb, false, board);

        gameValue.turn++;
        List<int> counterChoice = GetPutJudgeList(board, false);
        int putJudgeC = 1 * counterChoice.Count;
        gameValue.turn--;

        List<int> counterChoice2 = GetPutJudgeList(board, false);
        // Mobility weighs 1.5 per move: 6 own moves against 2 replies adds 6.
        value += (counterChoice2.Count - putJudgeC) * (float)1.5;

        return value;
    }

    float Evaluation2_3Test(int depthMax, Nullable<bool>[,] board)
    {
        // Computes exactly what Evaluation2_3 computes.
        float value = 0f;
        CountReversi(board, true);
        float WinPoint = 9999999f;

        if (gameValue.C_Black + gameValue.C_White >= 64)
        {
            if (gameValue.C_White >= 33)
            {
                value += gameValue.turn % 2 != 0 ? (gameValue.C_White - gameValue.C_Black) * WinPoint * -1f : (gameValue.C_White - gameValue.C_Black) * WinPoint;
            }
            else if (gameValue.C_Black >= 33)
            {
                value += gameValue.turn % 2 != 1 ? (gameValue.C_Black - gameValue.C_White) * WinPoint * -1f : (gameValue.C_Black - gameValue.C_White) * WinPoint;
            }
            return value;
        }

        if (gameValue.C_Black + gameValue.C_White >= 30)
        {
            int isStable = CountIsStable(board) * 3;

            value += depthMax % 2 != 0 ? isStable : isStable * -1; //isStableは白なので -1
        }

        if (gameValue.turn % 2 == 1)
        {
            if (gameValue.C_White <= 0)
            {
                value += WinPoint;
                return value;
            }
        }
        else
        {
            if (gameValue.C_Black <= 0)
            {
                value += WinPoint;
                return value;
            }
        }

        if (gameValue.C_Black + gameValue.C_White <= 35 || GetHashiAki() >= 1)
        {
            valueBoard = new ValueBoard(5);
        }
        else
        {
            valueBoard = new ValueBoard(3);
        }

        if (gameValue.turn % 2 == 1)
            value += Calc_Value2(true, valueBoard.vb, false, board);
        else
            //BlackTurn
            value += Calc_Value2(false, valueBoard.vb, false, board);

        gameValue.turn++;
        List<int> counterChoice = GetPutJudgeList(board, false);
        int putJudgeC = 1 * counterChoice.Count;
        gameValue.turn--;

        List<int> counterChoice2 = GetPutJudgeList(board, false);
        value += (counterChoice2.Count - putJudgeC) * (float)1.5;

        return value;
    }

    float Evaluation2_4(int index, Nullable<bool>[,] board)
    {
        // Scores by turn number rather than stone count: from turn 60 only the stone difference
        // counts; otherwise positional weights plus twice the mobility difference from
        // BoardAnalyse.
        float value = 0f;
        float WinPoint = 9999999f;

        if (gameValue.turn >= 60)
        {
            if (gameValue.C_White >= 33)
            {
                value += gameValue.turn % 2 != 0 ? (gameValue.C_White - gameValue.C_Black) * WinPoint * -1f : (gameValue.C_White - gameValue.C_Black) * WinPoint;
            }
            else if (gameValue.C_Black >= 33)
            {
                value += gameValue.turn % 2 != 1 ? (gameValue.C_Black - gameValue.C_White) * WinPoint * -1f : (gameValue.C_Black - gameValue.C_White) * WinPoint;
            }

            return value;
        }

        if (gameValue.turn % 2 == 1)
        {
            if (gameValue.C_White <= 0)
            {
                value += WinPoint;
                return value;
            }
        }
        else
        {
            if (gameValue.C_Black <= 0)
            {
                value += WinPoint;
                return value;
            }
        }

        if (gameValue.turn <= 40 || GetHashiAki() >= 1)
        {
            valueBoard = new ValueBoard(5);
        }
        else
        {
            valueBoard = new ValueBoard(3);
        }

        int putEnableCount = 0;
        int putEnableCountEnemy = 0;
        if (gameValue.turn % 2 == 1)
            value += BoardAnalyse(true, valueBoard.vb, board, out putEnableCount, out putEnableCountEnemy);
        else
            //BlackTurn
            value += BoardAnalyse(false, valueBoard.vb, board, out putEnableCount, out putEnableCountEnemy);

        value += (putEnableCount - putEnableCountEnemy) * 2;

        return value;
    }

    float Evaluation_Situation(int index, Nullable<bool>[,] board)
    {
        // The situation line's evaluator: same shape as Evaluation2_3 without the stable term,
        // with WinPoint 100.
        float value = 0f;

        CountReversi(board, true);

        // With 100 per stone, a finished 40 to 24 board scores ±1600, which SituationPrint prints
        // directly.
        float WinPoint = 100;

        if (gameValue.C_Black + gameValue.C_White >= 64)
        {
            if (gameValue.C_White >= 33)
            {
                value += gameValue.turn % 2 != 0 ? (gameValue.C_White - gameValue.C_Black) * WinPoint * -1f : (gameValue.C_White - gameValue.C_Black) * WinPoint;
            }
            else if (gameValue.C_Black >= 33)
            {
                value += gameValue.turn % 2 != 1 ? (gameValue.C_Black - gameValue.C_White) * WinPoint * -1f : (gameValue.C_Black - gameValue.C_White) * WinPoint;
            }

            return value;
        }

        if (gameValue.turn % 2 == 1)
        {
            if (gameValue.C_White <= 0)
            {
                value += WinPoint;
                return value;
            }
        }
        else
        {
            if (gameValue.C_Black <= 0)
            {
                value += WinPoint;
                return value;
            }
        }

        // Table 2 while 35 or fewer stones are down or any live corner is empty, otherwise table
        // 3.
        if (gameValue.C_Black + gameValue.C_White <= 35 || GetHashiAki() >= 1)
        {
            valueBoard = new ValueBoard(2);
        }
        else
        {
            valueBoard = new ValueBoard(3);
        }

        if (gameValue.turn % 2 == 1)
            value += Calc_Value2(true, valueBoard.vb, false, board);
        else
            //BlackTurn
            value += Calc_Value2(false, valueBoard.vb, false, board);

        gameValue.turn++;
        List<int> counterChoice = GetPutJudgeList(board, false);
        int putJudgeC = 1 * counterChoice.Count;
        gameValue.turn--;

        List<int> counterChoice2 = GetPutJudgeList(board, false);
        value += (counterChoice2.Count - putJudgeC) * (float)1.5;

        return value;
    }

    int GetHashiAki()
    {
        // Counts empty corners of the live board, even when called while a searched board is being
        // scored.
        int _a = 0;
        if (originalBoard[0, 0] == null)//左上
        {
            _a += 1;
        }
        if (originalBoard[0, 7] == null)//右上
        {
            _a += 1;
        }
        if (originalBoard[7, 0] == null)//左下
        {
            _a += 1;
        }
        if (originalBoard[7, 7] == null)//右下
        {
            _a += 1;
        }

        return _a;
    }

    /// <summary>
    /// 盤面を複製する
    /// </summary>
    /// <param name="original"></param>
    /// <param name="copy"></param>
    void CopyBoard(Nullable<bool>[,] original, Nullable<bool>[,] copy)
    {
        // Same row-major copy as CopyOriginalBoard, between any two 8×8 boards.
        Array.Copy(original, copy, original.Length);
    }

    /// <summary>
    /// 引数に合致する盤面をひとつすすめる
    /// </summary>
    /// <param name="index"></param>
    /// <param name="board"></param>
    void MoveBoard(int index, Nullable<bool>[,] board)
    {
        // Flips first and then places the stone for the current turn's colour; no legality check,
        // so callers pass indices from a move list.
        int row = index / 8;
        int col = index % 8;

        Reverse(row, col, board, true);

        if (gameValue.turn % 2 == 1)
            board[row, col] = true; //Black
        else
            board[row, col] = false; //White
    }

    IEnumerator CP_Move_ABE_DeepThink_DomeVer(float timer, int depthMax, Func<int, Nullable<bool>[,], float> EvaluationFunc, Action<int, float> evaUpdateAction, Action<MaxValue> finishAction)
    {
        // Root alpha-beta run for SituationPrint: reports each root move's value through
        // evaUpdateAction and hands the best move to finishAction, leaving the choice of what to
        // play to the caller.
        float value = 0f;
        MaxValue max = new MaxValue();

        CopyOriginalBoard();

        float Max = 999999999999f;
        float alpha = -Max;
        float beta = Max;

        List<int> choise3 = new List<int>();
        choise3 = GetPutJudgeList(copyBoard, false);

        float[] eveValue = new float[choise3.Count];
        int _bestIndex = 0;

        int depth = 1;

        for (int i = 0; i < choise3.Count && alpha < beta; i++)
        {
            Nullable<bool>[,] copyCopyBoard3 = new Nullable<bool>[8, 8];

            CopyBoard(copyBoard, copyCopyBoard3);
            MoveBoard(choise3[i], copyCopyBoard3);

            gameValue.turn++;
            float value3 = DeepThink3(copyCopyBoard3, depth, depthMax, EvaluationFunc, alpha, beta);
            eveValue[i] = value3;
            gameValue.turn--;

            if (depth % 2 == 1 && value3 > alpha)
            {
                _bestIndex = choise3[i];
                alpha = value3;
            }
            else if (depth % 2 == 0 && value3 < beta)
            {
                _bestIndex = choise3[i];
                beta = value3;
            }

            bestIndex = _bestIndex;

            if (evaUpdateAction != null)
            {
                // Values are reported as each root move finishes; HintValueSet collects them for
                // the hint display.
                evaUpdateAction(choise3[i], value3);
            }

            yield return new WaitForSeconds(thinkingInterbal);
        }

        value = depth % 2 != 1 ? beta : alpha;

        // With no legal moves in choice, max stays untouched, so finishAction receives value 0 and
        // index 0.
        if (choice.Count > 0)
        {
            if (Math.Abs(value) == Max)
            {
                Debug.LogWarning("更新がない");
                max.Update(1, choice[0]);
            }
            else
            {
                max.Update(value, bestIndex);
            }
        }

        if (finishAction != null)
        {
            finishAction(max);
        }
    }

    Dictionary<int, Dictionary<string, float>> panelTurnList;

    void PrintPanel(Nullable<bool>[,] panel, float v)
    {
        // Formats the board as text rows, ○ black and ● white, and hands it to LogPrint.
        Nullable<bool> b = true;

        string text = string.Empty;

        for (int i = 0; i < 8; i++)
        {
            for (int j = 0; j < 8; j++)
            {
                if (panel[i, j] == null)
                    text += "  ,";
                else if (panel[i, j] == b) //Black
                    text += "○,";
                else //White
                    text += "●,";
            }
            text += "\n";
        }

        LogPrint("turn" + gameValue.turn + " : value " + v + "\n" + text);
    }

    /// <summary>
    /// チュートリアルの1ステップ
    /// </summary>
    public class TutorialData
    {
        /// <summary>
        /// Decides whether a step opens or closes the tutorial dialog when it starts.
        /// </summary>
        public enum StartType
        {
            DialogOpen = 0,
            DialogClose = 1,
        }

        /// <summary>
        /// Decides what ends a step: the big dialog button, the tap button before a scripted move,
        /// or a delayed CPU move.
        /// </summary>
        public enum NextType
        {
            DialogTap = 0,
            UserEnd = 1,
            CpuEnd = 2,
        }

        public StartType startType;
        public NextType nextType;
        /// <summary>
        /// Index into the tutorial string arrays; markIndex picks one of the on-board marks, -1
        /// meaning none.
        /// </summary>
        public int stringIndex;
        public int markIndex;

        public TutorialData(StartType st, NextType nt, int stringIndex, int markIndex)
        {
            startType = st;
            nextType = nt;
            this.stringIndex = stringIndex;
            this.markIndex = markIndex;
        }
    }

    /// <summary>
    /// 対局の設定と状態
    /// </summary>
    public class GameValue
    {
        /// <summary>
        /// Game state shared by every method: turn parity decides the colour to move, and C_Black
        /// and C_White are rewritten by each recount.
        /// </summary>
        public bool isEnd;
        public bool isUseUndo;
        /// <summary>
        /// Guards against input during CPU thinking, animation pauses and dialogs; OnPanelClicked
        /// refuses moves while it is set.
        /// </summary>
        public bool nowCoroutine;
        public bool undoCoroutine;
        /// <summary>
        /// Starts at 1; odd turns are black's, and passes add an extra step.
        /// </summary>
        public int turn;
        public int C_Black;
        public int C_White;
        /// <summary>
        /// Level 0 is a human; 1 to 16 select a CPU in Move_ver1.
        /// </summary>
        public int blackPlayer;
        public int whitePlayer;
        public int humanValidMove;
        public int cpValidMove;
        public bool blackValidMove;
        public bool whiteValidMove;
        public string blackPlayerName;
        public string whitePlayerName;
        public int isJapanese;
        public bool situationPrint;
        public string blackWin;
        public string Draw;
        public string whiteWin;
        public string blackTurn;
        public string whiteTurn;
        /// <summary>
        /// Total stones at which CountReversi ends the game; stage setups can lower it, and the
        /// default value detects that.
        /// </summary>
        public int gameEndTurn = 64;
        public int gameEndTurnDefault = 64;
        public int boardWidth = 8;
        public int boardHeight = 8;

        public GameValue()
        {
            isEnd = false;
            isUseUndo = false;
            nowCoroutine = false;
            undoCoroutine = false;
            blackValidMove = false;
            whiteValidMove = false;
            // Black moves first.
            turn = 1;
            humanValidMove = PlayerPrefs.GetInt("humanValidMove");
            cpValidMove = PlayerPrefs.GetInt("cpValidMove");
            isJapanese = PlayerPrefs.GetInt("isJapanese");
            // SituationPrint defaults to on: the saved value 0, or no saved value, shows the
            // situation line.
            situationPrint = PlayerPrefs.GetInt("SituationPrint", 0) == 0;

            // Free play reads the saved player levels; stage games take them, and their end stone
            // count, from the setup.
            if (ReversiSingleton.instance.gameSetupInfo.useSetting)
            {
                blackPlayer = PlayerPrefs.GetInt("blackPlayer");
                whitePlayer = PlayerPrefs.GetInt("whitePlayer");
            }
            else
            {
                blackPlayer = ReversiSingleton.instance.gameSetupInfo.blackPlayer;
                whitePlayer = ReversiSingleton.instance.gameSetupInfo.whitePlayer;
                gameEndTurn = ReversiSingleton.instance.gameSetupInfo.gameEndTurn;
            }

            //先手後手のランダム入れ替え
            if (ReversiSingleton.instance.gameSetupInfo.useSetting)
            {
                // With the random-first-move setting saved as 0, colours swap half the time and
                // the swap is saved; special stages always swap half the time.
                if (PlayerPrefs.GetInt("RandomFirstMove", 1) == 0 && UnityEngine.Random.value < 0.5f)
                {
                    int temp = blackPlayer;
                    blackPlayer = whitePlayer;
                    whitePlayer = temp;
                    PlayerPrefs.SetInt("blackPlayer", blackPlayer);
                    PlayerPrefs.SetInt("whitePlayer", whitePlayer);
                }
            }
            else if (ReversiSingleton.instance.gameSetupInfo.specialStage && UnityEngine.Random.value < 0.5f)
            {
                int temp = blackPlayer;
                blackPlayer = whitePlayer;
                whitePlayer = temp;
                PlayerPrefs.SetInt("blackPlayer", blackPlayer);
                PlayerPrefs.SetInt("whitePlayer", whitePlayer);
            }

            // Stage mode overrides both levels: human black, CPU white at level 16.
            if (TsumeStageMode)
            {
                blackPlayer = tsumeBlackPlayer;
                whitePlayer = tsumeWhitePlayer;
            }

            // isJapanese 0 selects Japanese texts, anything else English.
            if (isJapanese == 0)
            {
                blackWin = "黒の勝ち";
                Draw = "引き分け";
                whiteWin = "白の勝ち";
                blackTurn = "黒のターン";
                whiteTurn = "白のターン";
            }
            else
            {
                blackWin = "Black Win";
                Draw = "Draw";
                whiteWin = "White Win";
                blackTurn = "Black's Turn";
                whiteTurn = "White's Turn";
            }

            if (blackPlayer == 0)
            {
                if (isJapanese == 0)
                {
                    blackPlayerName = "プレイヤー";
                }
                else
                {
                    blackPlayerName = "Player";
                }
            }
            else if (isJapanese == 0)
            {
                blackPlayerName = "CPU レベル" + blackPlayer;
            }
            else
            {
                blackPlayerName = "CPU Level." + blackPlayer;
            }

            if (whitePlayer == 0)
            {
                if (isJapanese == 0)
                {
                    whitePlayerName = "プレイヤー";
                }
                else
                {
                    whitePlayerName = "Player";
                }
            }
            else if (isJapanese == 0)
            {
                whitePlayerName = "CPU レベル" + whitePlayer;
            }
            else
            {
                whitePlayerName = "CPU Level." + whitePlayer;
            }

            // Two human players are named only by colour.
            if (blackPlayer == 0 && whitePlayer == 0)
            {
                if (isJapanese == 0)
                {
                    blackPlayerName = "黒";
                    whitePlayerName = "白";
                }
                else
                {
                    blackPlayerName = "Black";
                    whitePlayerName = "White";
                }
            }

            //こちらのタッチ制御
            if (humanValidMove == 0)
            {
                if (blackPlayer == 0)
                    blackValidMove = true;

                if (whitePlayer == 0)
                    whiteValidMove = true;
            }

            //向こう側のタッチ制御
            if (cpValidMove == 0)
            {
                if (blackPlayer > 0)
                    blackValidMove = true;

                if (whitePlayer > 0)
                    whiteValidMove = true;
            }
        }
    }

    /// <summary>
    /// 盤面のマスごとの評価値
    /// </summary>
    public class ValueBoard
    {
        /// <summary>
        /// Weights indexed [row, col] that the evaluators sum per stone.
        /// </summary>
        public float[,] vb;

        public ValueBoard(int index)
        {
            // Indices 1 to 6 pick a table; any other value, such as -1 or 0, falls to all ones,
            // which makes a weighted sum a plain stone count.
            switch (index)
            {
                case 1:
                    vb = new float[,]
                    {
                        { 10, 0, 3, 3, 3, 3, 0, 10 },
                        { 0, 0, 1, 1, 1, 1, 10, 0 },
                        { 3, 1, -1, -1, -1, -1, 1, 3 },
                        { 3, 1, -1, -1, -1, -1, 1, 3 },
                        { 3, 1, -1, -1, -1, -1, 1, 3 },
                        { 3, 1, -1, -1, -1, -1, 1, 3 },
                        { 0, 0, 1, 1, 1, 1, 10, 0 },
                        { 10, 0, 3, 3, 3, 3, 0, 10 }
                    };
                    break;
                case 2:
                    vb = new float[,]
                    {
                        { 30, -12, 0, -1, -1, 0, -12, 30 },
                        { -12, -15, -3, -3, -3, -3, -15, -12 },
                        { 0, -3, 0, -1, -1, 0, -3, 0 },
                        { -1, -3, -1, -1, -1, -1, -3, -1 },
                        { -1, -3, -1, -1, -1, -1, -3, -1 },
                        { 0, -3, 0, -1, -1, 0, -3, 0 },
                        { -12, -15, -3, -3, -3, -3, -15, -12 },
                        { 30, -12, 0, -1, -1, 0, -12, 30 }
                    };
                    break;
                case 3:
                    vb = new float[,]
                    {
                        { 10, 1, 4, 4, 4, 4, 1, 10 },
                        { 1, 1, 1, 1, 1, 1, 1, 1 },
                        { 4, 1, 2, 2, 2, 2, 1, 4 },
                        { 4, 1, 2, 2, 2, 2, 1, 4 },
                        { 4, 1, 2, 2, 2, 2, 1, 4 },
                        { 4, 1, 2, 2, 2, 2, 1, 4 },
                        { 1, 1, 1, 1, 1, 1, 1, 1 },
                        { 10, 1, 4, 4, 4, 4, 1, 10 }
                    };
                    break;
                case 4:
                    vb = new float[,]
                    {
                        { 10, -12, 0, -1, -1, 0, -12, 10 },
                        { -12, -15, -3, -3, -3, -3, -15, -12 },
                        { 0, -3, 0, -1, -1, 0, -3, 0 },
                        { -1, -3, -1, -1, -1, -1, -3, -1 },
                        { -1, -3, -1, -1, -1, -1, -3, -1 },
                        { 0, -3, 0, -1, -1, 0, -3, 0 },
                        { -12, -15, -3, -3, -3, -3, -15, -12 },
                        { 10, -12, 0, -1, -1, 0, -12, 10 }
                    };
                    break;
                case 5:
                    vb = new float[,]
                    {
                        { 300000, -120, 0, -1, -1, 0, -120, 300000 },
                        { -120, -150, -3, -3, -3, -3, -150, -120 },
                        { 0, -3, 0, -1, -1, 0, -3, 0 },
                        { -1, -3, -1, -1, -1, -1, -3, -1 },
                        { -1, -3, -1, -1, -1, -1, -3, -1 },
                        { 0, -3, 0, -1, -1, 0, -3, 0 },
                        { -120, -150, -3, -3, -3, -3, -150, -120 },
                        { 300000, -120, 0, -1, -1, 0, -120, 300000 }
                    };
                    break;
                case 6:
                    vb = new float[,]
                    {
                        { 500, -12, -1, -1, -1, -1, -12, 500 },
                        { -12, -15, -3, -3, -3, -3, -15, -12 },
                        { -1, -1, -1, -1, -1, -1, -1, -1 },
                        { -3, -3, -1, -1, -1, -1, -3, -1 },
                        { -3, -3, -1, -1, -1, -1, -3, -1 },
                        { -1, -1, -1, -1, -1, -1, -1, -1 },
                        { -12, -15, -1, -3, -3, -3, -15, -12 },
                        { 500, -12, -1, -1, -1, -1, -12, 500 }
                    };
                    break;
                default:
                    vb = new float[,]
                    {
                        { 1, 1, 1, 1, 1, 1, 1, 1 },
                        { 1, 1, 1, 1, 1, 1, 1, 1 },
                        { 1, 1, 1, 1, 1, 1, 1, 1 },
                        { 1, 1, 1, 1, 1, 1, 1, 1 },
                        { 1, 1, 1, 1, 1, 1, 1, 1 },
                        { 1, 1, 1, 1, 1, 1, 1, 1 },
                        { 1, 1, 1, 1, 1, 1, 1, 1 },
                        { 1, 1, 1, 1, 1, 1, 1, 1 }
                    };
                    break;
            }
        }
    }
}
