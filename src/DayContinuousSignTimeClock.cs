/*
 * Tracks a seven-day sign-in streak in PlayerPrefs: the current day index, whether today's reward
 * is claimed, and a deadline timestamp. UpdateDayFirstIn changes nothing before the deadline. It
 * advances the streak when the player returns within one day after the deadline, and restarts at
 * day 1 when they return later. DayContinuousSignUI reads the results and calls the reset helpers
 * after a day-7 claim.
 */
using UnityEngine;
public class DayContinuousSignTimeClock
{
    private static int SignInDayIndex
    {
        get
        {
            return PlayerPrefs.GetInt("SignInContinuous", 0);
        }
        set
        {
            PlayerPrefs.SetInt("SignInContinuous", value);
        }
    }
    public static int GetSignInDayIndex()
    {
        return SignInDayIndex;
    }
    /// <summary>
    /// Stored inverted: 0 means claimed and 1 means unclaimed. A missing key therefore reads as
    /// claimed until UpdateDayFirstIn first sets it to unclaimed.
    /// </summary>
    private static bool GotDayAward
    {
        get
        {
            return PlayerPrefs.GetInt("GotDayAward", 0) == 0;
        }
        set
        {
            if (value)
            {
                PlayerPrefs.SetInt("GotDayAward", 0);
            }
            else
            {
                PlayerPrefs.SetInt("GotDayAward", 1);
            }
        }
    }

    public static bool IsGotDayAward()
    {
        return GotDayAward;
    }
    public static void SetDayAwardTrue()
    {
         GotDayAward = true;
    }

    /// <summary>
    /// Saved to the second, so the deadline is exactly 24 hours after the last advance. The 2019
    /// defaults make the first UpdateDayFirstIn start a new streak.
    /// </summary>
    private static System.DateTime TimeFlagSignIn
    {
        get
        {
            int Year = PlayerPrefs.GetInt("NextYear", 2019);

            int Month = PlayerPrefs.GetInt("NextMouth", 1);

            int Day = PlayerPrefs.GetInt("NextDay", 1);

            int Hour = PlayerPrefs.GetInt("NextHour", 1);

            int Minute = PlayerPrefs.GetInt("NextMinute", 1);

            int Second = PlayerPrefs.GetInt("NextNextScend", 1);

            return new System.DateTime(Year, Month, Day, Hour, Minute, Second);
        }
        set
        {
            PlayerPrefs.SetInt("NextYear", value.Year);

            PlayerPrefs.SetInt("NextMouth", value.Month);

            PlayerPrefs.SetInt("NextDay", value.Day);

            PlayerPrefs.SetInt("NextHour", value.Hour);

            PlayerPrefs.SetInt("NextMinute", value.Minute);

            PlayerPrefs.SetInt("NextNextScend", value.Second);
        }
    }
    public static System.DateTime GetTimeFlagSignIn()
    {
        return TimeFlagSignIn;
    }
    /// <summary>
    /// Uses m_DateTime, the time captured by the last UpdateDayFirstIn, so that method must have
    /// run first.
    /// </summary>
    public static void InitTimeFlagSignIn()
    {
        TimeFlagSignIn = m_DateTime.AddDays(1.0f);
    }

    private static System.DateTime m_DateTime;
    /// <summary>
    /// Returns false only when the streak restarts. Example: with a deadline of 20:00 on the 10th,
    /// a visit at 19:00 on the 10th changes nothing. A visit at 09:00 on the 11th moves to the next
    /// day and sets the deadline to 09:00 on the 12th. A visit at 10:00 on the 13th is more than a
    /// day past that deadline, so the streak restarts.
    /// </summary>
    public static bool UpdateDayFirstIn()
    {
        m_DateTime = System.DateTime.Now;
        if (System.DateTime.Compare(m_DateTime, TimeFlagSignIn) > 0)
        {
            if(System.DateTime.Compare(m_DateTime, TimeFlagSignIn.AddDays(1)) > 0)
            {
                //新的签到周期
                TimeFlagSignIn = m_DateTime.AddDays(1.0f);
                SignInDayIndex = 1;
                GotDayAward = false;

                // On a restart, DaySkinStateUpdate is set to the opposite of whether the skin is
                // already owned.
                if(DayContinuousSignUI.DaySkinGetState)
                {
                    DayContinuousSignUI.DaySkinStateUpdate = false;
                }
                else
                {
                    DayContinuousSignUI.DaySkinStateUpdate = true;
                }
                
                return false;
            }
            else
            {
                //加天数
                TimeFlagSignIn = m_DateTime.AddDays(1.0f);
                int Dayidx = SignInDayIndex;
                Dayidx += 1;
                // The index stays at 7 when a seventh-day reward was not claimed, since claiming
                // is what resets it.
                if (Dayidx > 7)
                {
                    Dayidx = 7;
                }

                SignInDayIndex = Dayidx;

                GotDayAward = false;
                return true;
            }
        }
        else
        {
            return true;
        }
    }

    /// <summary>
    /// Writes 0 directly. The next advance raises it to 1, so the new cycle begins at day 1.
    /// </summary>
    public static void InitSignInContinuousDay()
    {
        PlayerPrefs.SetInt("SignInContinuous", 0);
    }

}
