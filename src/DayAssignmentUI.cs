/*
 * Shows progress for the three daily tasks stored in DayAssignmentTimeClock: 60 for Obstacle, 8
 * for SlowMotion and 5 for DeadLive. Each task that is complete but unclaimed adds 100 gold to
 * awardG and sets a private pending flag. GotAward saves those flags as claimed, pays awardG and
 * redraws. The ad path doubles awardG before calling GotAward. UpdateValue must run before either
 * payout, because GotAward trusts whatever flags and total the last UpdateValue left behind.
 */
using UnityEngine;
using UnityEngine.UI;
public class DayAssignmentUI : MonoBehaviour
{
    [Header("底总结果")]
    public Text TextObstacle;
    public Image ImageObstacle;
    public Text TextObstacleState;
    /// <summary>
    /// Set only by UpdateValue when Obstacle is complete and unclaimed. GotAward reads it and
    /// clears it.
    /// </summary>
    private bool GotObstacle;
    public Text TextSlowMotion;
    public Image ImageSlowMotion;
    public Text TextSlowMotionState;
    private bool GotSlowMotion;
    public Text TextDeadLive;
    public Image ImageDeadLive;
    public Text TextDeadLiveState;
    private bool GotDeadLive;

    public Text TextAwardValue;

    public GameObject GotAwardUI;
    public GameObject NoneAwardUI;

    public GameObject[] GameObjectGotState;
    public GameObject[] GoldText;

    /// <summary>
    /// Total gold pending, at 100 per claimable task. It is rebuilt from zero on every UpdateValue,
    /// so two claimable tasks give 200.
    /// </summary>
    private int awardG;

    public GameObject ButtonAD;
    public Image ImageGet;
    // Start is called before the first frame update
    void Start()
    {
        TextObstacle.font = LanguageProperty.FontUse;
        TextObstacleState.font = LanguageProperty.FontUse;
        TextSlowMotion.font = LanguageProperty.FontUse;
        TextSlowMotionState.font = LanguageProperty.FontUse;
        TextDeadLive.font = LanguageProperty.FontUse;
        TextDeadLiveState.font = LanguageProperty.FontUse;
        TextAwardValue.font = LanguageProperty.FontUse;
    }
    /// <summary>
    /// Returns true when at least one task can be claimed. It starts with the no-award panel and
    /// switches to the award panel as soon as one claimable task is found.
    /// </summary>
    public bool UpdateValue()
    {
        bool claimable = false;

        awardG = 0;

        if (GotAwardUI != null)
        {
            GotAwardUI.SetActive(false);
        }

        if (NoneAwardUI != null)
        {
            NoneAwardUI.SetActive(true);
        }

        GotObstacle = false;
        GotSlowMotion = false;
        GotDeadLive = false;
        //避障百分比
        int obstacleCount = Mathf.Clamp(DayAssignmentTimeClock.DayAssignmentObstacle, 0, 60);
        TextObstacle.text = obstacleCount + "/60";
        ImageObstacle.fillAmount = obstacleCount / 60.0f;

        // There are three states per task. Below the goal it shows language entry 55 and the gold
        // icon. Complete and claimed shows entry 57 and the got marker. Complete but unclaimed
        // shows entry 56 and adds to the reward.
        if (obstacleCount >= 60)
        {
            if (DayAssignmentTimeClock.GotDAObstacle)
            {
                TextObstacleState.text = LanguageProperty.CurrentLanguage[57];
                GameObjectGotState[0].SetActive(true);
                GoldText[0].SetActive(false);
            }
            else
            {
                if (GotAwardUI != null)
                {
                    GotAwardUI.SetActive(true);
                }

                if (NoneAwardUI != null)
                {
                    NoneAwardUI.SetActive(false);
                }

                GotObstacle = true;
                awardG += 100;
                TextObstacleState.text = LanguageProperty.CurrentLanguage[56];
                GameObjectGotState[0].SetActive(false);
                GoldText[0].SetActive(true);

                claimable = true;
            }
        }
        else
        {
            TextObstacleState.text = LanguageProperty.CurrentLanguage[55];
            GameObjectGotState[0].SetActive(false);
            GoldText[0].SetActive(true);
        }

        //慢动作百分比
        int slowMotionCount = Mathf.Clamp(DayAssignmentTimeClock.DayAssignmentSlowMotion, 0, 8);
        TextSlowMotion.text = slowMotionCount + "/8";
        ImageSlowMotion.fillAmount = slowMotionCount / 8.0f;

        if (slowMotionCount >= 8)
        {
            if (DayAssignmentTimeClock.GotDASlowMotion)
            {
                TextSlowMotionState.text = LanguageProperty.CurrentLanguage[57];
                GameObjectGotState[1].SetActive(true);
                GoldText[1].SetActive(false);
            }
            else
            {
                if (GotAwardUI != null)
                {
                    GotAwardUI.SetActive(true);
                }

                if (NoneAwardUI != null)
                {
                    NoneAwardUI.SetActive(false);
                }

                TextSlowMotionState.text = LanguageProperty.CurrentLanguage[56];
                GameObjectGotState[1].SetActive(false);
                GoldText[1].SetActive(true);

                GotSlowMotion = true;
                awardG += 100;
                claimable = true;
            }
        }
        else
        {
            TextSlowMotionState.text = LanguageProperty.CurrentLanguage[55];
            GameObjectGotState[1].SetActive(false);
            GoldText[1].SetActive(true);
        }

        //幸存者
        int deadLiveCount = Mathf.Clamp(DayAssignmentTimeClock.DayAssignmentDeadLive, 0, 5);
        TextDeadLive.text = deadLiveCount + "/5";
        ImageDeadLive.fillAmount = deadLiveCount / 5.0f;
        if (deadLiveCount >= 5)
        {
            if (DayAssignmentTimeClock.GotDADeadLive)
            {
                TextDeadLiveState.text = LanguageProperty.CurrentLanguage[57];
                GameObjectGotState[2].SetActive(true);
                GoldText[2].SetActive(false);
            }
            else
            {
                if (GotAwardUI != null)
                {
                    GotAwardUI.SetActive(true);
                }

                if (NoneAwardUI != null)
                {
                    NoneAwardUI.SetActive(false);
                }  

                TextDeadLiveState.text = LanguageProperty.CurrentLanguage[56];
                GameObjectGotState[2].SetActive(false);
                GoldText[2].SetActive(true);

                GotDeadLive = true;
                awardG += 100;
                claimable = true;
            }
        }
        else
        {
            TextDeadLiveState.text = LanguageProperty.CurrentLanguage[55];
            GameObjectGotState[2].SetActive(false);
            GoldText[2].SetActive(true);
        }

        TextAwardValue.text = awardG.ToString();

        // The ad button and ImageGet are opposites, so exactly one of them is visible depending on
        // whether an ad is loaded.
        if (ButtonAD != null)
        {
            ButtonAD.SetActive(GameAdsScript.Instance.IsADLoaded());
        }
        if (ImageGet != null)
        {
            ImageGet.enabled = !GameAdsScript.Instance.IsADLoaded();
        }

        return claimable;
    }
       
    /// <summary>
    /// Only tasks flagged by the last UpdateValue are marked claimed, so a task finished in between
    /// is left for the next pass. If UpdateValue never ran, awardG is 0 and nothing is paid.
    /// </summary>
    public void GotAward()
    {
        if (GotObstacle)
        {
            DayAssignmentTimeClock.GotDAObstacle = true;
            GotObstacle = false;
        }
        if (GotSlowMotion)
        {
            DayAssignmentTimeClock.GotDASlowMotion = true;
            GotSlowMotion = false;
        }
        if (GotDeadLive)
        {
            DayAssignmentTimeClock.GotDADeadLive = true;
            GotDeadLive = false;
        }

        // The gold must be paid before UpdateValue runs, because UpdateValue resets awardG and
        // recomputes it. With nothing left pending it drops to 0.
        MainSceneUI.Instance.AddGoldToCache(awardG);

        UpdateValue();
    }

    public void GotAwardAD()
    {
        if (GameAdsScript.Instance.IsADLoaded())
        {
            AdFreeLottery();
        }
    }

    /// <summary>
    /// Requests the ad and then stores the callback with plain assignment, which replaces any
    /// handler already held in RewardedVideoComplete.
    /// </summary>
    public void AdFreeLottery()
    {
        GameAdsScript.Instance.UserChoseToWatchAd(0);
        GameAdsScript.Instance.RewardedVideoComplete = RewardedVideoComplete;
    }

    /// <summary>
    /// Unsubscribes first so a later video does not pay again. On success 200 pending becomes 400
    /// before GotAward pays. The ad button is hidden whatever the outcome, overriding the state
    /// GotAward's redraw gave it.
    /// </summary>
    private void RewardedVideoComplete(bool b)
    {
        GameAdsScript.Instance.RewardedVideoComplete -= RewardedVideoComplete;
        if (b)
        {
            MissionsData.Missions_D_AddCompleteCount();

            awardG *= 2;
            GotAward();
        }
        ButtonAD.SetActive(false);
    }
}
