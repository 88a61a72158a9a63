/*
 * Drives the skin shop and the daily lottery through the game that GameTest hosts. Skin lists and
 * price are read from the saved SkinStateAll string, first at its defaults and then after it is
 * rewritten and the game restarted. Each lottery roll is forced by seeding the generator.
 */
using System.Linq;
using System.Reflection;
using Xunit;

// Skin states and price, and the lottery's odds bands.
public class RulesShopTests : GameTest
{
    /// <summary>
    /// The string is a run of skin name and state pairs, separated by @.
    /// </summary>
    const string DefaultSkins = "skin0@2@skin1@0@skin2@0@skin3@0@skin4@1@skin5@1@skin6@1@skin7@1@skin8@0@skin9@0@skin10@0@skin11@1@skin12@0@skin13@0@skin14@0";

    [Fact]
    public void Skins_DefaultOwnsSkin0_PriceDoublesPerOwnedSkin()
    {
        var shop = MainSceneUI.Instance.m_SkinShop;
        // Only skins at state 1 are offered for sale. With only skin0 at state 2, all the others
        // count as locked.
        Assert.Equal(new[] { 4, 5, 6, 7, 11 }, shop.SkinInStore());
        Assert.Equal(Enumerable.Range(1, 14), shop.SkinLocked());
        Assert.Equal(200, shop.GetSkinPrice());
        Assert.Equal(DefaultSkins, CryptoPrefs.GetString("SkinStateAll")); // written out on first run

        CryptoPrefs.SetString("SkinStateAll", "skin0@2@skin1@2@skin2@1@skin3@2");
        Restart();
        shop = MainSceneUI.Instance.m_SkinShop;
        Assert.Equal(new[] { 2 }, shop.SkinInStore());
        // Three skins at state 2 give 800, against 200 for one, so the price doubles for each
        // owned skin.
        Assert.Equal(800, shop.GetSkinPrice());
    }

    // The stand-in's Random.Range(0, 500) after InitState(seed) is System.Random(seed).Next(0, 500).
    static int SeedFor(int roll)
    {
        // Tries seeds from 0 upward and returns the smallest one whose first roll matches.
        int s = 0;
        while (new System.Random(s).Next(0, 500) != roll) s++;
        return s;
    }

    [Theory]
    [InlineData(99, 5)]
    [InlineData(199, 1)]
    [InlineData(299, 2)]
    [InlineData(400, 4)]   // the single skin roll inside slot 3's band
    [InlineData(449, 3)]
    [InlineData(499, 0)]
    public void Lottery_RollPicksSlot_FreeAndAdSpin(int roll, int slot)
    {
        Do("MainSceneUI.SetUIState Lottery");
        var ui = Live<DayLotteryUI>();
        var award = typeof(DayLotteryUI).GetField("resultAward", BindingFlags.NonPublic | BindingFlags.Instance);
        foreach (string spin in new[] { "DayLotteryUI.StartLottery", "DayLotteryUI.AdFreeLottery" })
        {
            // Setting the award to -1 keeps a result left over from the previous spin from passing
            // the check.
            award.SetValue(ui, -1);
            UnityEngine.Random.InitState(SeedFor(roll));
            Do(spin);
            if (spin.EndsWith("AdFreeLottery")) Do("IxrolorSDKMessage.FromAndroid true"); // the ad's answer
            Assert.Equal(slot, award.GetValue(ui));
        }
        Assert.True(DayLotteryTimeClock.GotDayLottery); // the free spin is used when it starts
    }
}
