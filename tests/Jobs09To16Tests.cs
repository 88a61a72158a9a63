/*
 * Checks the reward and customisation screens in the same way as the earlier jobs: a fresh game
 * per test, commands through Do, then assertions on live components, gold and screen text. To
 * reach a chosen state without playing, setup writes static counters directly or through
 * reflection, such as the sign-in time, mission counts and language caches. The engine's Random is
 * backed here by System.Random, so Job11 seeds it to fix the lottery roll. Job16Tests derives from
 * TestBase, restarts the game itself under each LANG value and resets the cached language before
 * and after.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

// Jobs 9-16: sign-in, daily tasks, lottery, missions, skin shop, hero skins, scene themes, language.
public class Jobs09To16Tests : GameTest
{
    [Fact]
    public void Job09_SignIn_PaysDayOnce_AdvancesToSkinDay_ShowsCountdown()
    {
        Do("MainSceneUI.SetUIState DayAward"); // first visit: day 1
        var sign = Live<DayContinuousSignUI>();
        // Claimed twice on one day; the 60 gold below shows that only one claim paid.
        Do("DayContinuousSignUI.GotDayRecord");
        Do("DayContinuousSignUI.GotDayRecord");
        Assert.Equal(60, GoldValue.GetGlodValue());
        Do("wait 0.1");
        // Right after claiming, the countdown to the next sign-in reads just under a day.
        Assert.Matches(@"^23:59:\d\d$", sign.TextNextRecordTime.text);

        // Back an hour after the deadline: day 2 pays a skin, not gold.
        typeof(DayContinuousSignTimeClock).GetProperty("TimeFlagSignIn", BindingFlags.NonPublic | BindingFlags.Static)
            .SetValue(null, DateTime.Now.AddHours(-1));
        // TimeFlagSignIn is non-public, hence the reflection above; once it is an hour old,
        // opening DayAward moves on to day 2.
        Do("MainSceneUI.SetUIState DayAward");
        Assert.Equal(2, DayContinuousSignTimeClock.GetSignInDayIndex());
        Assert.Equal(2, sign.DayBackground.Count(d => d.sprite == sign.SpriteDayActive));
        Assert.True(sign.GameObjectGotButton.activeSelf);
        Do("DayContinuousSignUI.GotDayRecord");
        Assert.Equal(60, GoldValue.GetGlodValue());
        Assert.Equal(2, MainSceneUI.Instance.m_SkinShop.UserHaveSkinCount());
        Assert.True(sign.GameObjectTimeClock.activeSelf);
    }

    [Fact]
    public void Job10_DailyTasks_ProgressClaimOnceAdDoubles()
    {
        // Counters are set directly: 60 obstacles, 8 slow motions and DeadLive at 2 of its 5, as
        // the texts below show.
        DayAssignmentTimeClock.DayAssignmentObstacle = 60;
        DayAssignmentTimeClock.DayAssignmentSlowMotion = 8;
        DayAssignmentTimeClock.DayAssignmentDeadLive = 2;
        Do("MainSceneUI.SetUIState Task");
        Do("MissionsControl.UpdateValue 1");
        var t = Live<DayAssignmentUI>();
        Assert.Equal(new[] { "60/60", "8/8", "2/5", "200" }, new[] { t.TextObstacle, t.TextSlowMotion, t.TextDeadLive, t.TextAwardValue }.Select(x => x.text));
        // The bar shows 2/5, so a fill of 0.4, compared to three decimals.
        Assert.Equal(0.4f, t.ImageDeadLive.fillAmount, 3);
        Assert.Equal(LanguageProperty.CurrentLanguage[56], t.TextObstacleState.text);

        Do("DayAssignmentUI.GotAward");
        Do("DayAssignmentUI.GotAward");
        Assert.Equal(200, GoldValue.GetGlodValue());
        Assert.Equal(LanguageProperty.CurrentLanguage[57], t.TextObstacleState.text);

        // DeadLive at 5 completes the third task; its ad claim pays only after the Android side
        // reports the video watched, raising gold from 200 to 400.
        DayAssignmentTimeClock.DayAssignmentDeadLive = 5;
        Do("DayAssignmentUI.UpdateValue");
        Do("DayAssignmentUI.AdFreeLottery");
        Do("IxrolorSDKMessage.FromAndroid true"); // the Android side: video watched
        Assert.Equal(400, GoldValue.GetGlodValue());
        Assert.Equal(LanguageProperty.CurrentLanguage[57], t.TextDeadLiveState.text);
    }

    [Fact]
    public void Job11_Lottery_OneFreeSpin_PointerStopsOnRolledSlot_PaysCoins()
    {
        Do("MainSceneUI.SetUIState Lottery");
        var lot = Live<DayLotteryUI>();
        Assert.True(lot.GameObjectButtonStart.activeSelf);
        // The stub's Range(0, 500) is System.Random.Next on a generator made from the seed, so a
        // fresh System.Random with the same seed predicts the roll if it is the first draw after
        // InitState; the loop finds the first seed rolling below 100.
        int seed = 0;
        while (new System.Random(seed).Next(0, 500) >= 100) seed++; // a roll of slot 5: 50 coins
        UnityEngine.Random.InitState(seed);

        Do("DayLotteryUI.StartLottery");
        Do("DayLotteryUI.CloseUI"); // no leaving while it spins
        // Twelve seconds cover the whole spin, so the pointer has stopped and the prize has been
        // paid.
        Do("wait 12");

        Assert.Equal(300f, lot.RectTransformPointer.localEulerAngles.z);
        Assert.Equal(50, GoldValue.GetGlodValue());
        Assert.True(lot.GameObjectTimeClock.activeSelf);
        Assert.Matches(@"^23:5\d:\d\d$", lot.TextTimeClock.text);
        // A second spin on the same day pays nothing: gold stays at 50.
        Do("DayLotteryUI.StartLottery"); // today's spin is used
        Do("wait 6");
        Assert.Equal(50, GoldValue.GetGlodValue());
        Do("DayLotteryUI.CloseUI");
        Assert.False(MainSceneUI.Instance.PanelLottery.activeSelf);
    }

    [Fact]
    public void Job12_Missions_CountsStarsAndClaimStartsNextLoop()
    {
        // Reads each mission's NeedCount by reflection and calls its AddCompleteCount that many
        // times, so missions A to E start complete.
        var data = typeof(MissionsData);
        foreach (char c in "ABCDE")
            for (int i = (int)data.GetProperty($"Missions_{c}_NeedCount").GetValue(null); i > 0; i--)
                data.GetMethod($"Missions_{c}_AddCompleteCount").Invoke(null, null);
        Do("MainSceneUI.SetUIState Task");
        var ui = Live<MissionsUI>();
        object F(string name) => typeof(MissionsUI).GetField(name).GetValue(ui);
        int[] need = { 200, 15, 10, 10, 5 };

        for (int m = 0; m < 5; m++)
        {
            char c = "ABCDE"[m];
            Assert.Equal($"{need[m]}/{need[m]}", ((Text)F($"TextMissions{c}_Progress")).text);
            Do("MissionsUI.ButtonGetMission_" + c);
            Do("MissionsUI.ButtonGetMission_" + c);
            // Each claim, made twice, pays 100 only once, so gold totals 100 after A and 500 after
            // E.
            Assert.Equal(100 * (m + 1), GoldValue.GetGlodValue());
            // The next loop doubles the target, 0/400 for A, with one star lit and the button
            // state image hidden.
            Assert.Equal($"0/{2 * need[m]}", ((Text)F($"TextMissions{c}_Progress")).text);
            Assert.Equal(1, ((GameObject[])F($"Missions{c}_Star")).Count(s => s.activeSelf));
            Assert.False(((GameObject)F($"ImageMissions{c}_ButtonState")).activeSelf);
        }
    }

    [Fact]
    public void Job13_SkinShop_PreviewRandomPurchaseSelectionAndProperties()
    {
        GoldValue.AddGlodToChache(250);
        Do("MainSceneUI.SetUIState SkinShop");
        var shop = Live<SkinShop>();
        var ui = shop.m_SkinShopHeroPropertyUI;
        Assert.Equal("200", shop.TextSkinPrice.text);

        // Clicking a locked skin previews it: the selection mark, hero material, name, skill and
        // star counts all follow skin 9.
        shop.HSSBS[9].ButtonClick(); // preview a locked skin
        var hero = HeroPropertys.HeroPropertyStore[9];
        Assert.True(shop.HSSBS[9].GameObjectSelect.activeSelf);
        Assert.Equal("Skin9", HeroControl.Instance.m_HeroSkin.HeroMeshRenderer.material.name);
        Assert.Equal(hero.GetHeroName(), ui.TextName.text);
        Assert.Equal(hero.SkillIntroduction(), ui.TextSkill.text);
        Assert.Equal(new[] { hero.GetTenacity(), hero.GetSpeed(), hero.GetEarnings() },
            new[] { ui.StarTenacity, ui.StarSpeed, ui.StarEarnings }.Select(r => r.Count(s => s.activeSelf)));

        Do("SkinShop.UnclockSkinRandom");
        Do("wait 3.5");
        int bought = HeroControl.Instance.m_HeroSkin.HeroSkinsIndex;
        Assert.Contains(bought, new[] { 4, 5, 6, 7, 11 });
        Assert.Equal(50, GoldValue.GetGlodValue());
        Assert.Equal("400", shop.TextSkinPrice.text);
        Assert.True(shop.HSSBS[bought].GameObjectUnlock.activeSelf);
        Assert.Equal(HeroPropertys.HeroPropertyStore[bought].GetHeroName(), ui.TextName.text);
        Assert.False(shop.ButtonBuy.interactable);
        Do("SkinShop.GetAdGold"); // no ad loaded: its button hides
        Assert.False(shop.ButtonAdGold.activeSelf);

        shop.HSSBS[9].ButtonClick();
        Do("SkinShop.CloseSkinShop"); // a locked preview falls back to the bought skin
        Assert.Equal(bought, HeroControl.Instance.m_HeroSkin.HeroSkinsIndex);
        // The same instance, not just an equal one: the hero's property is the store entry of the
        // bought skin.
        Assert.Same(HeroPropertys.HeroPropertyStore[bought], HeroControl.m_HeroProperty);
        Assert.True(MainSceneUI.Instance.PanelPrepare.activeSelf);
    }

    [Fact]
    public void Job14_HeroSkin_MaterialPropsControllerAndIdle()
    {
        var skin = Live<HeroSkin>();
        int[] own = { 2, 3, 4, 5, 6, 8, 10, 12 }; // skins with their own controller and idle
        for (int n = 0; n < 16; n++)
        {
            // The selected skin is written to PlayerPrefs; the two commands below are expected to
            // read it.
            PlayerPrefs.SetInt("SelectSkin", n);
            Do("HeroSkin.UpdateHeroSkin");
            Do("HeroSkin.UpdateAnimatorIdle");

            // A non-digit or the end must follow the number, so Skin12 fails for n = 1 because the
            // digit 2 comes after Skin1.
            Assert.Matches($"^Skin{n}(\\D|$)", skin.HeroMeshRenderer.material.name);
            var props = Enumerable.Range(0, skin.transform.childCount).Select(i => skin.transform.GetChild(i).gameObject)
                .Where(g => g.activeSelf && Regex.IsMatch(g.name, @"^Skin\d+Prop")).Select(g => g.name).ToArray();
            Assert.All(props, p => Assert.Matches($"^Skin{n}Prop", p));
            // Skin 0 shows no props; every other skin shows at least one, all of them its own.
            Assert.Equal(n > 0, props.Length > 0);
            bool mine = own.Contains(n);
            Assert.Equal(mine ? "RAC_Skin" + n : "RAC_Default", skin.AnimatorHeroSkin.runtimeAnimatorController.name);
            var state = skin.AnimatorHeroSkin.GetCurrentAnimatorStateInfo(0);
            Assert.True(mine ? state.IsName("idle0") : state.IsName("idle1") || state.IsName("idle2"));
        }
    }

    [Fact]
    public void Job15_SceneThemes_NamesAndLockAlerts()
    {
        Do("MainSceneUI.SetUIState SkinScene");
        var s = Live<SkinScene>();
        Assert.Equal(new[] { "Floating Island", "Clear Glacier", "Endless Desert", "Suspension Bridge", "Microworld" }, s.TextSceneName.Take(5).Select(t => t.text));
        Assert.Equal(new[] { "Need Level 10", "Need Level 20", "Need Level 30", "Need Level 40" }, s.TextSceneLockAlert.Skip(1).Take(4).Select(t => t.text));
        Assert.Equal(new[] { false, true, true, true, true }, s.TextSceneLockAlert.Take(5).Select(t => t.gameObject.activeSelf));

        SceneCreater.CurrentSceneLevel = 20;
        Do("MainSceneUI.SetUIState SkinScene");
        // At level 20 the alerts needing levels 10 and 20 hide, so a theme unlocks on reaching its
        // level exactly; those needing 30 and 40 stay shown.
        Assert.Equal(new[] { false, false, false, true, true }, s.TextSceneLockAlert.Take(5).Select(t => t.gameObject.activeSelf));
    }
}

// The system language, read at start-up, picks the texts and font the screens show.
public class Job16Tests : TestBase
{
    /// <summary>
    /// Clears the cached language and font, both private statics, so the next start reads LANG
    /// again; it runs before and after each case so no other test inherits them.
    /// </summary>
    static void Forget()
    {
        const BindingFlags f = BindingFlags.NonPublic | BindingFlags.Static;
        typeof(Language).GetField("currentLanguage", f).SetValue(null, Language.LanguageType.Null);
        typeof(LanguageProperty).GetField("_fontUse", f).SetValue(null, null);
    }

    /// <summary>
    /// A supported language shows its own texts and Arial; de_DE is expected to fall back to the
    /// English texts and HelveticaRdBd_0.
    /// </summary>
    [Theory]
    [InlineData("zh_CN.UTF-8", "点击开始", "设置", "A视角", "漂浮岛", "Arial")]
    [InlineData("de_DE.UTF-8", "Tap to start", "Setting", "A Perspective", "Floating Island", "HelveticaRdBd_0")]
    public void Job16_Localisation_SystemLanguagePicksTextsAndFont(string lang, string tap, string setting, string view, string scene, string font)
    {
        string old = Environment.GetEnvironmentVariable("LANG");
        try
        {
            Environment.SetEnvironmentVariable("LANG", lang);
            Forget();
            GameTest.Restart();
            string screen = Host.Screen();
            foreach (string shown in new[] { "TextTapToStart: \"" + tap, "TextSceneName: \"" + scene })
                Assert.Contains(shown, screen);
            var ui = Object.FindObjectOfType<MainSceneUI>();
            Assert.Equal(view, ui.TextCameraView.text);
            Assert.Equal(font, ui.TextCameraView.font.name);
            Assert.Equal(setting, ui.PanelSetting.GetComponent<LanguageSetting>().StaticTexts[30].text);
            // Host.Execute is called directly because this class is not a GameTest and has no Do.
            Host.Execute("MainSceneUI.SetUIState SkinScene");
            Assert.Equal(scene, Object.FindObjectOfType<SkinScene>().TextSceneName[0].text);
        }
        finally
        {
            // LANG is restored and the caches cleared again, so later tests start in the original
            // language.
            Environment.SetEnvironmentVariable("LANG", old);
            Forget();
        }
    }
}
