/*
 * Runs a daily prize wheel. Init reads the daily-spin state from DayLotteryTimeClock and shows
 * either the countdown or the start button. StartLottery, or a finished rewarded ad, picks a prize
 * slot and sets rotat. Update then spins the pointer and, after four seconds, stops it once it
 * enters the chosen slot's angle window. AddOneAward grants delayed gold or unlocks a skin, resets
 * the spin state and calls Init again; only the free spin moves the next-spin time.
 */
using System.Security.Cryptography;
using UnityEngine;
using System.Collections;
using LitJson;
using System;
using UnityEngine.UI;

public class DayLotteryUI : MonoBehaviour
{
    public RectTransform RectTransformPointer;

    public GameObject GameObjectTimeClock, GameObjectButtonStart;
    public Text TextTimeClock;
    /// <summary>
    /// Next time the free spin is available, copied from DayLotteryTimeClock in Init; Update counts
    /// down to it every frame.
    /// </summary>
    DateTime TimeFlag;

    public GameObject ButtonAD;
    public GameObject ButtonBack;

    public void Init()
    {
        // UpdateDayLottery runs first so that GotDayLottery and TimeFlagDayLottery are current
        // before they are read below.
        DayLotteryTimeClock.UpdateDayLottery();
        TimeFlag = DayLotteryTimeClock.TimeFlagDayLottery;
        if (DayLotteryTimeClock.GotDayLottery)
        {
            GameObjectTimeClock.SetActive(true);
            GameObjectButtonStart.SetActive(false);
        }
        else
        {
            GameObjectTimeClock.SetActive(false);
            GameObjectButtonStart.SetActive(true);
        }

        ButtonAD.SetActive(GameAdsScript.Instance.IsADLoaded());
    }

    /// <summary>
    /// rotat is true while the wheel spins, speed multiplies a base of 36 degrees per second, and
    /// resultAward is the slot index 0–5 the pointer must stop on.
    /// </summary>
    bool rotat;
    float speed = 1;
    int resultAward;

    public void StartLottery()
    {
        // Once GotDayLottery is set, calls do nothing until DayLotteryTimeClock clears it.
        if (!DayLotteryTimeClock.GotDayLottery)
        {
            rotat = true;
            // Odds out of 500: slots 5, 1 and 2 get 100 each (20%), slot 3 gets 150 and slot 0
            // gets 50 (10%). The random == 400 check runs after the chain, so 400, otherwise slot
            // 3, becomes slot 4. That leaves slot 3 with 149 chances and slot 4 with one in 500.
            int random = UnityEngine.Random.Range(0, 500);//0-499
            if (random < 100)
            {
                resultAward = 5;//50
            }
            else if (random < 200)
            {
                resultAward = 1;//25
            }
            else if (random < 300)
            {
                resultAward = 2;//50
            }
            else if (random < 450)
            {
                resultAward = 3;//25
            }
            else if (random < 500)
            {
                resultAward = 0;//150
            }
            if(random == 400)
            {
                resultAward = 4;//random skin
            }

            DayLotteryTimeClock.GotDayLottery = true;
            // The next free spin comes one day after this press, and the buttons are hidden so the
            // spin cannot be restarted or left mid-turn.
            DayLotteryTimeClock.TimeFlagDayLottery = System.DateTime.Now.AddDays(1);
            ButtonBack.SetActive(false);
            GameObjectButtonStart.SetActive(false);
            ButtonAD.SetActive(false);
        }
    }

    float timeClock;

    private void Update()
    {

        if (rotat)
        {
            timeClock += Time.deltaTime;
            // Each frame turns deltaTime × 36 × speed degrees, so speed 1 is 36°/s and speed 30 is
            // 1080°/s.
            RectTransformPointer.Rotate(new Vector3(0, 0, Time.deltaTime * 36 * speed), Space.Self);
            // For the first 2 seconds speed grows by 15 per second; starting from 1 it reaches
            // about 30 when the 2 seconds end.
            if (speed < 30 && timeClock < 2)
            {
                speed += Time.deltaTime * 15;
            }
            // After 2 seconds speed falls by 10 per second down to 2; from 30 that takes about 2.8
            // seconds, so the wheel may still be slowing when the stop check starts at 4 seconds.
            if (timeClock > 2 && speed > 2)
            {
                speed -= Time.deltaTime * 10;
            }
            // From 4 seconds on the pointer keeps turning until its z angle lands in the chosen
            // slot's window, then snaps to the slot centre. Slots are 60° apart (0, 60, … 300) and
            // each window is about 15° wide; at speed 2 (72°/s), a 1/60 s frame moves 1.2°.
            if (timeClock >= 4)
            {
                switch (resultAward)
                {
                    case 0:
                        // Slot 0 straddles 0°, so its window needs two ranges because
                        // localEulerAngles wraps from 360 back to 0.
                        if (RectTransformPointer.localEulerAngles.z > 355 || RectTransformPointer.localEulerAngles.z < 10)
                        {
                            AddOneAward(0);
                            RectTransformPointer.localEulerAngles = new Vector3(0, 0, 0);
                        }
                        break;
                    case 1:
                        if (RectTransformPointer.localEulerAngles.z > 55 && RectTransformPointer.localEulerAngles.z < 70)
                        {
                            AddOneAward(1);
                            RectTransformPointer.localEulerAngles = new Vector3(0, 0, 60);
                        }
                        break;
                    case 2:
                        if (RectTransformPointer.localEulerAngles.z > 115 && RectTransformPointer.localEulerAngles.z < 130)
                        {
                            AddOneAward(2);
                            RectTransformPointer.localEulerAngles = new Vector3(0, 0, 120);
                        }
                        break;
                    case 3:
                        if (RectTransformPointer.localEulerAngles.z > 175 && RectTransformPointer.localEulerAngles.z < 190)
                        {
                            AddOneAward(3);
                            RectTransformPointer.localEulerAngles = new Vector3(0, 0, 180);
                        }
                        break;
                    case 4:
                        if (RectTransformPointer.localEulerAngles.z > 235 && RectTransformPointer.localEulerAngles.z < 250)
                        {
                            AddOneAward(4);
                            RectTransformPointer.localEulerAngles = new Vector3(0, 0, 240);
                        }
                        break;
                    case 5:
                        if (RectTransformPointer.localEulerAngles.z > 295 && RectTransformPointer.localEulerAngles.z < 310)
                        {
                            AddOneAward(5);
                            RectTransformPointer.localEulerAngles = new Vector3(0, 0, 300);
                        }
                        break;
                    default: break;
                }
            }
        }

        // Runs every frame, spinning or not; the format shows hours, minutes and seconds only, so
        // whole days in the span are not displayed.
        TimeSpan time = TimeFlag - DateTime.Now;
        TextTimeClock.text = time.ToString(@"hh\:mm\:ss");
    }

    private void AddOneAward(int award)
    {
        // Resetting here makes the next spin, daily or ad, start from speed 1 with a zero timer.
        rotat = false;
        timeClock = 0;
        resultAward = 0;
        speed = 1;
        int count = 0;
        // Slot to gold: 0→150, 1→25, 2→50, 3→25, 5→50; slot 4 gives 0, which selects the
        // skin-unlock branch below.
        switch (award)
        {
            case 0:
                count = 150;
                break;
            case 1:
                count = 25;
                break;
            case 2:
                count = 50;
                break;
            case 3:
                count = 25;
                break;
            case 4:
                count = 0;
                break;
            case 5:
                count = 50;
                break;
        }
        if (count > 0)
        {
            AlertDialog.Instance.ShowUpText("+" + count, true);
            // The +count text appears at once, while the gold reaches MainSceneUI one second later
            // through IAddGoldDisk.
            StartCoroutine(IAddGoldDisk(count));

            Init();
        }
        else
        {
            MainSceneUI.Instance.m_SkinShop.UnclockOneSkin();
            Init();
        }
        ButtonBack.SetActive(true);
    }

    IEnumerator IAddGoldDisk(int gold)
    {
        yield return new WaitForSeconds(1);
        MainSceneUI.Instance.AddGoldToCache(gold);
    }

    public void StartLotteryAD()
    {

        // Nothing happens if no ad is loaded.
        if (GameAdsScript.Instance.IsADLoaded())
        {
            AdFreeLottery();
            ButtonAD.SetActive(false);
        }
    }




    public void AdFreeLottery()
    {
        GameAdsScript.Instance.UserChoseToWatchAd(2);
        // Assigning with = replaces any handlers already on RewardedVideoComplete; this handler
        // removes itself when called.
        GameAdsScript.Instance.RewardedVideoComplete = new GameAdsScript.DelegateUserAdClosed(RewardedVideoComplete);
    }

    private void RewardedVideoComplete(bool b)
    {
        GameAdsScript.Instance.RewardedVideoComplete -= RewardedVideoComplete;
        if (b)
        {
            // Only a finished ad (b true) counts toward the mission and starts a spin; either way
            // the ad button returns only if the wheel is idle and another ad is loaded.
            MissionsData.Missions_D_AddCompleteCount();
            ADLotteryAwardGold();
        }
        ButtonAD.SetActive(!rotat && GameAdsScript.Instance.IsADLoaded());
    }

    /// <summary>
    /// Same odds as StartLottery, but GotDayLottery and the next-spin time are left untouched, so
    /// the ad spin does not use up the daily one.
    /// </summary>
    private void ADLotteryAwardGold()
    {

        rotat = true;
        int random = UnityEngine.Random.Range(0, 500);//0-499
        if (random < 100)
        {
            resultAward = 5;//50
        }
        else if (random < 200)
        {
            resultAward = 1;//25
        }
        else if (random < 300)
        {
            resultAward = 2;//50
        }
        else if (random < 450)
        {
            resultAward = 3;//25
        }
        else if (random < 500)
        {
            resultAward = 0;//150
        }
        if (random == 400)
        {
            resultAward = 4;//random skin
        }
        ButtonBack.SetActive(false);
        GameObjectButtonStart.SetActive(false);
    }

    public void CloseUI()
    {
        // Ignored while the wheel spins; ButtonBack is also hidden during a spin.
        if (!rotat)
        {
            MainSceneUI.Instance.SetUIState(UIState.Prepare);
        }
    }
}
