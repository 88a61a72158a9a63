/*
 * Keeps the three daily task counters (Obstacle, SlowMotion, DeadLive) and a claimed flag for each
 * in PlayerPrefs, together with the date of the next reset. Other code raises the counters, and
 * DayAssignmentUI reads them and sets the claimed flags. UpdateDayAssignment zeroes all six values
 * once the reset date is reached, so it must run before the values are read for a new day.
 */
using UnityEngine;
public static class DayAssignmentTimeClock
{
    public static int DayAssignmentObstacle
    {
        get
        {
            return PlayerPrefs.GetInt("DayAssignmentObstacle", 0);
        }
        set
        {
            PlayerPrefs.SetInt("DayAssignmentObstacle", value);
        }
    }
    /// <summary>
    /// Stored as 1 for claimed and 0 otherwise, so a missing key reads as unclaimed.
    /// </summary>
    public static bool GotDAObstacle
    {
        get
        {
           return PlayerPrefs.GetInt("GotDayAssignmentObstacle", 0) == 1;
        }
        set
        {
            PlayerPrefs.SetInt("GotDayAssignmentObstacle", value ? 1 : 0);
        }
    }
    public static int DayAssignmentSlowMotion
    {
        get
        {
            return PlayerPrefs.GetInt("DayAssignmentSlowMotion", 0);
        }
        set
        {
            PlayerPrefs.SetInt("DayAssignmentSlowMotion", value);
        }
    }
    public static bool GotDASlowMotion
    {
        get
        {
            return PlayerPrefs.GetInt("GotDayAssignmentSlowMotion", 0) == 1;
        }
        set
        {
            PlayerPrefs.SetInt("GotDayAssignmentSlowMotion", value ? 1 : 0);
        }
    }
    public static int DayAssignmentDeadLive
    {
        get
        {
            return PlayerPrefs.GetInt("DayAssignmentDeadLive", 0);
        }
        set
        {
            PlayerPrefs.SetInt("DayAssignmentDeadLive", value);
        }
    }
    public static bool GotDADeadLive
    {
        get
        {
            return PlayerPrefs.GetInt("GotDayAssignmentDeadLive", 0) == 1;
        }
        set
        {
            PlayerPrefs.SetInt("GotDayAssignmentDeadLive", value ? 1 : 0);
        }
    }
    /// <summary>
    /// Only the year, month and day are saved, so the getter always returns midnight of that day.
    /// The 2019-01-01 defaults lie in the past, which makes the first UpdateDayAssignment call
    /// reset everything.
    /// </summary>
    public static System.DateTime TimeFlagDayAssignment
    {
        get
        {
            int Year = PlayerPrefs.GetInt("DANextYear", 2019);

            int Month = PlayerPrefs.GetInt("DANextMouth", 1);

            int Day = PlayerPrefs.GetInt("DANextDay", 1);

            return new System.DateTime(Year, Month, Day);
        }
        set
        {
            PlayerPrefs.SetInt("DANextYear", value.Year);

            PlayerPrefs.SetInt("DANextMouth", value.Month);

            PlayerPrefs.SetInt("DANextDay", value.Day);
        }
    }

    /// <summary>
    /// Worked example: at 14:00 on the 10th the new flag is 14:00 on the 11th, but it is saved as
    /// midnight on the 11th, so the next reset comes at the first call after local midnight.
    /// </summary>
    public static void UpdateDayAssignment()
    {
        // Resets when now is past the flag, or when now is earlier than one day before the flag
        // (the device clock was set back). With a flag of midnight on the 11th, any time on the
        // 10th keeps the progress and a time on the 8th resets it.
        if (System.DateTime.Compare(System.DateTime.Now, TimeFlagDayAssignment) > 0 ||
            System.DateTime.Compare(System.DateTime.Now, TimeFlagDayAssignment.AddDays(-1)) < 0)
        {
            //更新底总计时
            TimeFlagDayAssignment = System.DateTime.Now.AddDays(1);

            //清计数
            DayAssignmentSlowMotion = 0;
            DayAssignmentObstacle = 0;
            DayAssignmentDeadLive = 0;

            //清领奖
            GotDASlowMotion = false;
            GotDAObstacle = false;
            GotDADeadLive = false;
        }
    }
}
