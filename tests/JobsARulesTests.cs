using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

// Branches that jobs 3, 4, 9, 11 and 13 rest on and their job tests do not take.
public class JobsARulesTests : GameTest
{
    [Fact]
    public void Level_MissingFromLayoutPlaysHighestLevel()
    {
        SceneCreater.CurrentSceneLevel = 9; // the bundled layout ends at level 5
        Do("ReadSceneInfoXML.LoadCurrentLevel");
        Assert.Equal(8, SceneCreater.Instance.stageCount);
        Assert.Equal(25, HeroControl.Instance.CurrentStageControl.NextStageControl.RelateObstacle.ObstacleIndex);
    }

    // A level built again in place takes its finish away and shows its own theme's surroundings.
    [Fact]
    public void Level_RebuiltInPlace_OneFinishAtChainEnd_SurroundingsOfItsTheme()
    {
        var environments = Live<SceneInit>().SceneEnvironments;
        Assert.True(environments[2].activeSelf); // level 1: floating island

        Do("MainSceneUI.ChangeTest"); // test view: level -1, theme 0
        Do("wait 0.1");

        var finish = Assert.Single(Object.FindObjectsOfType<Transform>(), t => t.name.StartsWith("StageSuccessSkin"));
        Assert.Equal(Stage(SceneCreater.Instance.stageCount).transform, finish.parent);
        Assert.Equal(new[] { true, false, false }, environments.Take(3).Select(e => e.activeSelf));
    }

    // Day 2 with the skin owned pays gold; day 7 pays and starts the next cycle.
    [Theory]
    [InlineData(2, 120, 2)]
    [InlineData(7, 2000, 0)]
    public void SignIn_SkinDayOwnedPaysGold_DaySevenRestartsCycle(int day, int gold, int dayAfter)
    {
        DayContinuousSignUI.DaySkinGetState = true;
        PlayerPrefs.SetInt("SignInContinuous", day - 1);
        typeof(DayContinuousSignTimeClock).GetProperty("TimeFlagSignIn", BindingFlags.NonPublic | BindingFlags.Static)
            .SetValue(null, DateTime.Now.AddHours(-1));
        Do("MainSceneUI.SetUIState DayAward");
        Do("DayContinuousSignUI.GotDayRecord");
        Assert.Equal(gold, GoldValue.GetGlodValue());
        Assert.Equal(dayAfter, DayContinuousSignTimeClock.GetSignInDayIndex());
        Assert.Equal(1, MainSceneUI.Instance.m_SkinShop.UserHaveSkinCount());
        Assert.Equal(day == 7, Live<DayContinuousSignUI>().Day2TypeGold.activeSelf); // the next cycle's day 2 pays gold
    }

    [Fact]
    public void Skins_EmptyStore_PurchaseShowsNoneLeft_FreeUnlockTakesALockedSkin()
    {
        CryptoPrefs.SetString("SkinStateAll", "skin0@2@skin1@0@skin2@2");
        GoldValue.AddGlodToChache(1000);
        GameTest.Restart();
        Do("MainSceneUI.SetUIState SkinShop");
        var shop = Live<SkinShop>();

        Do("SkinShop.UnclockSkinRandom");
        Do("wait 3.5");
        Assert.Equal(1000, GoldValue.GetGlodValue());
        Assert.Equal(LanguageProperty.CurrentLanguage[61], AlertDialog.Instance.TextSmall.text);

        shop.UnclockOneSkin();
        Assert.Equal(3, shop.UserHaveSkinCount());
        Assert.Equal(1000, GoldValue.GetGlodValue());
    }

    [Fact]
    public void Lottery_SkinSlotGrantsAFreeSkin()
    {
        GoldValue.AddGlodToChache(1000);
        Do("MainSceneUI.SetUIState Lottery");
        int seed = 0;
        while (new System.Random(seed).Next(0, 500) != 400) seed++; // the skin roll
        UnityEngine.Random.InitState(seed);
        Do("DayLotteryUI.StartLottery");
        Do("wait 12");
        Assert.Equal(2, MainSceneUI.Instance.m_SkinShop.UserHaveSkinCount());
        Assert.Equal(1000, GoldValue.GetGlodValue());
    }
}

// The expiry check online: the web time, or the device clock when the request fails, locks today.
public class JobsAExpiryTests : TestBase
{
    [Theory]
    [InlineData("200 OK", "0=1262304000000")]
    [InlineData("503 Service Unavailable", "")]
    public void Expiry_Online_WebTimeOrFailedRequest_LoadsLock(string status, string body)
    {
        string old = Environment.GetEnvironmentVariable("http_proxy");
        var listener = Jobs01To08Tests.Serve(status, body);
        try
        {
            Host.Start();
            EngineHost.Run(1.1f);
            var watch = System.Diagnostics.Stopwatch.StartNew();
            while (EngineHost.CurrentScene != "Lock" && watch.Elapsed.TotalSeconds < 5) EngineHost.Frame();
            Assert.Equal("Lock", EngineHost.CurrentScene);
        }
        finally
        {
            listener.Stop();
            Environment.SetEnvironmentVariable("http_proxy", old);
        }
    }
}
