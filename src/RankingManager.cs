/*
 * Keeps the player's daily, weekly and total ranking points per CPU level in PlayerPrefs, submits
 * them with the saved ranking name through RankingService, and shows the server's list for the
 * chosen tab as rows cloned from a template item. Enabling the component either opens the name
 * dialog or submits the points; the submit reply only raises a flag, and the next Update builds
 * the list through GenerateItem. Each tab button calls GenerateItem, which clears the old rows,
 * tags the request with a counter and sends one of six list requests chosen by ranking type and
 * period. DayJudge and UpdateRankingScore are static and work on the stored points without an
 * instance: the first zeroes periods that have ended, the second adds a game's points and
 * resubmits.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using UnityEngine.UI;
using Cross.WebService;
using LitJson;
using System.Text;
using System.Globalization;

public class RankingManager : MonoBehaviour
{
    [SerializeField]
    RankingItem rankingItem = null;
    [SerializeField]
    List<RankingItem> rankingItemList = new List<RankingItem>();
    [SerializeField]
    List<Image> tabBigImageList = new List<Image>();
    [SerializeField]
    Sprite tabBigOnSprite = null;
    [SerializeField]
    Sprite tabBigOffSprite = null;
    [SerializeField]
    List<Image> tabSmallImageList = new List<Image>();
    [SerializeField]
    Sprite tabSmallOnSprite = null;
    [SerializeField]
    Sprite tabSmallOffSprite = null;
    [SerializeField]
    Transform nowLoadingText = null;
    [SerializeField]
    Text userYourNameText = null;
    [SerializeField]
    Text userYourNumberText = null;
    [SerializeField]
    Text userYourCountryText = null;
    [SerializeField]
    Text userScoreText = null;
    [SerializeField]
    InputField inputField = null;
    [SerializeField]
    InputField registerInputField = null;
    /// <summary>
    /// Set by the InsertRanking reply in Set and consumed by Update, which then builds the list for
    /// the current period and clears the flag.
    /// </summary>
    bool generateFlg = false;

    /// <summary>
    /// Zeroed by StartUp and GenerateItem; Update hides the loading text once it is 99 or more.
    /// </summary>
    public static int GenerateCount = 0;
    // Counts the list requests; a reply to any but the latest is dropped.
    int generateRequest;
    const float ViewLimit = 4.45f;

    /// <summary>
    /// The tab selected in the first row; decides which table GenerateItem requests and which big
    /// tab image shows the on sprite.
    /// </summary>
    RankingType rankingType = RankingType.CPUWinScore;
    public enum RankingType
    {
        CPUWinScore,
        Fish
    }

    /// <summary>
    /// Period selected in the second row; GenerateItem stores the period it is asked for here
    /// before sending its request.
    /// </summary>
    DayType dayType = DayType.Daily;
    public enum DayType
    {
        Daily,
        Week,
        Total
    }

    /// <summary>
    /// Vertical distance between rows in the parent's local units; row i sits i * 93 below the
    /// template, so the fourth row (i = 3) is 279 lower.
    /// </summary>
    const float BoardRange = -93f;

    public const string RankingUserNameSave = "RankingUserNameSave";
    /// <summary>
    /// PlayerPrefs.GetString returns an empty string when the key is missing, so an unregistered
    /// player reads as empty, which OnEnable, GenerateItem and UpdateRankingScore each test.
    /// </summary>
    public static string RankingUserName
    {
        get { return PlayerPrefs.GetString(RankingUserNameSave); }
        set { PlayerPrefs.SetString(RankingUserNameSave, value); }
    }

    public const string RankingLastLoginDaySave = "RankingLastLoginDaySave";
    /// <summary>
    /// Holds DateTime.Now in the invariant culture's format, so a change of the device's region
    /// still reads it back.
    /// </summary>
    public static string RankingLastLoginDay
    {
        get { return PlayerPrefs.GetString(RankingLastLoginDaySave); }
        set { PlayerPrefs.SetString(RankingLastLoginDaySave, value); }
    }
    [SerializeField]
    GameObject registerNameDialog = null;

    /// <summary>
    /// Without a saved name the register dialog opens and nothing is sent; NameRegistration later
    /// calls StartUp. With a name, the current points are submitted at once.
    /// </summary>
    void OnEnable()
    {
        if (string.IsNullOrEmpty(RankingUserName))
        {
            registerNameDialog.SetActive(true);
        }
        else
        {
            StartUp();
        }
    }

    /// <summary>
    /// Submits the stored points for the player's highest won CPU level; the list is requested only
    /// after this call replies, through Set and Update. Arguments go week, daily, total, then the
    /// level, and Set is the reply handler.
    /// </summary>
    void StartUp()
    {
        nowLoadingText.gameObject.SetActive(true);
        GenerateCount = 0;
        // Hides the template so only its clones show as rows.
        rankingItem.gameObject.SetActive(false);
        var level = AchiveManager.GetWinMaxLevelWin();
        RankingService.InsertRanking(RankingUserName,
            RankingManager.RankingWeekLoad(level),
            RankingManager.RankingDailyLoad(level),
            RankingManager.RankingTotalLoad(level),
            level, 0, 0, null, null, Set);
    }

    /// <summary>
    /// Reply handler for InsertRanking; it does not build the list itself but sets a flag that the
    /// next Update picks up, and it ignores the reply's contents.
    /// </summary>
    void Set(Cross.JsonOperation a)
    {
        generateFlg = true;
    }

    /// <summary>
    /// Runs every frame: builds the list once after a submit reply, hides the loading text at the
    /// GenerateCount threshold, and redraws the tab highlights from rankingType and dayType, so a
    /// tab change needs no separate UI update.
    /// </summary>
    void Update()
    {
        if (generateFlg)
        {
            GenerateItem(dayType);
            generateFlg = false;
        }

        if (GenerateCount >= 99)
        {
            nowLoadingText.gameObject.SetActive(false);
        }

        for (int i = 0, length = tabBigImageList.Count; i < length; i++)
        {
            if (tabBigImageList[i] == null)
            {
                continue;
            }
            // The enum value doubles as the list index.
            if (i == (int)this.rankingType)
            {
                tabBigImageList[i].sprite = tabBigOnSprite;
            }
            else
            {
                tabBigImageList[i].sprite = tabBigOffSprite;
            }
        }
        for (int i = 0, length = tabSmallImageList.Count; i < length; i++)
        {
            if (tabSmallImageList[i] == null)
            {
                continue;
            }
            if (i == (int)this.dayType)
            {
                tabSmallImageList[i].color = Color.clear;
            }
            else
            {
                // Unselected periods get a dark half-transparent overlay; the selected one is
                // fully transparent.
                tabSmallImageList[i].color = new Color(0.2f, 0.2f, 0.2f, 0.5f);
            }
        }
    }

    /// <summary>
    /// Resets the player summary (rank "-", country, name, empty score), removes old rows, then
    /// sends the list request for rankingType and dt. The reply callback fills the rows, sets the
    /// player's rank if their id appears, and for CPUWinScore shows their locally computed points.
    /// </summary>
    public void GenerateItem(DayType dt)
    {
        // Stored before the request so Update highlights the new period while the reply is
        // pending, and so FinishNameSet reloads this same period.
        this.dayType = dt;
        GenerateCount = 0;

        if(userYourNumberText)
        {
            userYourNumberText.text = "-";
        }

        if (userYourCountryText)
        {
            // Country comes from Utility.CountryCode, shown upper-cased.
            userYourCountryText.text = Utility.CountryCode.ToUpper();
        }

        // An empty name shows the NO NAME placeholder.
        if (string.IsNullOrEmpty(RankingUserName))
        {
            userYourNameText.text = "NO NAME";
        }
        else
        {
            userYourNameText.text = RankingUserName;
        }

        if (userScoreText)
        {
            userScoreText.text = string.Empty;
        }

        string counterString = string.Empty;
        if (this.rankingType == RankingType.CPUWinScore)
        {
            counterString = "pt";
        }
        else
        {
            counterString = "pt";
        }

        bool rankInFlg = false;

        nowLoadingText.gameObject.SetActive(true);

        // Clones from the previous tab are destroyed before the new request, and a reply to an
        // earlier request is dropped, so rows from two tables are never shown together.
        int request = ++generateRequest;
        if (rankingItemList != null || rankingItemList.Count != 0)
        {
            for (int i = 0, length = rankingItemList.Count; i < length; i++)
            {
                Destroy(rankingItemList[i].gameObject);
            }
            rankingItemList = new List<RankingItem>();
        }

        // Six requests, one per tab pair: CPUWinScore uses LoadRankingDaily, LoadRankingWeek and
        // LoadRankingTotal; Fish uses LoadRankingInt02 for Daily, LoadRankingInt01 for Week and
        // LoadRankingInt03 for Total.
        if (this.rankingType == RankingType.CPUWinScore)
        {
            if (this.dayType == DayType.Daily)
            {
                RankingService.LoadRankingDaily
                    ((m) =>
                    {
                        // Drops the reply when a newer GenerateItem has run, when it is missing,
                        // or when its list is null, empty or starts with a null entry; in those
                        // cases the loading text stays shown and the old rows are already gone.
                        if (request != generateRequest || m == null || m.list == null || m.list.Length == 0 || m.list[0] == null)
                        {
                            return;
                        }

                        // The list order is taken as the rank order: entry i is ranked i + 1.
                        for (int i = 0, iMax = m.list.Length; i < iMax; i++)
                        {
                            if (m.list[i] == null)
                            {
                                continue;
                            }

                            // The player's own entry is found by comparing generateId with
                            // Utility.GenerateId, not by name; if it is absent the rank text stays
                            // "-". Suffix by rank: 1 gives "1st", 2 "2nd", 3 "3rd", and any rank
                            // above 3 takes "th", so entry i = 6 reads "7th".
                            if (m.list[i].generateId == Utility.GenerateId)
                            {
                                if (userYourNumberText)
                                {
                                    if (i + 1 == 1)
                                    {
                                        userYourNumberText.text = (i + 1) + "st";
                                    }
                                    if (i + 1 == 2)
                                    {
                                        userYourNumberText.text = (i + 1) + "nd";
                                    }
                                    if (i + 1 == 3)
                                    {
                                        userYourNumberText.text = (i + 1) + "rd";
                                    }
                                    if (i + 1 > 3)
                                    {
                                        userYourNumberText.text = (i + 1) + "th";
                                    }
                                }
                                rankInFlg = true;
                            }

                            //表示制限
                            if (i < 100)
                            {
                                // Only the first 100 entries get a row (i from 0 to 99), while the
                                // player's rank is still looked for further down the list. Each
                                // clone takes the template's parent, scale, x and z, and a y
                                // stepped by BoardRange: entry i = 2 sits 186 below the template.
                                var newItem = Instantiate(rankingItem);
                                newItem.transform.parent = rankingItem.transform.parent;
                                newItem.transform.localScale = rankingItem.transform.localScale;
                                newItem.transform
                                    .localPosition = new Vector3(rankingItem.transform.localPosition.x,
                                                                rankingItem.transform.localPosition.y + i * BoardRange,
                                                                rankingItem.transform.localPosition.z);
                                // Arguments are rank, int01, the daily value, name, update time,
                                // country code and 0; the Week and Total branches pass score and
                                // total in the third place.
                                newItem.Initialize(i + 1, m.list[i].int01.Value, m.list[i].daily.Value, m.list[i].userName, m.list[i].updateDatetime, m.list[i].countryCode, 0);
                                rankingItemList.Add(newItem);
                                newItem.gameObject.SetActive(true);
                            }
                        }

                        // The score shown is worked out locally from the stored daily points for
                        // the highest won level through GameController.RankingPointCreate, not
                        // read from the reply, then followed by "pt".
                        var level = AchiveManager.GetWinMaxLevelWin();
                        var p = GameController.RankingPointCreate(level, RankingManager.RankingDailyLoad(level));

                        if (userScoreText)
                        {
                            userScoreText.text = string.Empty + p + counterString;
                        }

                        // The loading text is hidden only after all rows are built.
                        nowLoadingText.gameObject.SetActive(false);

                        UIPanelReset();

                    });
            }
            // Same steps as the Daily branch but with LoadRankingWeek and the entry's score value
            // in each row.
            if (this.dayType == DayType.Week)
            {
                RankingService.LoadRankingWeek
                    ((m) =>
                    {
                        if(request != generateRequest || m == null || (m.list.Length == 0 || m.list[0] == null))
                        {
                            return;
                        }

                        for (int i = 0, iMax = m.list.Length; i < iMax; i++)
                        {
                            if (m.list[i] == null)
                            {
                                continue;
                            }

                            if (m.list[i].generateId == Utility.GenerateId)
                            {
                                if (userYourNumberText)
                                {
                                    if (i + 1 == 1)
                                    {
                                        userYourNumberText.text = (i + 1) + "st";
                                    }
                                    if (i + 1 == 2)
                                    {
                                        userYourNumberText.text = (i + 1) + "nd";
                                    }
                                    if (i + 1 == 3)
                                    {
                                        userYourNumberText.text = (i + 1) + "rd";
                                    }
                                    if (i + 1 > 3)
                                    {
                                        userYourNumberText.text = (i + 1) + "th";
                                    }
                                }
                                rankInFlg = true;
                            }

                            //表示制限
                            if (i < 100)
                            {
                                var newItem = Instantiate(rankingItem);
                                newItem.transform.parent = rankingItem.transform.parent;
                                newItem.transform.localScale = rankingItem.transform.localScale;
                                newItem.transform
                                    .localPosition = new Vector3(rankingItem.transform.localPosition.x,
                                                                rankingItem.transform.localPosition.y + i * BoardRange,
                                                                rankingItem.transform.localPosition.z);
                                newItem.Initialize(i + 1, m.list[i].int01.Value, m.list[i].score.Value, m.list[i].userName, m.list[i].updateDatetime, m.list[i].countryCode, 0);
                                rankingItemList.Add(newItem);
                                newItem.gameObject.SetActive(true);
                            }
                        }

                        var level = AchiveManager.GetWinMaxLevelWin();
                        // The player score here comes from the stored weekly points for the level.
                        var p = GameController.RankingPointCreate(level, RankingManager.RankingWeekLoad(level));
                        if (userScoreText)
                        {
                            userScoreText.text = string.Empty + p + counterString;
                        }

                        nowLoadingText.gameObject.SetActive(false);

                        UIPanelReset();
                    });
            }
            // Total period: LoadRankingTotal, with the entry's total value in each row.
            if (this.dayType == DayType.Total)
            {
                RankingService.LoadRankingTotal
                    ((m) =>
                    {
                        if (request != generateRequest || m == null || (m.list.Length == 0 || m.list[0] == null))
                        {
                            return;
                        }

                        for (int i = 0, iMax = m.list.Length; i < iMax; i++)
                        {
                            if (m.list[i] == null)
                            {
                                continue;
                            }

                            if (m.list[i].generateId == Utility.GenerateId)
                            {
                                if (userYourNumberText)
                                {
                                    if (i + 1 == 1)
                                    {
                                        userYourNumberText.text = (i + 1) + "st";
                                    }
                                    if (i + 1 == 2)
                                    {
                                        userYourNumberText.text = (i + 1) + "nd";
                                    }
                                    if (i + 1 == 3)
                                    {
                                        userYourNumberText.text = (i + 1) + "rd";
                                    }
                                    if (i + 1 > 3)
                                    {
                                        userYourNumberText.text = (i + 1) + "th";
                                    }
                                }
                                rankInFlg = true;
                            }

                            //表示制限
                            if (i < 100)
                            {
                                var newItem = Instantiate(rankingItem);
                                newItem.transform.parent = rankingItem.transform.parent;
                                newItem.transform.localScale = rankingItem.transform.localScale;
                                newItem.transform
                                    .localPosition = new Vector3(rankingItem.transform.localPosition.x,
                                                                rankingItem.transform.localPosition.y + i * BoardRange,
                                                                rankingItem.transform.localPosition.z);
                                newItem.Initialize(i + 1, m.list[i].int01.Value, m.list[i].total.Value, m.list[i].userName, m.list[i].updateDatetime, m.list[i].countryCode, 0);
                                rankingItemList.Add(newItem);
                                newItem.gameObject.SetActive(true);
                            }
                        }

                        var level = AchiveManager.GetWinMaxLevelWin();
                        // The player score here comes from the stored total points for the level.
                        var p = GameController.RankingPointCreate(level, RankingManager.RankingTotalLoad(level));
                        if (userScoreText)
                        {
                            userScoreText.text = string.Empty + p + counterString;
                        }

                        nowLoadingText.gameObject.SetActive(false);

                        UIPanelReset();
                    });
            }
        }
        else
        {
            // Fish rankings: Daily reads LoadRankingInt02, and the player score text stays empty
            // because no points are computed for this type.
            if (this.dayType == DayType.Daily)
            {
                RankingService.LoadRankingInt02
                    ((m) =>
                    {
                        if (request != generateRequest || m == null || (m.list.Length == 0 || m.list[0] == null))
                        {
                            return;
                        }

                        for (int i = 0, iMax = m.list.Length; i < iMax; i++)
                        {
                            if (m.list[i] == null)
                            {
                                continue;
                            }
                            // Same rank rule as the CPU branches: entry i = 1 gives "2nd".
                            if (m.list[i].generateId == Utility.GenerateId)
                            {
                                if (i + 1 == 1)
                                {
                                    userYourNumberText.text = (i + 1) + "st";
                                }
                                if (i + 1 == 2)
                                {
                                    userYourNumberText.text = (i + 1) + "nd";
                                }
                                if (i + 1 == 3)
                                {
                                    userYourNumberText.text = (i + 1) + "rd";
                                }
                                if (i + 1 > 3)
                                {
                                    userYourNumberText.text = (i + 1) + "th";
                                }
                                rankInFlg = true;
                            }

                            //表示制限
                            if (i < 100)
                            {
                                var newItem = Instantiate(rankingItem);
                                newItem.transform.parent = rankingItem.transform.parent;
                                newItem.transform.localScale = rankingItem.transform.localScale;
                                newItem.transform
                                    .localPosition = new Vector3(rankingItem.transform.localPosition.x,
                                                                rankingItem.transform.localPosition.y + i * BoardRange,
                                                                rankingItem.transform.localPosition.z);
                                // The final argument is 1 for every Fish row and 0 for every
                                // CPUWinScore row; the third value is the entry's score for all
                                // three Fish periods.
                                newItem.Initialize(i + 1, m.list[i].int01.Value, m.list[i].score.Value, m.list[i].userName, m.list[i].updateDatetime, m.list[i].countryCode, 1);
                                rankingItemList.Add(newItem);
                                newItem.gameObject.SetActive(true);
                            }
                        }


                        nowLoadingText.gameObject.SetActive(false);

                        UIPanelReset();

                    });
            }
            // Fish week reads LoadRankingInt01.
            if (this.dayType == DayType.Week)
            {
                RankingService.LoadRankingInt01
                    ((m) =>
                    {
                        if (request != generateRequest || m == null || (m.list.Length == 0 || m.list[0] == null))
                        {
                            return;
                        }

                        for (int i = 0, iMax = m.list.Length; i < iMax; i++)
                        {
                            if (m.list[i] == null)
                            {
                                continue;
                            }

                            if (m.list[i].generateId == Utility.GenerateId)
                            {
                                if (i + 1 == 1)
                                {
                                    userYourNumberText.text = (i + 1) + "st";
                                }
                                if (i + 1 == 2)
                                {
                                    userYourNumberText.text = (i + 1) + "nd";
                                }
                                if (i + 1 == 3)
                                {
                                    userYourNumberText.text = (i + 1) + "rd";
                                }
                                if (i + 1 > 3)
                                {
                                    userYourNumberText.text = (i + 1) + "th";
                                }
                                rankInFlg = true;
                            }

                            //表示制限
                            if (i < 100)
                            {
                                var newItem = Instantiate(rankingItem);
                                newItem.transform.parent = rankingItem.transform.parent;
                                newItem.transform.localScale = rankingItem.transform.localScale;
                                newItem.transform
                                    .localPosition = new Vector3(rankingItem.transform.localPosition.x,
                                                                rankingItem.transform.localPosition.y + i * BoardRange,
                                                                rankingItem.transform.localPosition.z);
                                newItem.Initialize(i + 1, m.list[i].int01.Value, m.list[i].score.Value, m.list[i].userName, m.list[i].updateDatetime, m.list[i].countryCode, 1);
                                rankingItemList.Add(newItem);
                                newItem.gameObject.SetActive(true);
                            }
                        }

                        nowLoadingText.gameObject.SetActive(false);

                        UIPanelReset();
                    });
            }
            // Fish total reads LoadRankingInt03.
            if (this.dayType == DayType.Total)
            {
                RankingService.LoadRankingInt03
                    ((m) =>
                    {
                        if (request != generateRequest || m == null || (m.list.Length == 0 || m.list[0] == null))
                        {
                            return;
                        }

                        for (int i = 0, iMax = m.list.Length; i < iMax; i++)
                        {
                            if (m.list[i] == null)
                            {
                                continue;
                            }

                            if (m.list[i].generateId == Utility.GenerateId)
                            {
                                if (i + 1 == 1)
                                {
                                    userYourNumberText.text = (i + 1) + "st";
                                }
                                if (i + 1 == 2)
                                {
                                    userYourNumberText.text = (i + 1) + "nd";
                                }
                                if (i + 1 == 3)
                                {
                                    userYourNumberText.text = (i + 1) + "rd";
                                }
                                if (i + 1 > 3)
                                {
                                    userYourNumberText.text = (i + 1) + "th";
                                }
                                rankInFlg = true;
                            }

                            //表示制限
                            if (i < 100)
                            {
                                var newItem = Instantiate(rankingItem);
                                newItem.transform.parent = rankingItem.transform.parent;
                                newItem.transform.localScale = rankingItem.transform.localScale;
                                newItem.transform
                                    .localPosition = new Vector3(rankingItem.transform.localPosition.x,
                                                                rankingItem.transform.localPosition.y + i * BoardRange,
                                                                rankingItem.transform.localPosition.z);
                                newItem.Initialize(i + 1, m.list[i].int01.Value, m.list[i].score.Value, m.list[i].userName, m.list[i].updateDatetime, m.list[i].countryCode, 1);
                                rankingItemList.Add(newItem);
                                newItem.gameObject.SetActive(true);
                            }
                        }

                        nowLoadingText.gameObject.SetActive(false);

                        UIPanelReset();
                    });
            }
        }
    }

    /// <summary>
    /// Submits the stored week, daily and total points for cpuLevel under the saved name, in the
    /// same argument order as StartUp, with no reply handler, so the shown list is not refreshed.
    /// </summary>
    public static void InsertRanking(int cpuLevel)
    {
        RankingService.InsertRanking(
            RankingManager.RankingUserName,
            RankingManager.RankingWeekLoad(cpuLevel),
            RankingManager.RankingDailyLoad(cpuLevel),
            RankingManager.RankingTotalLoad(cpuLevel),
            cpuLevel, 0, 0, null, null, null);
    }

    /// <summary>
    /// Switching type always lands on the Daily period; pressing the active type does nothing, so
    /// no duplicate request is sent.
    /// </summary>
    public void FishButton()
    {
        if (this.rankingType == RankingType.Fish)
        {
            return;
        }
        this.rankingType = RankingType.Fish;
        GenerateItem(DayType.Daily);
    }

    /// <summary>
    /// Returns to CPUWinScore, the default type, again starting on Daily.
    /// </summary>
    public void DogButton()
    {
        if (this.rankingType == RankingType.CPUWinScore)
        {
            return;
        }
        this.rankingType = RankingType.CPUWinScore;
        GenerateItem(DayType.Daily);
    }

    /// <summary>
    /// Pressing the active period is ignored; other periods rebuild the list for the current
    /// ranking type.
    /// </summary>
    public void DailyButton()
    {
        if (this.dayType == DayType.Daily)
        {
            return;
        }
        GenerateItem(DayType.Daily);
    }

    public void WeekButton()
    {
        if (this.dayType == DayType.Week)
        {
            return;
        }
        GenerateItem(DayType.Week);
    }

    public void TotalButton()
    {
        if (this.dayType == DayType.Total)
        {
            return;
        }
        GenerateItem(DayType.Total);
    }

    /// <summary>
    /// An empty input does nothing. Otherwise the new name is sent with UpdateName and the loading
    /// text stays up until FinishNameSet; the name is only saved locally once the reply arrives.
    /// </summary>
    public void NameSetButton()
    {
        if (inputField.text.Length <= 0)
        {
        }
        else
        {
            RankingService.UpdateName(inputField.text, FinishNameSet, null, null);
            nowLoadingText.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Saves inputField.text as read when the reply arrives, then reloads the current period so the
    /// summary shows the new name.
    /// </summary>
    void FinishNameSet(Cross.JsonOperation a)
    {
        RankingUserName = inputField.text;
        GenerateItem(this.dayType);
        nowLoadingText.gameObject.SetActive(false);
    }

    /// <summary>
    /// Compares the stored last login with now, zeroes the daily points for every level when the
    /// calendar day has changed and the weekly points when a Monday lies between, then stores now
    /// as the new last login.
    /// </summary>
    public static void DayJudge()
    {
        // On the first run the stored date is set to now, so neither reset happens.
        if (string.IsNullOrEmpty(RankingLastLoginDay))
        {
            RankingLastLoginDay = DateTime.Now.ToString(CultureInfo.InvariantCulture);
        }

        var lastLoginDate = DateTime.Parse(RankingLastLoginDay, CultureInfo.InvariantCulture);
        // Compares dates only, so a later time on the same day does not reset; a login stored for
        // a later day than today does not reset the daily points either.
        if (DateTime.Now.Date > lastLoginDate.Date)
        {
            RankingDailyInitialize();
        }

        // Walks back from today over at most seven days (today and the six before it), stopping at
        // the last login date. If a Monday is passed before reaching it, the weekly points are
        // reset. Example: last login Saturday, now Tuesday. Tuesday and Monday are checked, Monday
        // matches, and the week resets before Sunday and Saturday are reached.
        var now = DateTime.Now;
        // When the last login is seven or more days back the loop never breaks, and since any
        // seven days in a row include a Monday the week always resets.
        for (int i = 0; i < 7; ++i)
        {
            var tmp = new TimeSpan(i, 0, 0, 0);
            var day = (now - tmp).Date;
            if ((now - tmp).Date == lastLoginDate.Date)
            {
                break;
            }

            if ((now - tmp).DayOfWeek == DayOfWeek.Monday)
            {
                RankingWeekInitialize();
            }
        }

        // Written after both checks, so the next call compares against this run.
        RankingLastLoginDay = DateTime.Now.ToString(CultureInfo.InvariantCulture);
    }

    void UIPanelReset()
    {
    }

    /// <summary>
    /// Adds point to the daily, weekly and total values of cpuLevel, writes PlayerPrefs to disk,
    /// then submits the new values if a name is registered. Example: with stored daily 40 and point
    /// 15 the daily value becomes 55.
    /// </summary>
    public static void UpdateRankingScore(int point, int cpuLevel)
    {
        RankingManager.RankingDailyRecord(cpuLevel, RankingManager.RankingDailyLoad(cpuLevel) + point);
        RankingManager.RankingWeekRecord(cpuLevel, RankingManager.RankingWeekLoad(cpuLevel) + point);
        RankingManager.RankingTotalRecord(cpuLevel, RankingManager.RankingTotalLoad(cpuLevel) + point);

        // Saved before the submit so the local values are kept even when nothing is sent.
        PlayerPrefs.Save();

        if (!string.IsNullOrEmpty(RankingUserName))
        {
            InsertRanking(cpuLevel);
        }
    }

    /// <summary>
    /// デイリー
    /// </summary>
    public static void RankingDailyRecord(int cpuLevel, int value)
    {
        // Key is the prefix followed by the level, so cpuLevel 3 writes "RankingDailySave3"; each
        // level keeps its own value.
        const string key = "RankingDailySave";
        PlayerPrefs.SetInt(key + cpuLevel, value);
    }
    public static int RankingDailyLoad(int cpuLevel)
    {
        const string key = "RankingDailySave";
        // A level with no stored key reads 0, the PlayerPrefs.GetInt default.
        return PlayerPrefs.GetInt(key + cpuLevel);
    }

    /// <summary>
    /// 週間
    /// </summary>
    public static void RankingWeekRecord(int cpuLevel, int value)
    {
        // Same scheme as the daily key, with prefix RankingWeekSave.
        const string key = "RankingWeekSave";
        PlayerPrefs.SetInt(key + cpuLevel, value);
    }
    public static int RankingWeekLoad(int cpuLevel)
    {
        const string key = "RankingWeekSave";
        return PlayerPrefs.GetInt(key + cpuLevel);
    }

    /// <summary>
    /// 総合
    /// </summary>
    public static void RankingTotalRecord(int cpuLevel, int value)
    {
        // Same scheme, with prefix RankingTotalSave.
        const string key = "RankingTotalSave";
        PlayerPrefs.SetInt(key + cpuLevel, value);
    }
    public static int RankingTotalLoad(int cpuLevel)
    {
        const string key = "RankingTotalSave";
        return PlayerPrefs.GetInt(key + cpuLevel);
    }

    public static void RankingDailyInitialize()
    {
        // Levels run from 1 to AchiveManager.CpuLevelMax inclusive; a key for any level outside
        // that range is left untouched.
        for (int i = 1; i <= AchiveManager.CpuLevelMax; i++)
        {
            RankingDailyRecord(i, 0);
        }
    }
    public static void RankingWeekInitialize()
    {
        // Called from DayJudge when a Monday has passed since the last login.
        for (int i = 1; i <= AchiveManager.CpuLevelMax; i++)
        {
            RankingWeekRecord(i, 0);
        }
    }
    public static void RankingTotalInitialize()
    {
        // Clears the total points for each level the same way.
        for (int i = 1; i <= AchiveManager.CpuLevelMax; i++)
        {
            RankingTotalRecord(i, 0);
        }
    }

    /// <summary>
    /// Fills the change-name field with the stored name before it is edited.
    /// </summary>
    public void NameChangeWindowOpen()
    {
        inputField.text = RankingUserName;
    }

    /// <summary>
    /// First-time registration: an empty field is ignored; otherwise the name is stored locally
    /// right away, with no UpdateName call unlike NameSetButton, the dialog closes and StartUp
    /// submits points and then loads the list.
    /// </summary>
    public void NameRegistration()
    {
        if (registerInputField.text.Length <= 0)
        {
            return;
        }
        RankingUserName = registerInputField.text;
        registerNameDialog.SetActive(false);
        StartUp();
    }
}
