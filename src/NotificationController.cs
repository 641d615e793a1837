/*
 * Schedules up to three Android local notifications when the app pauses or quits, and cancels them
 * on start and on resume. Each notification has a pair of entries in Parameters; the second entry
 * of the pair is used when MultipleLanguage.Language is 1. Delays are worked out in seconds from
 * saved and server values and passed on in milliseconds.
 */
using System;
using UnityEngine;

/// <summary>
/// ローカル通知管理
/// </summary>
public class NotificationController : MonoBehaviour
{
	/// <summary>
	/// SetNotification reads these by index in the pairs 0-1, 2-3 and 4-5, and both entries of a
	/// pair carry the same id.
	/// </summary>
	private readonly Cross.Android.Notification.Parameter[] Parameters = new Cross.Android.Notification.Parameter[] {
		new Cross.Android.Notification.Parameter(0, "くじが引けるよ！", "リバーシ", "くじが引けるよ！", 0L),
		new Cross.Android.Notification.Parameter(0, "くじが引けるよ！", "リバーシ", "くじが引けるよ！", 0L),
		new Cross.Android.Notification.Parameter(1, "リバーシを遊びませんか？", "リバーシ", "リバーシを遊びませんか？", 0L),
		new Cross.Android.Notification.Parameter(1, "リバーシを遊びませんか？", "リバーシ", "リバーシを遊びませんか？", 0L),
		new Cross.Android.Notification.Parameter(2, "ライフが回復しました！", "リバーシ", "ライフが回復しました！", 0L),
		new Cross.Android.Notification.Parameter(2, "ライフが回復しました！", "リバーシ", "ライフが回復しました！", 0L),
	};

	void Start()
	{
		InitNotification();
	}

	void SetNotification()
	{
		if (Parameters == null && Parameters.Length <= 0) {
			return;
		}

		// 神予告
		{
			Cross.Android.Notification.Parameter param = Parameters[0];
			if (MultipleLanguage.Language == 1 && Parameters.Length >= 1) {
				param = Parameters[1];
			}
			// Time left until the saved DivineTime plus ServerNewDivineTime seconds; e.g. a saved
			// time ten minutes ago with a 3600-second wait leaves 3000 s, scheduled as 3000000 ms,
			// while a time already passed skips scheduling.
			TimeSpan timeSpan = DateTime.Parse(SaveData.DivineTime, System.Globalization.CultureInfo.InvariantCulture) + new TimeSpan(0, 0, 0, ServerKeyGet.ServerNewDivineTime) - System.DateTime.Now;
			float timeSecond = (float)timeSpan.TotalSeconds;
			if (SaveData.NoticeDivine == 1 && timeSecond > 0.0f && param != null) {
				float second = -1.0f;
				second = timeSecond;
				long timeSchedule = (long)(second * 1000.0f);
				Cross.Android.Notification.SetNotificationSchedule(param.id, param.ticker, param.title, param.text, timeSchedule);
			}
		}
		// 離脱通知
		{
			Cross.Android.Notification.Parameter param = Parameters[2];
			param.text = ServerKeyGet.ServerNewRetrunMessage;
			if (MultipleLanguage.Language == 1 && Parameters.Length >= 1) {
				param = Parameters[3];
			}
			if (SaveData.NoticeReturn == 1 && param != null) {
				float second = ServerKeyGet.ServerNewReturnTime;
				long timeSchedule = (long)(second * 1000.0f);
				Cross.Android.Notification.SetNotificationSchedule(param.id, param.ticker, param.title, param.text, timeSchedule);
			}
		}
		// 回復通知
		{
			Cross.Android.Notification.Parameter param = Parameters[4];
			if (MultipleLanguage.Language == 1 && Parameters.Length >= 1) {
				param = Parameters[5];
			}
			if (SaveData.NoticeLife == 1 && param != null && !LifeManager.IsLifeMax()) {
				// Whole missing units beyond the one in progress, times the repair time, plus what
				// remains on the current unit; e.g. LifeMax 5, Life 2, repair 600, rest 120 gives
				// 2*600+120 = 1320 s.
				float second = SaveData.LifeMax - SaveData.Life - 1;
				second *= ServerKeyGet.ServerNewLifeRepairTime;
				second += LifeManager.RestTime();
				long timeSchedule = (long)(second * 1000.0f);
				Cross.Android.Notification.SetNotificationSchedule(param.id, param.ticker, param.title, param.text, timeSchedule);
			}
		}
	}

	void InitNotification()
	{
		// 通知クリア
		Cross.Android.Notification.CancelNotificationAll();
		// Cancels schedules by index 0 to 5, which covers the ids 0, 1 and 2 used by the entries.
		for (int i = 0, _count = Parameters.Length; i < _count; i++) {
			// 予約されてる通知をクリア
			Cross.Android.Notification.CancelNotificationSchedule(i);
		}
	}

	void OnApplicationPause(bool pause)
	{
		if (pause) {
			SetNotification();
		} else {
			InitNotification();
		}
	}

	void OnApplicationQuit()
	{
		// 終了したら通知予約
		SetNotification();
	}
}
