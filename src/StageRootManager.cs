/*
 * Shows one of two stage panels according to a tab index kept in PlayerPrefs under "RootTab",
 * which defaults to 1. Start calls Select, which hides every panel and dims every button cover,
 * then shows the chosen panel, sets the background and tab-button sprites, and fills the title and
 * tab-button texts. The texts come from the Japanese arrays when the "isJapanese" pref is 0 or
 * missing, otherwise from the English ones. ChengeTab stores a new index and calls Select again.
 */
using UnityEngine;
using UnityEngine.UI;

public class StageRootManager : MonoBehaviour
{

    [SerializeField]
    private ReversiStageManager[] reversiStageManager;
    [SerializeField]
    private Sprite[] backSprite;
    [SerializeField]
    private Sprite[] tabButtonSprite;

    [SerializeField]
    private Image backGround;
    [SerializeField]
    private Image tabButton;

    [SerializeField]
    Text mainText;
    [SerializeField]
    Text tabChengeText;

    string[] tabStringJP = new[] { "通常ステージ", "特殊ステージ" };
    string[] tabStringNotJP = new[] { "NormalStage", "SpecialStage" };
    string GetMainTex()
    {
        if (PlayerPrefs.GetInt("isJapanese") == 0)
        {
            // The text arrays hold two entries, so only tab indexes 0 and 1 are valid here and in
            // GetTabChengeText.
            return tabStringJP[SelectTab];
        }
        else
        {
            return tabStringNotJP[SelectTab];
        }
    }

    string[] tabButtonStringJP = new[] { "通常", "特殊" };
    string[] tabButtonStringNotJP = new[] { "Normal", "Special" };

    [SerializeField]
    Image[] buttonCover;

    /// <summary>
    /// Static and backed by PlayerPrefs, so every instance reads the same value, and each write is
    /// saved straight away.
    /// </summary>
    public static int SelectTab
    {
        get
        {
            return PlayerPrefs.GetInt("RootTab", 1);
        }

        set
        {
            PlayerPrefs.SetInt("RootTab", value);
            PlayerPrefs.Save();
        }
    }

    // Use this for initialization
    void Start()
    {
        Select();
    }

    void Select()
    {
        // The loop indexes buttonCover by the panel count, so it needs at least as many covers as
        // there are panels.
        for (int i = 0; i < reversiStageManager.Length; i++)
        {
            reversiStageManager[i].gameObject.SetActive(false);
            buttonCover[i].color = new Color(0, 0, 0, 0.5f);
        }
        reversiStageManager[SelectTab].gameObject.SetActive(true);
        backGround.sprite = backSprite[SelectTab];
        // tabButton and tabChengeText are optional; when unassigned, their update is skipped.
        if (tabButton )
        {
            tabButton.sprite = tabButtonSprite[SelectTab];
        }
        // The chosen tab's cover is almost transparent at alpha 0.01, while every other tab stays
        // dimmed at 0.5.
        buttonCover[SelectTab].color = new Color(0, 0, 0, 0.01f);
        mainText.text = GetMainTex();
        if (tabChengeText)
        {
            tabChengeText.text = GetTabChengeText();
        }
    }

    public void ChengeTab(int index)
    {
        if (index == SelectTab)
        {
            return;
        }
        SelectTab = index;
        Select();
    }

    public void ChengeTab()
    {
        // Switches from 0 to 1; any other stored index goes to 0.
        ChengeTab(SelectTab == 0 ? 1 : 0);
    }

    public string GetTabChengeText()
    {
        if (PlayerPrefs.GetInt("isJapanese") == 0)
        {
            return tabButtonStringJP[SelectTab];
        }
        else
        {
            return tabButtonStringNotJP[SelectTab];
        }
    }
}
