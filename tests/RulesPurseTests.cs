/*
 * Exercises mission progress and the gold purse through their static calls. The tests rely on the
 * fresh prefs each test gets, so every counter starts at zero. The five mission lines have the
 * same shape, so one table lets each test loop over them alike. Gold is reset with the engine and
 * read back, which proves it was saved.
 */
using System;
using UnityEngine;
using Xunit;

// Mission need counts and caps, and the gold purse kept through CryptoPrefs.
public class RulesPurseTests : TestBase
{
    /// <summary>
    /// Each entry holds the line's need getter, loop step, done getter and done step, plus its need
    /// at loop zero.
    /// </summary>
    static readonly (Func<int> need, Action addLoop, Func<int> done, Action addDone, int first)[] Lines =
    {
        (() => MissionsData.Missions_A_NeedCount, MissionsData.Missions_A_AddLoop, () => MissionsData.Missions_A_CompleteCount, MissionsData.Missions_A_AddCompleteCount, 200),
        (() => MissionsData.Missions_B_NeedCount, MissionsData.Missions_B_AddLoop, () => MissionsData.Missions_B_CompleteCount, MissionsData.Missions_B_AddCompleteCount, 15),
        (() => MissionsData.Missions_C_NeedCount, MissionsData.Missions_C_AddLoop, () => MissionsData.Missions_C_CompleteCount, MissionsData.Missions_C_AddCompleteCount, 10),
        (() => MissionsData.Missions_D_NeedCount, MissionsData.Missions_D_AddLoop, () => MissionsData.Missions_D_CompleteCount, MissionsData.Missions_D_AddCompleteCount, 10),
        (() => MissionsData.Missions_E_NeedCount, MissionsData.Missions_E_AddLoop, () => MissionsData.Missions_E_CompleteCount, MissionsData.Missions_E_AddCompleteCount, 5),
    };

    [Fact]
    public void Missions_NeedDoublesEachLoop_StopsAtLoopSix()
    {
        foreach (var l in Lines)
        {
            for (int loop = 0; loop <= 6; loop++)
            {
                // Need is first shifted left by the loop count. Line B, for example, goes 15, 30,
                // 60 and so on up to 960 at loop six.
                Assert.Equal(l.first << loop, l.need());
                l.addLoop();
            }
            // Seven loops have been added by this point, and an eighth must leave need at first <<
            // 6.
            l.addLoop();
            Assert.Equal(l.first << 6, l.need());
        }
    }

    [Fact]
    public void Missions_CompleteCountHeldAtNeed()
    {
        foreach (var l in Lines)
        {
            // This adds one more than the need, for example 201 for line A, and the count must
            // stop at 200.
            for (int i = 0; i <= l.first; i++) l.addDone();
            Assert.Equal(l.first, l.done());
        }
    }

    [Fact]
    public void Gold_AddsAndSubtracts_AndSurvivesRestart()
    {
        Assert.Equal(0, GoldValue.GetGlodValue());
        GoldValue.AddGlodToChache(500);
        GoldValue.AddGlodToChache(-200);
        EngineHost.Reset(); // a new run reads the purse back from disk
        Assert.Equal(300, GoldValue.GetGlodValue());
    }
}
