/*
 * Runs the in-play HUD and the end-of-level flow: score, energy, level and progress bars, the
 * skill button, the game-over and revive screens, and the completion reward screen. Gold moves in
 * stages. GameComplete stores the level's gold plus the hero's earnings bonus, GameCompleteUI
 * shows it after a delay, and the SetCompleteUIStep states decide which completion panel is
 * visible. Finally SaveGold or the rewarded-ad callback banks the total through MainSceneUI and
 * zeroes the counters. Update drives three timed effects: the fade after death, the revive
 * countdown and the gold count-up. The HeroGamePlaying property keeps HeroSkillControl.HeroLive in
 * step with the play state.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class MainSceneUIPlay : MonoBehaviour
{
    public DayAssignmentUI m_DayAssignmentUI;
    public GameObject PanelComplete;
    public GameObject CompleteDayAssignment;
    public GameObject CompleteDoubleAward;
    public GameObject CompleteNextScene;
    public Text SceneGotGoldUI;
    public Text HeroPropertyEarnings;
    /// <summary>
    /// True only in the Account step, where Update counts sceneGold up to totalGold one unit per
    /// frame.
    /// </summary>
    private bool UpdateGoldUI;
    public Text TextScoreComplete;
    /// <summary>
    /// Holds the level's gold, and during the count-up it also serves as the number on display.
    /// </summary>
    private int sceneGold;
    private int heroPropertyGold;
    private int totalGold;
    public MainSceneUIPlayEndWar m_MainSceneUIPlayEndWar;
    public UIState CurrentUIState;
    private bool DoubleGold;

    public GameObject PanelGameOver;
    public GameObject OverRelive;
    public Text TextGameOverValue;
    public Image OverImageBlackScreen;
    public Image OverImageDeadingUI;
    /// <summary>
    /// Seconds since death started. Update uses it as the fade alpha while dead is set.
    /// </summary>
    private float time;
    private bool dead;

    /// <summary>
    /// Set by ShowGameOverUI while the revive offer is open. Update then drains DeadTime and ends
    /// the game when it reaches zero.
    /// </summary>
    private bool StartDead = false;
    private float DeadTime;

    public GameObject ButtonNoThanks;

    public Image ImageEnergyValue;
    public RawImage ImageEnergy;
    public Sprite SpriteEnergyValue;
    public Texture SpriteEnergy;
    public Sprite SpriteEnergyValue2;
    public Texture SpriteEnergy2;
    public GameObject GameObjectEnergyValue;
    public GameObject GameObjectSlowMotion;

    public Text TextScore;
    public Text TextScoreAdd;
    private int score;
    private bool animScore;

    public Text TextLevel;
    public Text TextNextLevel;
    public Text TextLevelPrepare1;
    public Text TextLevelPrepare2;
    public Text TextSceneSkinName;
    public GameObject BossHintPrepareLeft;
    public GameObject BossHintPrepareRight;
    public GameObject BossHintPlayLeft;
    public GameObject BossHintPlayRight;

    public Image ImageSchedule;
    /// <summary>
    /// Indexed by the integer value of SceneCreater's CurrentSceneType, and yields an index into
    /// LanguageProperty.CurrentLanguage. It has five entries, so a scene type whose value is 5 or
    /// more would throw.
    /// </summary>
    private readonly int[] SceneSkinNames = new int[] {47,46,13,48,78};

    private bool heroGamePlaying;
    public GameObject SkillButton;
    public RawImage RawImageSkill;
    public Image ImageSkillCD;
    public GameObject BossSkillAlertUI;

    public GameObject BossSceneAlertUI;

    /// <summary>
    /// Resets the HUD for a new run. It clears the death fade, progress, gold counters and the
    /// completion panel, and sets HeroGamePlaying to true, which also marks the hero alive in
    /// HeroSkillControl.
    /// </summary>
    public void Init() {
        dead = false;
        time = 0;
        PanelGameOver.SetActive(false);
        OverImageBlackScreen.color = new Color(0,0,0,0);
        OverImageBlackScreen.gameObject.SetActive(false);
        OverRelive.SetActive(true);
        GameObjectSlowMotion.SetActive(false);
        ImageSchedule.fillAmount = 0;
        SetCompleteUIStep(UIState.PlayObastacle);
        sceneGold = 0;
        heroPropertyGold = 0;
        totalGold = 0;
        PanelComplete.SetActive(false);
        HeroGamePlaying = true;
        BossSceneAlertUI.SetActive(false);
    }

    public void EndWar() {
    }

    /// <summary>
    /// The bonus is truncated to an int. For example, gold 100 with an earnings multiplier of 0.25
    /// gives heroPropertyGold 25 and totalGold 125. The level number is advanced right away, but
    /// the result panel opens 3 seconds later through Invoke.
    /// </summary>
    public void GameComplete(int gold) {
        sceneGold = gold;
        heroPropertyGold = (int)(gold * HeroControl.m_HeroProperty.GetEarningsyGlod());
        totalGold = sceneGold + heroPropertyGold;
        GameObjectEnergyValue.SetActive(false);
        Invoke("GameCompleteUI", 3f);
        HeroGamePlaying = false;
        SceneCreater.CurrentSceneLevel++;
    }

    public void GameCompleteUI() {
        m_DayAssignmentUI.UpdateValue();
        SetCompleteUIStep(UIState.DayAssignment);
        SceneGotGoldUI.text = sceneGold.ToString();
        HeroPropertyEarnings.text = "+" + heroPropertyGold.ToString();
        TextScoreComplete.text = LanguageProperty.CurrentLanguage[62] + ": " + score.ToString();
        PanelComplete.SetActive(true);
    }

    /// <summary>
    /// Takes the step as an int, cast to UIState, so 0 to 4 map to the values noted in the enum. A
    /// value outside that range matches no case and only changes CurrentUIState.
    /// </summary>
    public void SetCompleteUIStep(int i) {
        SetCompleteUIStep((UIState)i);
    }

    private void SetCompleteUIStep(UIState step) {
        CurrentUIState = step;
        switch (step)
        {
            case UIState.PlayObastacle:
                {
                    CompleteDayAssignment.SetActive(false);
                    CompleteDoubleAward.SetActive(false);
                    CompleteNextScene.SetActive(false);
                    break;
                }
            case UIState.DayAssignment:
                {
                    CompleteDayAssignment.SetActive(true);
                    CompleteDoubleAward.SetActive(false);
                    CompleteNextScene.SetActive(false);
                    UpdateGoldUI = false;
                    break;
                }
            case UIState.Account:
                {
                    CompleteDayAssignment.SetActive(false);
                    CompleteDoubleAward.SetActive(true);
                    CompleteNextScene.SetActive(false);
                    UpdateGoldUI = true;
                    break;
                }
            case UIState.HeroDance:
                {
                    CompleteDayAssignment.SetActive(false);
                    CompleteDoubleAward.SetActive(false);
                    CompleteNextScene.SetActive(true);
                    HeroControl.Instance.m_CameraControl.SetCameraViewForwardLookAt();
                    UpdateGoldUI = false;
                    break;
                }
        }        
    }

    /// <summary>
    /// With an ad loaded, the gold is paid later in RewardedVideoComplete. Without one, the plain
    /// total is banked at once and the flow skips to HeroDance.
    /// </summary>
    public void AdDoubleGold() {
        if (GameAdsScript.Instance.IsADLoaded())
        {
            DoubleGold = false;
            GameAdsScript.Instance.UserChoseToWatchAd(3);
            GameAdsScript.Instance.RewardedVideoComplete = RewardedVideoComplete;
        }
        else
        {
            SetCompleteUIStep(UIState.HeroDance);
            SaveGold();
        }
    }

    /// <summary>
    /// Unsubscribes first so the callback runs once per ad. A finished ad pays three times the
    /// total (125 becomes 375); otherwise the plain total is paid. The counters are zeroed either
    /// way so the same reward cannot be banked twice.
    /// </summary>
    private void RewardedVideoComplete(bool b) {
        GameAdsScript.Instance.RewardedVideoComplete -= RewardedVideoComplete;
        if (b)
        {
            MissionsData.Missions_D_AddCompleteCount();
            MainSceneUI.Instance.AddGoldToCache(totalGold * 3);
        }
        else {
            MainSceneUI.Instance.AddGoldToCache(totalGold);
        }
        sceneGold = 0;
        heroPropertyGold = 0;
        totalGold = 0;
        SetCompleteUIStep(UIState.HeroDance);
    }

    /// <summary>
    /// Banks totalGold and clears all three counters. A second call therefore adds 0.
    /// </summary>
    public void SaveGold() {
        MainSceneUI.Instance.AddGoldToCache(totalGold);
        sceneGold = 0;
        heroPropertyGold = 0;
        totalGold = 0;
    }

    /// <summary>
    /// Zeroes the counters before reloading the current level, so leftover gold from the finished
    /// level is dropped if it was not saved first.
    /// </summary>
    public void ContinueGame() {
        SetCompleteUIStep(UIState.PlayObastacle);
        sceneGold = 0;
        heroPropertyGold = 0;
        totalGold = 0;
        ReadSceneInfoXML.LoadCurrentLevel();
    }

    /// <summary>
    /// Both branches stop play at once and then wait 2 seconds. If the passive Relive skill is
    /// usable (checked with false here), the hero revives through SkillRelive. Otherwise the
    /// game-over text is set and AdTimeOrDead decides between an ad offer and immediate death.
    /// </summary>
    public void GameOver(string str) {
        if (HeroControl.Instance.m_HeroSkillControl.CheckPassiveSkillUsable(HeroProperty.Skill.Relive,false)) {
            HeroGamePlaying = false;
            Invoke("SkillRelive",2f);
        } else {
            HeroGamePlaying = false;
            TextGameOverValue.text = str;
            Invoke("AdTimeOrDead", 2f);
        }
    }

    private void AdTimeOrDead() {
        GameAnalyticsScript.FailLevel(SceneCreater.CurrentSceneLevel);

        PanelGameOver.SetActive(true);
        // A revive ad is offered only when one is loaded, AdOnce is not yet set, and
        // currentPlayIndex is above 1. Setting AdOnce means later deaths fail this check for as
        // long as it stays set.
        if (GameAdsScript.Instance.IsADLoaded()&&!HeroControl.Instance.AdOnce&&SceneCreater.Instance.currentPlayIndex > 1)
        {
            ShowGameOverUI();
            HeroControl.Instance.AdOnce = true;
        }
        else
        {
            GameOverNow();
        }
    }

    #region
    /// <summary>
    /// Stops the countdown before the ad starts, so Update cannot call GameOverNow while the video
    /// plays.
    /// </summary>
    public void ReLive() {
        StartDead = false;
        OverRelive.SetActive(false);
        GameAdsScript.Instance.UserChoseToWatchAd(4);
        GameAdsScript.Instance.RewardedVideoComplete = ReLiveRewardedVideoComplete;
    }

    /// <summary>
    /// Unsubscribes on entry. A completed ad counts toward the daily and mission totals and revives
    /// the hero; a skipped or failed ad ends the game.
    /// </summary>
    private void ReLiveRewardedVideoComplete(bool b) {
        GameAdsScript.Instance.RewardedVideoComplete -= ReLiveRewardedVideoComplete;
        if (b)
        {
            DayAssignmentTimeClock.DayAssignmentDeadLive++;
            MissionsData.Missions_D_AddCompleteCount();
            DoReLive();
        }
        else {
            GameOverNow();
        }
    }

    private void DoReLive() {
        PanelGameOver.SetActive(false);
        HeroControl.Instance.ReLive();
        time =0;
        dead = false;
        OverImageBlackScreen.gameObject.SetActive(false);
        OverRelive.SetActive(true);
        HeroGamePlaying = true;
        if (SceneCreater.Instance.IsBossScene) {
            SetBossSkillAlertUIState(false);
        }
    }

    /// <summary>
    /// Starts the fade that Update finishes by reloading the level after 1.2 seconds. It also
    /// resets the score through AddScore(-1), which blanks the score texts, and closes the boss
    /// end-war round.
    /// </summary>
    public void GameOverNow() {
        
        time = 0;
        dead = true;
        OverImageBlackScreen.gameObject.SetActive(true);
        OverRelive.SetActive(false);
        StartDead = false;
        DeadTime = 1f;

        AddScore(-1);
        MainSceneUI.Instance.m_MainSceneUIPlay.m_MainSceneUIPlayEndWar.OverEndWar();
    }

    private void ShowGameOverUI()
    {
        // Starts the revive countdown; Update lowers DeadTime from 1 and calls GameOverNow at
        // zero.
        StartDead = true;
        DeadTime = 1f;
        OverRelive.SetActive(true);
        ButtonNoThanks.SetActive(false);
        Invoke("ShowButtonNoThanks", 1.5f);
    }

    private void ShowButtonNoThanks() {
        ButtonNoThanks.SetActive(true);
    }

    #endregion

    /// <summary>
    /// The three blocks are independent and can run in the same frame.
    /// </summary>
    void Update() {
        // update gameover
        if (dead) {
            time += Time.deltaTime;
            if (time > 1.2f)
            {
                dead = false;
                time = 0;
                ReadSceneInfoXML.LoadCurrentLevel();
                
            }
            else {
                // Alpha equals the seconds since death, so the screen goes fully black at 1
                // second, and the level reloads once time passes 1.2.
                OverImageBlackScreen.color = new Color(0,0,0,time);
            }
        }
        // updat deading
        if (StartDead)
        {
            // Drains at 0.3 per second from 1, so the revive offer lasts about 3.3 seconds before
            // GameOverNow.
            DeadTime -= Time.deltaTime * 0.3f;
            OverImageDeadingUI.fillAmount = DeadTime;
            if (DeadTime <= 0)
            {
                GameOverNow();
            }
        }
        // UpdateGoldUI
        if (UpdateGoldUI) {
            // The counter starts from sceneGold, so it counts only the bonus part. For example,
            // 100 up to 125 takes 25 frames.
            if (sceneGold < totalGold)
            {
                sceneGold ++;
                SceneGotGoldUI.text = sceneGold.ToString();
            }
            else {
                sceneGold = totalGold;
                UpdateGoldUI = false;
            }
        }
    }

    #region  EnergyValue
    public void SetEnergyUI(bool slow) {
        if (slow)
        {
            ImageEnergyValue.sprite = SpriteEnergyValue;
            ImageEnergy.texture = SpriteEnergy;
        }
        else
        {
            ImageEnergyValue.sprite = SpriteEnergyValue2;
            ImageEnergy.texture = SpriteEnergy2;
        }
    }

    #endregion

    #region Score
    public int GetScoreValue() {
        return score;
    }
    // UI
    public void AddScore(int sc) {
        if (sc >= 0)
        {
            UpdateScoreUI(score, sc);
            score += sc;
        }
        else {
            score = 0;
            UpdateScoreUI(-1,-1);
        }
    }

    /// <summary>
    /// A negative scor is the reset signal from AddScore. Clearing animScore stops any earlier
    /// count-up loop on its next check; that loop then writes its own final total, which is the
    /// value this new animation starts from.
    /// </summary>
    private void UpdateScoreUI(int scor,int addScore) {
        if (scor >= 0)
        {
            animScore = false;
            TextScore.text = scor.ToString();
            StartCoroutine(ScoreUIAnimation(scor, addScore));
        }
        else {
            TextScore.text = "";
            TextScoreAdd.text = "";
        }
    }

    /// <summary>
    /// Counts up in steps of 3 per frame and then writes the exact total. For example, score 10
    /// plus 7 shows 10, 13, 16 and ends at 17. The two frame waits before setting animScore give an
    /// earlier running loop time to see it cleared and exit.
    /// </summary>
    IEnumerator ScoreUIAnimation(int scor, int addScore) {
        StartCoroutine(ScoreUIScale());
        int showS = scor;
        int addS = addScore;
        yield return new WaitForEndOfFrame();
        yield return new WaitForEndOfFrame();
        TextScoreAdd.text = "+" + addScore;
        animScore = true;
        while (addS > 0 && animScore)
        {
            TextScore.text = showS.ToString();
            yield return new WaitForEndOfFrame();
            showS += 3;
            addS -= 3;
        }
        TextScore.text = (scor + addScore).ToString();
        TextScoreAdd.text = "";
        yield return new WaitForEndOfFrame();
    }

    /// <summary>
    /// Pulses the score text three times between 1.2 and normal scale, 0.1 seconds per half step.
    /// </summary>
    IEnumerator ScoreUIScale() {
        BTool.Scale(TextScore.transform, Vector3.one * 1.2f,0.1f);
        yield return new WaitForSeconds(0.1f);
        BTool.Scale(TextScore.transform, Vector3.one, 0.1f);
        yield return new WaitForSeconds(0.1f);
        BTool.Scale(TextScore.transform, Vector3.one * 1.2f, 0.1f);
        yield return new WaitForSeconds(0.1f);
        BTool.Scale(TextScore.transform, Vector3.one, 0.1f);
        yield return new WaitForSeconds(0.1f);
        BTool.Scale(TextScore.transform, Vector3.one * 1.2f, 0.1f);
        yield return new WaitForSeconds(0.1f);
        BTool.Scale(TextScore.transform, Vector3.one, 0.1f);
    }
    #endregion

    #region EnergyUI
    /// <summary>
    /// Any value above zero shows the bar. Zero or below hides it, while the fill amount is still
    /// set.
    /// </summary>
    public void SetEnergyValue(float f) {
        ImageEnergyValue.fillAmount = f;
        if (f > 0)
        {
            ShowHideEnergyValue(true);
        }
        else {
            ShowHideEnergyValue(false);
        }
      }

    /// <summary>
    /// Calls SetActive only when the state actually changes, so repeated calls with the same value
    /// do nothing.
    /// </summary>
    private void ShowHideEnergyValue(bool show) {
        if (GameObjectEnergyValue.activeSelf != show)
        {
            GameObjectEnergyValue.SetActive(show);
        }
    }
    #endregion

    #region Level
    /// <summary>
    /// int.Parse throws if lev is not an integer. For "5" the current-level fields show 5 and the
    /// next-level fields show 6.
    /// </summary>
    public void ShowLevel(string lev) {
        TextLevel.text = lev;
        TextNextLevel.text = (int.Parse(lev)+1).ToString();
        TextLevelPrepare1.text = lev;
        TextLevelPrepare2.text = (int.Parse(lev) + 1).ToString();
        TextSceneSkinName.text = LanguageProperty.CurrentLanguage[SceneSkinNames[(int)SceneCreater.Instance.CurrentSceneType]];
    }
    #endregion

    #region Schedule
    public void SetSchedule(float f) {
         ImageSchedule.fillAmount = f;
    }
    #endregion

    #region HeroPlaying
    /// <summary>
    /// Setting this also sets HeroSkillControl.HeroLive to the same value, so the two stay in step.
    /// </summary>
    public bool HeroGamePlaying { set {
            HeroControl.Instance.m_HeroSkillControl.HeroLive = value;
            heroGamePlaying = value;
        } get { return heroGamePlaying; } }
    #endregion

    #region HeroSkillButton
    /// <summary>
    /// A null texture hides the whole skill button. Otherwise the icon is set and the cooldown
    /// overlay is hidden, with its fill reset to full.
    /// </summary>
    public void UpdateSkillIcon(Texture texture) {
        if (texture != null)
        {
            SkillButton.SetActive(true);
            RawImageSkill.texture = texture;
            ImageSkillCD.gameObject.SetActive(false);
            ImageSkillCD.fillAmount = 1f;
        } else {
            SkillButton.SetActive(false);
        }
    }

    public void UseHeroSkill() {
        HeroControl.Instance.m_HeroSkillControl.UseHeroSkill();
    }

    /// <summary>
    /// Runs 2 seconds after GameOver. It revives the hero, repeats the passive skill check with
    /// true, and clears the skill's corselet state.
    /// </summary>
    private void SkillRelive()
    {
        DoSkillRelive();
        HeroControl.Instance.m_HeroSkillControl.CheckPassiveSkillUsable(HeroProperty.Skill.Relive, true);
        HeroControl.Instance.m_HeroSkillControl.SkillReliveCorseletState(false);
    }
    /// <summary>
    /// Unlike DoReLive, this leaves HeroGamePlaying false.
    /// </summary>
    private void DoSkillRelive() {
        PanelGameOver.SetActive(false);
        HeroControl.Instance.SkillReLive();
        time = 0;
        dead = false;
        OverImageBlackScreen.gameObject.SetActive(false);
        OverRelive.SetActive(true);
        HeroGamePlaying = false;
        if (SceneCreater.Instance.IsBossScene)
        {
            SetBossSkillAlertUIState(false);
        }
    }

    /// <summary>
    /// At zero or below, both the cooldown overlay and the skill button are hidden. Any positive
    /// value makes sure both are shown.
    /// </summary>
    public void UpdateImageSkillCD(float f) {
        ImageSkillCD.fillAmount = f;
        if (f <= 0)
        {
            ImageSkillCD.gameObject.SetActive(false);
            SkillButton.gameObject.SetActive(false);
        }
        else {
            if (!ImageSkillCD.gameObject.activeSelf) {
                ImageSkillCD.gameObject.SetActive(true);
            }
            if (!SkillButton.gameObject.activeSelf)
            {
                SkillButton.gameObject.SetActive(true);
            }
        }
    }

    /// <summary>
    /// BreakObatacle and the Slow to TheMidasTouch group get a 250 by 250 button at (-170, 255).
    /// None, Relive and Outburst get a 125 by 125 button at (-167, 2742.8). A skill outside these
    /// cases leaves the button unchanged.
    /// </summary>
    public void UpdateButtonPosition() {
        switch (HeroControl.m_HeroProperty.GetSkill())
        {
            case HeroProperty.Skill.BreakObatacle:
                SkillButton.GetComponent<RectTransform>().anchoredPosition = new Vector2(-170,255);
                SkillButton.GetComponent<RectTransform>().sizeDelta = new Vector2(250, 250);
                break;
            case HeroProperty.Skill.None:
            case HeroProperty.Skill.Relive:
            case HeroProperty.Skill.Outburst:
                SkillButton.GetComponent<RectTransform>().anchoredPosition = new Vector2(-167, 2742.8f);
                SkillButton.GetComponent<RectTransform>().sizeDelta = new Vector2(125, 125);
                break;
            case HeroProperty.Skill.Slow:
            case HeroProperty.Skill.Wit:
            case HeroProperty.Skill.Shield:
            case HeroProperty.Skill.Invincible:
            case HeroProperty.Skill.TheMidasTouch:
                SkillButton.GetComponent<RectTransform>().anchoredPosition = new Vector2(-170, 255);
                SkillButton.GetComponent<RectTransform>().sizeDelta = new Vector2(250, 250);
                break;
        }
    }

    public void SetBossSkillAlertUIState(bool b) {
        BossSkillAlertUI.SetActive(b);
    }
    #endregion

    /// <summary>
    /// Shows the boss alert for 1 second and then hides it through Invoke.
    /// </summary>
    public void ShowBossSceneAlertUIState() {
        BossSceneAlertUI.SetActive(true);
        Invoke("HideBossSceneAlertUIState",1f);
    }

    private void HideBossSceneAlertUIState()
    {
        BossSceneAlertUI.SetActive(false);
    }

    public enum UIState {
        PlayObastacle,//0
        PlayEndWar,//1
        DayAssignment,//2
        Account,//3
        HeroDance//4
    }
}
