/*
 * Keeps a once-a-day lottery claimed flag in PlayerPrefs with a reset deadline stored to the
 * minute. UpdateDayLottery clears the flag when now passes the deadline, or when now is more than
 * a day before it, and then sets the next deadline 24 hours ahead.
 */
using UnityEngine;
public class DayLotteryTimeClock
{
    public static bool GotDayLottery
    {
        get
        {
           return PlayerPrefs.GetInt("GotDayLottery", 0) == 1;
        }
        set
        {
            PlayerPrefs.SetInt("GotDayLottery", value ? 1 : 0);
        }
    }
    /// <summary>
    /// Seconds are not stored, so the deadline is rounded down to the minute. The 2019 defaults
    /// make the first update clear the flag.
    /// </summary>
    public static System.DateTime TimeFlagDayLottery
    {
        get
        {
            int Year = PlayerPrefs.GetInt("DTCNextYear", 2019);

            int Month = PlayerPrefs.GetInt("DTCNextMouth", 1);

            int Day = PlayerPrefs.GetInt("DTCNextDay", 1);

            int Hour = PlayerPrefs.GetInt("DTCNextHour", 1);

            int Minute = PlayerPrefs.GetInt("DTCNextMinute", 1);
            

            return new System.DateTime(Year, Month, Day, Hour, Minute, 0);
        }
        set
        {
            PlayerPrefs.SetInt("DTCNextYear", value.Year);

            PlayerPrefs.SetInt("DTCNextMouth", value.Month);

            PlayerPrefs.SetInt("DTCNextDay", value.Day);

            PlayerPrefs.SetInt("DTCNextHour", value.Hour);

            PlayerPrefs.SetInt("DTCNextMinute", value.Minute);
        }

    }

    public static void UpdateDayLottery()
    {
        // Example: with a deadline of 14:30 on the 11th, a call at 14:31 clears the flag and sets
        // the deadline to 14:31 on the 12th. The hour is kept, so resets follow 24 hours after the
        // last reset rather than midnight.
        if (System.DateTime.Compare(System.DateTime.Now, TimeFlagDayLottery) > 0||
            System.DateTime.Compare(System.DateTime.Now, TimeFlagDayLottery.AddDays(-1)) < 0)
        {
            //更新底总计时
            TimeFlagDayLottery = System.DateTime.Now.AddDays(1);

            //领取
            GotDayLottery = false;
        }
    }
}
