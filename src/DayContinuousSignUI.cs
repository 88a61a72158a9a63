/*
 * Drives the seven-day sign-in panel. SetState refreshes the streak through
 * DayContinuousSignTimeClock and draws the calendar. GotDayRecord pays the current day, and the ad
 * path pays double. Days 1 to 7 pay 60, 120, 240, 300, 500, 1000 and 2000 gold. The 120 amount
 * instead unlocks a skin once, tracked by DaySkinGetState. Claiming day 7 restarts the streak.
 * Once claimed, Update shows a countdown to the deadline.
 */
using UnityEngine;
using UnityEngine.UI;

public class DayContinuousSignUI : MonoBehaviour
{
    public GameObject GameObjectTimeClock;
    public Text TextNextRecordTime;
    /// <summary>
    /// Cached copy of the claimed flag, reloaded by SetState and set after a claim. The buttons and
    /// Update read this copy, not PlayerPrefs.
    /// </summary>
    private bool GotAward;
    private System.DateTime TimeFlag;
    private int AwardIndex;

    public Image[] DayBackground;
    public Sprite SpriteDayActive;
    public Sprite SpriteDayUnActive;

    public GameObject GameObjectGotButton;
    public GameObject GameObjectGotButtonAD;
    public GameObject[] GameObjectGotUI;
    public SetRawImageTexture[] m_SetRawImageTextures;

    public GameObject Day2TypeGold;
    public GameObject Day2TypeSkin;

    public Texture TextureGoldColor;
    public Texture TextureGoldGray;
    public Texture TextureGoldColorTypeB;
    public Texture TextureGoldGrayTypeB;
    public static bool DaySkinGetState
    {
        get
        {
            return PlayerPrefs.GetInt("DaySkinGetState", 0) == 1;
        }
        set
        {
            PlayerPrefs.SetInt("DaySkinGetState", value ? 1 : 0);
        }
    }

    /// <summary>
    /// Stored inverted: 0 or a missing key reads as true.
    /// </summary>
    public static bool DaySkinStateUpdate
    {
        get
        {
            return PlayerPrefs.GetInt("DaySkinStateUpdate",0) == 0;
        }
        set
        {
            PlayerPrefs.SetInt("DaySkinStateUpdate", value ? 0 : 1);
        }
    }
    /// <summary>
    /// UpdateDayFirstIn must run before the flag, index and claimed state are read, so the panel
    /// shows the advanced or reset streak. With index 3, the first three backgrounds are active.
    /// </summary>
    public void SetState(bool b)
    {
        gameObject.SetActive(b);
        if (b)
        {
            DayContinuousSignTimeClock.UpdateDayFirstIn();
            TimeFlag = DayContinuousSignTimeClock.GetTimeFlagSignIn();
            AwardIndex = DayContinuousSignTimeClock.GetSignInDayIndex();
            GotAward = DayContinuousSignTimeClock.IsGotDayAward();

            for (int i = 0; i < DayBackground.Length; ++i)
            {
                if (i < AwardIndex)
                {
                    DayBackground[i].sprite = SpriteDayActive;
                }
                else
                {
                    DayBackground[i].sprite = SpriteDayUnActive;
                }
            }

            UpdateUIState();
        }
    }
    /// <summary>
    /// The skin day is recognised by the amount 120, which only day 2 returns. If the skin is
    /// already owned, that day pays 120 gold instead.
    /// </summary>
    public void GotDayRecord()
    {
        if (GotAward == false)
        {
            int NumToget = GotDayAwardGold();
            if (NumToget != 120)
            {
                MainSceneUI.Instance.AddGoldToCache(NumToget);
            }
            else
            {
                if (DaySkinGetState)
                {
                    MainSceneUI.Instance.AddGoldToCache(120);
                }
                else
                {
                    MainSceneUI.Instance.m_SkinShop.UnclockOneSkin();
                    DaySkinGetState = true;
                }
            }
            
            GotAward = true;
            UpdateUIState();

            MissionsData.Missions_E_AddCompleteCount();
        }
    }
    /// <summary>
    /// Marks the day claimed in storage before choosing the amount, and returns 0 if it was already
    /// claimed. An index outside 1 to 7 also returns 0 but still marks the day claimed.
    /// </summary>
    public int GotDayAwardGold()
    {
        int _addgold = 0;
        if (DayContinuousSignTimeClock.IsGotDayAward() == false)
        {
            DayContinuousSignTimeClock.SetDayAwardTrue();
            switch (DayContinuousSignTimeClock.GetSignInDayIndex())
            {
                case 1:
                    {
                        _addgold = 60;
                        break;
                    }
                case 2:
                    {
                        _addgold = 120;
                        break;
                    }
                case 3:
                    {
                        _addgold = 240;
                        break;
                    }
                case 4:
                    {
                        _addgold = 300;
                        break;
                    }
                case 5:
                    {
                        _addgold = 500;
                        break;
                    }
                case 6:
                    {
                        _addgold = 1000;
                        break;
                    }
                // Day 7 moves the deadline to a day after the last UpdateDayFirstIn and writes
                // index 0. The next advance makes that index 1.
                case 7:
                    {
                        _addgold = 2000;
                        DayContinuousSignTimeClock.InitTimeFlagSignIn();
                        DayContinuousSignTimeClock.InitSignInContinuousDay();

                        DaySkinStateUpdate = false;
                        break;
                    }
                default:
                    break;
            }
        }
        return _addgold;
    }
    // Update is called once per frame
    void Update()
    {
        if (GotAward)
        {
            // hh shows only the hours part (0 to 23). That is enough here, because the deadline
            // set by UpdateDayFirstIn is at most a day ahead.
            System.TimeSpan RemainTime = TimeFlag - System.DateTime.Now;
            TextNextRecordTime.text = RemainTime.ToString(@"hh\:mm\:ss");
        }
    }

    /// <summary>
    /// Shows the claim button while unclaimed and the countdown once claimed. The ad button is
    /// updated only in the unclaimed case.
    /// </summary>
    void UpdateUIState()
    {
        GameObjectGotButton.SetActive(!GotAward);
        GameObjectTimeClock.SetActive(GotAward);

        if (!GotAward)
        {
            GameObjectGotButtonAD.SetActive(GameAdsScript.Instance.IsADLoaded());
        }


        // Assumes at least seven entries in GameObjectGotUI and m_SetRawImageTextures. Worked
        // example with index 3, claimed: days 0 and 1 show colour and the marker, day 2 shows grey
        // with the marker, days 3 to 5 are grey, and day 6 uses the TypeB grey texture.
        for(int i = 0; i < 7; ++i)
        {
            if(i < AwardIndex - 1)
            {
                GameObjectGotUI[i].SetActive(true);

                m_SetRawImageTextures[i].UpdateTexture(TextureGoldColor);
            }
            else if (i == AwardIndex - 1) 
            {
                GameObjectGotUI[i].SetActive(GotAward);
                if (i < 6)
                {
                    m_SetRawImageTextures[i].UpdateTexture(GotAward ? TextureGoldGray : TextureGoldColor);
                }
                else
                {
                    m_SetRawImageTextures[i].UpdateTexture(GotAward ? TextureGoldGrayTypeB : TextureGoldColorTypeB);
                }
            }
            else
            {
                GameObjectGotUI[i].SetActive(false);
                if (i < 6)
                {
                    m_SetRawImageTextures[i].UpdateTexture(TextureGoldGray);
                }    
                else
                {
                    m_SetRawImageTextures[i].UpdateTexture(TextureGoldGrayTypeB);
                }
            }
        }

        // The gold icon replaces the skin icon only when the skin is owned and DaySkinStateUpdate
        // is false.
        if(DaySkinGetState && DaySkinStateUpdate == false)
        {
            Day2TypeGold.SetActive(true);
            Day2TypeSkin.SetActive(false);
        }
        else
        {
            Day2TypeGold.SetActive(false);
            Day2TypeSkin.SetActive(true);
        }
    }

    public void GotDayRecordAD()
    {
        if (GameAdsScript.Instance.IsADLoaded() && GotAward == false)
        {
            GameAdsScript.Instance.UserChoseToWatchAd(1);
            GameAdsScript.Instance.RewardedVideoComplete = RewardedVideoComplete;
        }
    }
    /// <summary>
    /// Pays double: day 3 gives 480. On the skin day it unlocks the skin and adds a single 120 if
    /// the skin is not yet owned, and pays 240 if it is.
    /// </summary>
    private void RewardedVideoComplete(bool b)
    {
        GameAdsScript.Instance.RewardedVideoComplete -= RewardedVideoComplete;
        if (b)
        {
            MissionsData.Missions_D_AddCompleteCount();

            MissionsData.Missions_E_AddCompleteCount();
            int NumToget = GotDayAwardGold();
            if (NumToget != 120)
            {
                MainSceneUI.Instance.AddGoldToCache(NumToget * 2);
            }
            else
            {
                if (DaySkinGetState)
                {
                    MainSceneUI.Instance.AddGoldToCache(NumToget * 2);
                }
                else
                {
                    MainSceneUI.Instance.m_SkinShop.UnclockOneSkin();
                    MainSceneUI.Instance.AddGoldToCache(NumToget);

                    DaySkinGetState = true;
                }
            }
                
            GotAward = true;
            UpdateUIState();
        }
    }
}
