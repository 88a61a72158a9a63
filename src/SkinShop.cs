/*
 * Runs the skin shop screen. Each skin's purchase state lives in a dictionary keyed "skin" plus
 * index, read from and written back to CryptoPrefs as a single "key@value@..." string. Previewing,
 * buying and closing all read states through GetSkinState, store the chosen index in PlayerPrefs
 * "SelectSkin", reload the hero skin and properties, and redraw the HSSBS buttons, which are
 * indexed by skin index. A paid random unlock runs as a coroutine, and the buying flag blocks a
 * second purchase and closing the shop until it ends.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System.Text.RegularExpressions;

public class SkinShop : MonoBehaviour
{
    /// <summary>
    /// One select button per skin; every skin index in this class is used directly as an index into
    /// this array.
    /// </summary>
    public HeroSkinSelectButtonState[] HSSBS;
    public SkinShopHeroPropertyUI m_SkinShopHeroPropertyUI;

    /// <summary>
    /// Last owned skin chosen this session, restored on close when the previewed skin isn't owned;
    /// it stays 0 until a preview of an owned skin or a purchase sets it.
    /// </summary>
    private int skinUnlockTemp;
    /// <summary>
    /// Skin currently previewed, which may be one the player doesn't own.
    /// </summary>
    private int skinCurrentSelect;
    /// <summary>
    /// True from the start of the random-unlock animation until UnclockSkinIndex runs; it blocks
    /// another purchase and closing the shop.
    /// </summary>
    private bool buying;
    private Dictionary<string, int> SkinPurchaseInfo = new Dictionary<string, int>();

    public Button ButtonBuy;
    public Text TextSkinPrice;

    public Text TextADValue;

    public GameObject ButtonAdGold;

    private void Start()
    {
        // Loaded first, because GetSkinState, the price and the button states all read this
        // dictionary.
        GetSkinPurchaseInfo();
        HeroControl.Instance.m_HeroSkin.UpdateHeroSkin();
        HeroControl.Instance.SetHeroProperty(HeroPropertys.HeroPropertyStore[HeroControl.Instance.m_HeroSkin.HeroSkinsIndex]);
        m_SkinShopHeroPropertyUI.UpdateUI(HeroControl.m_HeroProperty);
        StartCoroutine(SetGASkin());

        // Only the equipped skin's button is left highlighted.
        skinCurrentSelect = HeroControl.Instance.m_HeroSkin.HeroSkinsIndex;
        for (int i = 0; i < HSSBS.Length; i++)
        {
            HSSBS[i].UpdateButtonStateSelect(false);
        }
        HSSBS[skinCurrentSelect].UpdateButtonStateSelect(true);
    }

    //滚动角色时更新，更换皮肤
    public void SetHeroSkinTemp(int index)
    {
        //解锁之后显示的皮肤
        if (GetSkinState(index) == 2)
        {
            // Only owned skins are remembered here, so closing on an unowned preview falls back to
            // this one.
            skinUnlockTemp = index;
        }

        //当前显示的皮肤
        skinCurrentSelect = index;
        HeroControl.Instance.m_CameraControl.UpdateCameraControl(true);
        HeroControl.Instance.m_HeroSkin.UpdateHeroSkinTemp(index);

        for (int i = 0; i < HSSBS.Length; i++)
        {
            HSSBS[i].UpdateButtonStateSelect(false);
        }

        HSSBS[index].UpdateButtonStateSelect(true);
        m_SkinShopHeroPropertyUI.UpdateUI(HeroPropertys.HeroPropertyStore[index]);
    }

    //关闭皮肤商店，调用
    public void SetHeroSkinLastUnlock()
    {
        // The previewed skin is saved only when owned or in test view; otherwise the last owned
        // choice is saved, so an unowned preview never stays equipped.
        if (GetSkinState(skinCurrentSelect) == 2 || MainSceneUI.TestView)
        {
            PlayerPrefs.SetInt("SelectSkin", skinCurrentSelect);
        }
        else
        {
            PlayerPrefs.SetInt("SelectSkin", skinUnlockTemp);
        }

        // The hero skin is reloaded from the saved selection before its properties and button
        // highlight are applied.
        HeroControl.Instance.m_HeroSkin.UpdateHeroSkin();
        HeroControl.Instance.SetHeroProperty(HeroPropertys.HeroPropertyStore[HeroControl.Instance.m_HeroSkin.HeroSkinsIndex]);
        m_SkinShopHeroPropertyUI.UpdateUI(HeroControl.m_HeroProperty);
        for (int i = 0; i < HSSBS.Length; i++)
        {
            HSSBS[i].UpdateButtonStateSelect(false);
        }

        HSSBS[HeroControl.Instance.m_HeroSkin.HeroSkinsIndex].UpdateButtonStateSelect(true);
    }

    //select a skin to unclock
    private void UnclockSkinIndex(int index)
    {
        buying = false;
        skinUnlockTemp = index;
        skinCurrentSelect = index;
        // The price is charged before the skin is marked owned; GetSkinPrice depends on the owned
        // count, so swapping these steps would charge the next, doubled price.
        GoldValue.AddGlodToChache(-GetSkinPrice());
        MainSceneUI.Instance.UpdateGoldUI();
        PlayerPrefs.SetInt("SelectSkin", index);
        UpdateSkinPurchaseInfo(index, 2);
        SaveSkinPurchaseInfoDisk();
        HeroControl.Instance.m_HeroSkin.UpdateHeroSkin();
        UpdateButtonState();
        AlertDialog.Instance.ShowSkinAnimation(index);
        HeroControl.Instance.SetHeroProperty(HeroPropertys.HeroPropertyStore[HeroControl.Instance.m_HeroSkin.HeroSkinsIndex]);
        m_SkinShopHeroPropertyUI.UpdateUI(HeroControl.m_HeroProperty);
    }

    /// <summary>
    /// Picks only from in-store skins, and only when gold covers the price; with none in store it
    /// shows message 61, and with too little gold it does nothing.
    /// </summary>
    public void UnclockSkinRandom()
    {
        if (buying)
        {
            return;
        }

        int[] skinsLocked = SkinInStore();

        if (skinsLocked.Length != 0)
        {
            if (GoldValue.GetGlodValue() >= GetSkinPrice())
            {
                // Random.Range with int bounds excludes the upper bound, so any index from 0 to
                // Length-1 can be picked.
                int skin = skinsLocked[UnityEngine.Random.Range(0, skinsLocked.Length)];

                // Set before the coroutine starts and cleared in UnclockSkinIndex after the
                // animation.
                buying = true;
                StartCoroutine(AnimatorUnlockSkin(skinsLocked, skin));
            }
        }
        else
        {
            AlertDialog.Instance.ShowSmallText(LanguageProperty.CurrentLanguage[61]);
        }
    }

    /// <summary>
    /// Free unlock that prefers an in-store skin and falls back to any skin not yet owned; it
    /// charges no gold and leaves the current selection unchanged.
    /// </summary>
    public void UnclockOneSkin()
    {
        int[] skinsLocked = SkinInStore();
        if (skinsLocked.Length == 0)
        {
            skinsLocked = SkinLocked();
        }

        if (skinsLocked.Length != 0)
        {
            int skin = skinsLocked[UnityEngine.Random.Range(0, skinsLocked.Length)];

            UpdateSkinPurchaseInfo(skin, 2);
            SaveSkinPurchaseInfoDisk();

            AlertDialog.Instance.ShowSkinAnimation(skin);
        }
        else
        {
            AlertDialog.Instance.ShowSmallText(LanguageProperty.CurrentLanguage[61]);
        }
    }

    private bool IsFootBallUnlock()
    {
        return GetSkinState(6) == 2;
    }

    /// <summary>
    /// Flashes a random candidate 10 times at 0.3 s, about 3 s in all, then highlights the skin
    /// already chosen by the caller and buys it; the flashes don't affect which skin is bought.
    /// </summary>
    private IEnumerator AnimatorUnlockSkin(int[] skins, int skin)
    {
        HSSBS[HeroControl.Instance.m_HeroSkin.HeroSkinsIndex].UpdateButtonStateSelect(false);
        for (int j = 0; j < 10; j++)
        {
            for (int i = 0; i < skins.Length; i++)
            {
                HSSBS[skins[i]].UpdateButtonStateSelect(false);
            }

            HSSBS[skins[UnityEngine.Random.Range(0, skins.Length)]].UpdateButtonStateSelect(true);
            yield return new WaitForSeconds(0.3f);
        }
        for (int i = 0; i < skins.Length; i++)
        {
            HSSBS[skins[i]].UpdateButtonStateSelect(false);
        }
        HSSBS[skin].UpdateButtonStateSelect(true);
        UnclockSkinIndex(skin);
    }

    /// <summary>
    /// Indices 0 to Count-1 are probed by name, so keys are expected to run skin0, skin1, ...
    /// without gaps; GetSkinState adds any missing index as locked.
    /// </summary>
    public int[] SkinInStore()
    {
        List<int> list = new List<int>();

        for (int i = 0; i < SkinPurchaseInfo.Count; i++)
        {
            if (GetSkinState(i) == 1)
            {
                list.Add(i);
            }
        }

        return list.ToArray();
    }

    /// <summary>
    /// Same scan as SkinInStore, but it keeps every skin whose state is below 2, both locked and in
    /// store.
    /// </summary>
    public int[] SkinLocked()
    {
        List<int> list = new List<int>();

        for (int i = 0; i < SkinPurchaseInfo.Count; i++)
        {
            if (GetSkinState(i) < 2)
            {
                list.Add(i);
            }
        }

        return list.ToArray();
    }

    /// <summary>
    /// The price doubles with each owned skin: one owned gives 100 &lt;&lt; 0 = 100, times 2 = 200;
    /// three owned gives 100 &lt;&lt; 2 = 400, times 2 = 800.
    /// </summary>
    public int GetSkinPrice()
    {
        int value = 100 << (UserHaveSkinCount() - 1);

        return value * 2;
    }

    public int UserHaveSkinCount()
    {
        int count = 0;

        for (int i = 0; i < SkinPurchaseInfo.Count; i++)
        {
            if (GetSkinState(i) == 2)
            {
                count++;
            }
        }

        return count;
    }

    /// <summary>
    /// TextADValue shows the ad reward (ad count + 1) * 100, so a count of 2 shows 300.
    /// </summary>
    public void UpdateButtonState()
    {
        TextSkinPrice.text = GetSkinPrice().ToString();
        TextADValue.text = ((PlayerPrefs.GetInt(KeyValue.SkinShopGetGold_ADCount) + 1) * 100).ToString();

        // Buying is disabled only when gold is short and something is still in store; with an
        // empty store the button stays usable so UnclockSkinRandom can show its message.
        if (GoldValue.GetGlodValue() < GetSkinPrice() && SkinInStore().Length != 0)
        {
            ButtonBuy.interactable = false;
        }
        else
        {
            ButtonBuy.interactable = true;
        }

        for (int i = 0; i < HSSBS.Length; i++)
        {
            HSSBS[i].UpdateButtonState();
        }

        if (GameAdsScript.Instance.IsADLoaded())
        {
            ButtonAdGold.SetActive(true);
        }
        else
        {
            ButtonAdGold.SetActive(false);
        }
    }

    /// <summary>
    /// Only a locked skin moves to state 1; owned or in-store skins keep their state, but the save
    /// and refresh run either way.
    /// </summary>
    public void MoveSkinToStore(int skin)
    {
        if (GetSkinState(skin) == 0)
        {
            UpdateSkinPurchaseInfo(skin, 1);
        }

        SaveSkinPurchaseInfoDisk();
        UpdateButtonState();
    }

    public void GetAdGold()
    {
        if (GameAdsScript.Instance.IsADLoaded())
        {
            getGold = false;
            GameAdsScript.Instance.UserChoseToWatchAd(5);
            // Assignment replaces any earlier handler, and the callback removes itself when it
            // runs.
            GameAdsScript.Instance.RewardedVideoComplete = RewardedVideoComplete;
        }
        else
        {
            ButtonAdGold.SetActive(false);
        }
    }

    bool getGold;

    /// <summary>
    /// The reward uses the same (count + 1) * 100 formula as the label; a false result only hides
    /// the ad button.
    /// </summary>
    private void RewardedVideoComplete(bool b)
    {
        GameAdsScript.Instance.RewardedVideoComplete -= RewardedVideoComplete;
        ButtonAdGold.SetActive(false);
        int goldValue = (PlayerPrefs.GetInt(KeyValue.SkinShopGetGold_ADCount) + 1) * 100;
       
        if (b)
        {
            ButtonAdGold.SetActive(false);
            MissionsData.Missions_D_AddCompleteCount();
            AlertDialog.Instance.ShowUpText("+" + goldValue, true);
            // Gold is added after a 1 s delay, and then the buttons are refreshed so the buy
            // button reflects the new balance.
            StartCoroutine(IAddGoldDisk(goldValue));

            getGold = false;
            GameAnalyticsScript.UserEarnedReward(5);
        }
    }

    IEnumerator IAddGoldDisk(int gold)
    {
        yield return new WaitForSeconds(1f);
        MainSceneUI.Instance.AddGoldToCache(gold);
        UpdateButtonState();
    }

    //请求Skin的购买状态
    private void GetSkinPurchaseInfo()
    {
        // The stored string alternates key and value separated by @; in the default, skin0 is
        // owned and several skins are in store.
        string skinStateAll = CryptoPrefs.GetString("SkinStateAll", "skin0@2@skin1@0@skin2@0@skin3@0@skin4@1@skin5@1@skin6@1@skin7@1@skin8@0@skin9@0@skin10@0@skin11@1@skin12@0@skin13@0@skin14@0");

        UnityEngine.Debug.Log(skinStateAll);

        string[] splitSkinAll = Regex.Split(skinStateAll, "@", RegexOptions.IgnoreCase);

        // Even entries are keys and the next entry is their value, so the string needs an even
        // number of parts and unique keys, since Dictionary.Add throws on a repeated key.
        for (int i = 0; i < splitSkinAll.Length; i++)
        {
            if (i % 2 == 0)
            {
                SkinPurchaseInfo.Add(splitSkinAll[i], int.Parse(splitSkinAll[i + 1]));
            }
        }

        // Written back at once, so a default or freshly read state is stored in the same format.
        SaveSkinPurchaseInfoDisk();
    }

    //修改某一皮肤的状态
    private void UpdateSkinPurchaseInfo(int skin, int purchaseState)
    {
        // An unknown index is added rather than rejected, with a warning in the log.
        string key = "skin" + skin;

        if (SkinPurchaseInfo.ContainsKey(key))
        {
            SkinPurchaseInfo[key] = purchaseState;
        }
        else
        {
            SkinPurchaseInfo.Add(key, purchaseState);

            UnityEngine.Debug.LogWarning("Add one new SkinIndex <SkinStateAll>###################################");
        }
    }

    //存储皮肤的购买状态
    private void SaveSkinPurchaseInfoDisk()
    {
        // Joins key@value pairs with @ and no trailing separator, for example skin0@2@skin1@0.
        string toSave = "";

        string[] keys = new string[SkinPurchaseInfo.Count];
        int[] values = new int[SkinPurchaseInfo.Count];

        int index = 0;
        foreach (string item in SkinPurchaseInfo.Keys)
        {
            keys[index] = item;
            values[index] = SkinPurchaseInfo[item];
            index++;
        }

        for (int i = 0; i < keys.Length; i++)
        {
            toSave = toSave + keys[i] + "@" + values[i];

            if (i != keys.Length - 1)
                toSave += "@";
        }

        CryptoPrefs.SetString("SkinStateAll", toSave);

        UnityEngine.Debug.Log(toSave + "####");
    }

    //获取皮肤的购买状态   0 lock ，1 instore，2 unlock
    public int GetSkinState(int skinIndex)
    {
        // A missing index is inserted as locked (0) and then read again, so every call returns a
        // state and grows the dictionary by at most one entry.
        if (SkinPurchaseInfo.ContainsKey("skin" + skinIndex))
        {
            return SkinPurchaseInfo["skin" + skinIndex];
        }
        else
        {
            SkinPurchaseInfo.Add("skin" + skinIndex, 0);
            return GetSkinState(skinIndex);
        }
    }

    /// <summary>
    /// Ignored while a random unlock is animating, so the purchase finishes before the selection is
    /// saved.
    /// </summary>
    public void CloseSkinShop()
    {
        if (buying)
        {
            return;
        }

        SetHeroSkinLastUnlock();
        StartCoroutine(SetGASkin());
        MainSceneUI.Instance.SetUIState(UIState.Prepare);
    }

    HeroProperty GetHeroProperty(int index)
    {

        return null;
    }

    /// <summary>
    /// Reports whichever skin is equipped 3 s after the call, not the one equipped at the moment of
    /// the call.
    /// </summary>
    IEnumerator SetGASkin()
    {
        yield return new WaitForSeconds(3);
        GameAnalyticsScript.UseSkin(HeroControl.Instance.m_HeroSkin.HeroSkinsIndex);
    }
}
