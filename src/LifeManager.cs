/*
 * Regenerates lives over time, keeping the count and the last reference time in SaveData. Using a
 * life while full saves the current time; after that, each full ServerNewLifeRepairTime seconds
 * since the saved time gives one life back. LifeCheck runs on Start, every frame and on resume,
 * and moves the saved time forward by exactly one interval per restored life so leftover seconds
 * carry over. RestTime reports the seconds left until the next life from the same saved time.
 * Times are stored as invariant-culture strings so they parse back the same on any device region.
 */
using UnityEngine;
using Cross;



public class LifeManager : MonoBehaviour
{

    public static bool IsLifeHave()
    {
        if (SaveData.Life > 0)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Uses &gt;= so a count pushed above the maximum by LifePlus still counts as full and stops
    /// regeneration.
    /// </summary>
    public static bool IsLifeMax()
    {
        if (SaveData.Life >= SaveData.LifeMax)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Seconds until the next life, clamped at 0. With a 600 s interval and the saved time 450 s
    /// ago it returns 150.
    /// </summary>
    public static int RestTime()
    {
        System.DateTime lifeUseTime = System.DateTime.Parse(SaveData.LifeUseTime, System.Globalization.CultureInfo.InvariantCulture);
        System.DateTime now = System.DateTime.Now;
        //経過時間
        System.TimeSpan ts = now - lifeUseTime;

        int restTime = ServerKeyGet.ServerNewLifeRepairTime - (int)ts.TotalSeconds;
        if (restTime < 0)
        {
            restTime = 0;
        }

        return restTime;
    }


    public static void LifeUse()
    {
        //もってるときのみ処理
        if (SaveData.Life > 0)
        {
            SaveData.Life--;
        }
        //ライフ - 1でＭａｘの場合
        if (SaveData.Life == SaveData.LifeMax - 1)
        {
            // Life equal to LifeMax - 1 after the decrement means the count was full, so the timer
            // starts now; when already below full the running timer is kept.
            LifeTimeUseSet(System.DateTime.Now);
        }

        Debug.Log("ライフを使用 " + SaveData.Life + " : " + RestTime());
    }
    /// <summary>
    /// No upper bound is applied; IsLifeMax treats any excess as full.
    /// </summary>
    public static void LifePlus(int plus)
    {
        SaveData.Life += plus;

        Debug.Log("ライフを増やす " + SaveData.Life + " : " + RestTime());
    }

    /// <summary>
    /// Writes to PlayerPrefs at once, so the timer survives the app closing.
    /// </summary>
    public static void LifeTimeUseSet(System.DateTime time)
    {
        SaveData.LifeUseTime = time.ToString(System.Globalization.CultureInfo.InvariantCulture);
        PlayerPrefs.Save();
    }

    void Start()
    {
        Initialize();
    }


    void Update()
    {
        LifeCheck();
    }

    /// <summary>
    /// An empty saved time would make DateTime.Parse throw, so a first run stores the current time
    /// before LifeCheck parses it.
    /// </summary>
    void Initialize()
    {
        if (string.IsNullOrEmpty(SaveData.LifeUseTime))
        {
            LifeTimeUseSet(System.DateTime.Now);
        }

        LifeCheck();
    }

    //確認
    void LifeCheck()
    {
        int life = 0;

        // Restores one life per elapsed interval until full or until less than a whole interval
        // remains. Example with 600 s interval, 1500 s elapsed, 2 of 5 lives: 3 lives and 900 s
        // left, then 4 lives and 300 s left, then stop.
        while (!IsLifeMax())
        {
            System.DateTime lifeUseTime = System.DateTime.Parse(SaveData.LifeUseTime, System.Globalization.CultureInfo.InvariantCulture);

            System.DateTime now = System.DateTime.Now;

            //久しぶりに開いた場合、ループで経過時間分を回復する
            if ((float)(now - lifeUseTime).TotalSeconds > ServerKeyGet.ServerNewLifeRepairTime)
            {
                LifePlus(1);
                System.TimeSpan ts = new System.TimeSpan(0, 0, ServerKeyGet.ServerNewLifeRepairTime);
                // Advancing by one interval rather than setting to now keeps the partial 300 s
                // toward the next life. The check uses >, so exactly one interval elapsed does not
                // yet restore.
                LifeTimeUseSet(lifeUseTime + ts);
                life++;
            }
            else
            {
                break;
            }
        }
        if (life > 0)
        {
            Debug.Log("回復 : " + life);
        }
    }



    void LifeDebug()
    {
        if (Input.GetMouseButtonDown(0))
        {
            LifeUse();
        }
        if (Input.GetMouseButtonDown(1))
        {
            LifePlus(3);
        }
        Debug.Log(SaveData.Life + " : " + RestTime());
    }

    void OnApplicationPause(bool pause)
    {
        // pause == false means the app is returning to the foreground; lives missed while paused
        // are restored at once.
        if (pause == false)
        {
            Initialize();
        }
    }
}
