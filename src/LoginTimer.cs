/*
 * Exposes integer PlayerPrefs entries as static properties, one key per property, so the values
 * persist between sessions. GetInt returns 0 for a key that was never set. The component itself
 * only runs RankingManager.DayJudge, once at start and again each time the app resumes from pause.
 */
using UnityEngine;

public class LoginTimer : MonoBehaviour
{
    const string OneLoginSecondSave = "OneLoginSecondSave";
    public const string OnePlayCountSave = "OnePlayCountSave";
	public const string DailyBestSave = "DailyBestSave";
	const string YearSave = "YearSave";
	const string MonthSave = "MonthSave";
	const string DaySave = "DaySave";
	public const string VideoCoolTimeSave = "VideoCoolTimeSave";
	public const string LifeWatchLimitSave = "LifeWatchLimitSave";

	/// <summary>
	/// Each setter calls only PlayerPrefs.SetInt; nothing in this class calls PlayerPrefs.Save.
	/// </summary>
	public static int OneLoginSecond
	{
        get { return PlayerPrefs.GetInt(OneLoginSecondSave); }
        set { PlayerPrefs.SetInt(OneLoginSecondSave, value); }
	}

    public static int OnePlayCount
    {
        get { return PlayerPrefs.GetInt(OnePlayCountSave); }
        set { PlayerPrefs.SetInt(OnePlayCountSave, value); }
    }

	public static int DailyBest
	{
		get { return PlayerPrefs.GetInt(DailyBestSave); }
		set { PlayerPrefs.SetInt(DailyBestSave, value); }
	}

	public static int Year
	{
		get { return PlayerPrefs.GetInt(YearSave); }
		set { PlayerPrefs.SetInt(YearSave, value); }
	}

	public static int Month
	{
		get { return PlayerPrefs.GetInt(MonthSave); }
		set { PlayerPrefs.SetInt(MonthSave, value); }
	}

	public static int Day
	{
		get { return PlayerPrefs.GetInt(DaySave); }
		set { PlayerPrefs.SetInt(DaySave, value); }
	}

	public static int VideoCoolTime
	{
		get { return PlayerPrefs.GetInt(VideoCoolTimeSave); }
		set { PlayerPrefs.SetInt(VideoCoolTimeSave, value); }
	}

	public static int LifeWatchLimit
	{
		get { return PlayerPrefs.GetInt(LifeWatchLimitSave); }
		set { PlayerPrefs.SetInt(LifeWatchLimitSave, value); }
	}

	/// <summary>
	/// Holds Time.time, the seconds since the app started, and is refreshed every frame.
	/// </summary>
	float time;

	void Start()
	{
        DayJudge();
	}

	void DayJudge()
	{
		// 日付クリア
		RankingManager.DayJudge ();
	}

	void Update()
	{
		time = Time.time;

	}

	void OnApplicationQuit()
	{
	}

	void OnApplicationPause(bool pause)
	{
		// Only resuming (pause false) rechecks the day, so a date change while the app was in the
		// background is caught on return.
		if (pause) {
		} else {
            DayJudge();
        }
	}

	void DataSend()
	{
	}
}
