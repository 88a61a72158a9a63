using System;
using UnityEngine;
using Xunit;

// Roll-over, restart and set-back rules of the three daily clocks, which read DateTime.Now.
public class RulesClockTests : TestBase
{
    static void SignDeadline(DateTime t)
    {
        PlayerPrefs.SetInt("NextYear", t.Year); PlayerPrefs.SetInt("NextMouth", t.Month); PlayerPrefs.SetInt("NextDay", t.Day);
        PlayerPrefs.SetInt("NextHour", t.Hour); PlayerPrefs.SetInt("NextMinute", t.Minute); PlayerPrefs.SetInt("NextNextScend", t.Second);
    }

    // hours: deadline relative to now.
    [Theory]
    [InlineData(2.0, 3, 3, true)]      // before the deadline: nothing changes
    [InlineData(-2.0, 3, 4, true)]     // within a day after it: next day
    [InlineData(-2.0, 7, 7, true)]     // day 7 unclaimed stays 7
    [InlineData(-30.0, 5, 1, false)]   // more than a day late: restart
    public void SignIn_AdvancesHoldsOrRestarts(double hours, int day, int expectDay, bool expectKept)
    {
        SignDeadline(DateTime.Now.AddHours(hours));
        PlayerPrefs.SetInt("SignInContinuous", day);
        DayContinuousSignTimeClock.SetDayAwardTrue();
        DayContinuousSignUI.DaySkinGetState = true;
        DateTime before = DateTime.Now;

        Assert.Equal(expectKept, DayContinuousSignTimeClock.UpdateDayFirstIn());

        Assert.Equal(expectDay, DayContinuousSignTimeClock.GetSignInDayIndex());
        bool moved = hours < 0;
        Assert.Equal(!moved, DayContinuousSignTimeClock.IsGotDayAward());
        if (moved)
        {
            // New deadline one day from now, kept to the second.
            var d = DayContinuousSignTimeClock.GetTimeFlagSignIn();
            Assert.InRange(d, before.AddDays(1).AddSeconds(-1), DateTime.Now.AddDays(1));
        }
        // A restart offers the day-2 skin again only when it is not owned.
        Assert.Equal(expectKept, DayContinuousSignUI.DaySkinStateUpdate);
    }

    // days: saved reset date relative to today's date.
    [Theory]
    [InlineData(1, false)]   // tomorrow midnight: keep today's progress
    [InlineData(0, true)]    // midnight passed: reset
    [InlineData(3, true)]    // clock set back: reset
    public void DailyTasks_ResetAtMidnightOrSetBack(int days, bool reset)
    {
        DayAssignmentTimeClock.TimeFlagDayAssignment = DateTime.Today.AddDays(days);
        DayAssignmentTimeClock.DayAssignmentObstacle = 60;
        DayAssignmentTimeClock.DayAssignmentSlowMotion = 8;
        DayAssignmentTimeClock.DayAssignmentDeadLive = 5;
        DayAssignmentTimeClock.GotDAObstacle = DayAssignmentTimeClock.GotDASlowMotion = DayAssignmentTimeClock.GotDADeadLive = true;

        DayAssignmentTimeClock.UpdateDayAssignment();

        Assert.Equal(reset ? 0 : 60, DayAssignmentTimeClock.DayAssignmentObstacle);
        Assert.Equal(reset ? 0 : 8, DayAssignmentTimeClock.DayAssignmentSlowMotion);
        Assert.Equal(reset ? 0 : 5, DayAssignmentTimeClock.DayAssignmentDeadLive);
        Assert.Equal(!reset, DayAssignmentTimeClock.GotDAObstacle);
        Assert.Equal(!reset, DayAssignmentTimeClock.GotDASlowMotion);
        Assert.Equal(!reset, DayAssignmentTimeClock.GotDADeadLive);
        // The next reset is the coming midnight.
        Assert.Equal(reset ? DateTime.Today.AddDays(1) : DateTime.Today.AddDays(days), DayAssignmentTimeClock.TimeFlagDayAssignment);
    }

    // minutes: deadline relative to now.
    [Theory]
    [InlineData(120, false)]        // deadline ahead: spin used
    [InlineData(-2, true)]          // deadline passed: free spin again
    [InlineData(3 * 1440, true)]    // clock set back: free spin again
    public void Lottery_FreeSpinReopensAfterDeadlineOrSetBack(int minutes, bool reopened)
    {
        DateTime flag = DateTime.Now.AddMinutes(minutes);
        DayLotteryTimeClock.TimeFlagDayLottery = flag;
        DayLotteryTimeClock.GotDayLottery = true;
        DateTime before = DateTime.Now;

        DayLotteryTimeClock.UpdateDayLottery();

        Assert.Equal(!reopened, DayLotteryTimeClock.GotDayLottery);
        // Kept to the minute; a reopen moves it 24 hours past now.
        DateTime expect = reopened ? before.AddDays(1) : flag;
        Assert.InRange(DayLotteryTimeClock.TimeFlagDayLottery, expect.AddSeconds(-61), expect.AddSeconds(1));
    }

    // The web time's Unix seconds read as local wall-clock time, in summer time too.
    [Fact]
    public void WebTime_ReadAsLocalTimeInSummerTime()
    {
        string old = Environment.GetEnvironmentVariable("TZ");
        try
        {
            Environment.SetEnvironmentVariable("TZ", "America/New_York");
            TimeZoneInfo.ClearCachedData();
            var local = new DateTime(2024, 7, 3, 5, 46, 40);
            Assert.Equal(local, new GameObject().AddComponent<NetworkTime>().GetTime("1720000000"));
            Assert.Equal(local, new GameObject().AddComponent<GetTimeFromNetwork>().GetTime("1720000000"));
        }
        finally
        {
            Environment.SetEnvironmentVariable("TZ", old);
            TimeZoneInfo.ClearCachedData();
        }
    }
}
