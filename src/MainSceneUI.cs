/*
 * Drives the main scene's menu layer. It keeps a static Instance, switches which panels are
 * visible, shows the gold total and forwards settings and test toggles to HeroControl and
 * SettingControl. Awake refreshes the daily assignment and sign-in clocks before anything else.
 * Init then puts the UI into the Prepare state. After that, SetUIState is the single place that
 * decides which panel is visible and what each screen refreshes on entry. Play results (game over,
 * completion) pass straight through to MainSceneUIPlay.
 */
using UnityEngine;
using UnityEngine.UI;
using LitJson;
using System;
using UnityEngine.SceneManagement;

public class MainSceneUI : MonoBehaviour
{
    public Text TextCameraView;
    public Text TextGlodValue;
    public DayContinuousSignUI m_DayContinuousSignUI;
    public MainSceneUIPlay m_MainSceneUIPlay;
    public DayAssignmentUI m_DayAssignmentUI;
    public MissionsControl m_MissionsControl;
    public DayLotteryUI m_DayLotteryUI;
    public SkinShop m_SkinShop;
    public SkinScene m_SkinScene;

    public static MainSceneUI Instance;

    public GameObject PanelPrepare;
    public GameObject PanelPlay;
    public GameObject PanelSkinShop;
    public GameObject PanelSkinScene;
    public GameObject PanelLottery;
    public GameObject PanelSetting;
    public GameObject PanelTask;

    /// <summary>
    /// Current state, written only by SetUIState and read by its switch.
    /// </summary>
    private UIState uiState;

    public Toggle ToggleVoice;
    public Toggle ToggleVibration;

    public Transform TransformAlert;

    /// <summary>
    /// Static, so the flag is shared by every instance and survives a scene reload. ChangeTest sets
    /// it, and other scripts can read it through the class.
    /// </summary>
    public static bool TestView;
    public Toggle ToggleTest;
    public GameObject AddEnergButton;
    public GameObject SceneEditorButton;

    public void UpdateGoldUI() {
        TextGlodValue.text = GoldValue.GetGlodValue().ToString();
    }

    /// <summary>
    /// Runs in a fixed order: it banks the gold through GoldValue, plays the gold animation and
    /// sound, then rewrites the gold text. The label therefore shows the total after the addition.
    /// </summary>
    public void AddGoldToCache(int gold) {
        GoldValue.AddGlodToChache(gold);
        AlertDialog.Instance.ShowGoldAnimation();
        HeroControl.Instance.m_VoiceControl.PlayOneClipShot("Gold");
        UpdateGoldUI();
    }

    /// <summary>
    /// Sets the singleton first, so code that runs later can reach it through MainSceneUI.Instance.
    /// It then updates both daily clocks.
    /// </summary>
    void Awake ()
    {
        Instance = this;
        DayAssignmentTimeClock.UpdateDayAssignment();
        DayContinuousSignTimeClock.UpdateDayFirstIn();
    }

    /// <summary>
    /// Expects Awake to have set Instance and HeroControl.Instance to exist, because entering
    /// Prepare calls into HeroControl. The two toggles are copied from the stored settings so they
    /// match what is persisted.
    /// </summary>
    public void Init() {
        SetUIState(UIState.Prepare);
        UpdateGoldUI();
        m_MainSceneUIPlay.Init();
        ToggleVoice.isOn = SettingControl.IsVoiceOnOff;
        ToggleVibration.isOn = SettingControl.IsVibrationOnOff;
    }

    /// <summary>
    /// Every call first hides all panels, closes the daily sign panel and turns off the skin camera
    /// mode, then enables only what the new state needs. Because of that, states never stack: a
    /// panel stays visible only if the new case turns it on again. DayAward, Lottery, Setting and
    /// Task leave PanelPrepare visible underneath their own panel.
    /// </summary>
    public void SetUIState(UIState state) {
        PanelPrepare.SetActive(false);
        PanelPlay.SetActive(false);
        m_DayContinuousSignUI.SetState(false);
        PanelSkinShop.SetActive(false);
        PanelSkinScene.SetActive(false);
        PanelLottery.SetActive(false);
        PanelSetting.SetActive(false);
        PanelTask.SetActive(false);
        HeroControl.Instance.m_CameraControl.SetCameraSkinState(false);
        uiState = state;
        switch (uiState) {
            case UIState.Prepare:
                {
                    PanelPrepare.SetActive(true);
                    HeroControl.Instance.m_HeroSkin.UpdateHeroSkin();
                    HeroControl.Instance.m_CameraControl.UpdateCameraControl(false);
                    HeroControl.Instance.m_HeroSkillControl.HeroSkillControlInit();
                    break;
                }
            case UIState.Play:
                {
                    PanelPlay.SetActive(true);
                    // The play skill icon comes from the skin shop's hero property UI. If that
                    // returns null, UpdateSkillIcon hides the skill button.
                    m_MainSceneUIPlay.UpdateSkillIcon(m_SkinShop.m_SkinShopHeroPropertyUI.GetSkillPlayIcon());
                    break;
                }
            case UIState.DayAward:
                {
                    PanelPrepare.SetActive(true);
                    m_DayContinuousSignUI.SetState(true);
                    break;
                }
            case UIState.SkinShop:
                {
                    PanelSkinShop.SetActive(true);
                    m_SkinShop.UpdateButtonState();
                    HeroControl.Instance.m_CameraControl.SetCameraSkinState(true);
                    HeroControl.Instance.m_CameraControl.UpdateCameraControl(true);
                    break;
                }
            case UIState.Lottery:
                {
                    PanelPrepare.SetActive(true);
                    PanelLottery.SetActive(true);
                    m_DayLotteryUI.Init();
                    break;
                }
            case UIState.Setting:
                {
                    PanelPrepare.SetActive(true);
                    PanelSetting.SetActive(true);
                    break;
                }            
            case UIState.Task: {
                    PanelPrepare.SetActive(true);
                    PanelTask.SetActive(true);
                    // Always opens the Task panel on page 0, the missions page of MissionsControl.
                    m_MissionsControl.UpdateValue(0);
                    break;
                }
            case UIState.SkinScene:
                {
                    PanelSkinScene.SetActive(true);
                    m_SkinScene.Init();
                    break;
                }
        }        
    }

    /// <summary>
    /// Takes a state by name. Enum.Parse is case-sensitive and throws for a name that is not a
    /// UIState member, such as "prepare" instead of "Prepare".
    /// </summary>
    public void SetUIState(string state) {
        SetUIState((UIState)Enum.Parse(typeof(UIState),state));
    }

    /// <summary>
    /// Both arguments are ignored; the method only switches to the DayAward state.
    /// </summary>
    public void ShowDayFirstIn(int dayContinuous, DateTime nextAwardGoldDay) {
        SetUIState(UIState.DayAward);
    }

    public void GameOver(string str) {
        m_MainSceneUIPlay.GameOver(str);
    }

    public void GameComplete(int gold) {
        m_MainSceneUIPlay.GameComplete(gold);
    }

    public void SceneEditor()
    {
        SceneManager.LoadScene("SceneEdit");
    }

    public void ChangeVoiceState() {
        SettingControl.IsVoiceOnOff = !SettingControl.IsVoiceOnOff;
        HeroControl.Instance.m_VoiceControl.UpdateVoiceState();
    }

    public void ChangeVibrationState() {
        SettingControl.IsVibrationOnOff = !SettingControl.IsVibrationOnOff;
    }

    /// <summary>
    /// TestView becomes the inverse of ToggleTest.isOn. The scene (if a SceneInit exists) and the
    /// hero are then rebuilt, and the energy button is shown only while TestView is true.
    /// </summary>
    public void ChangeTest() {
        if (ToggleTest.isOn) {
            TestView = false;
        } else {
            TestView = true;
        }
        var sceneInit = FindObjectOfType<SceneInit>();
        if (sceneInit != null) {
            sceneInit.UpdateScene();
        }
        HeroControl.Instance.UpdateScene();

        AddEnergButton.SetActive(TestView);
    }

    public void ChangeCameraView() {
        HeroControl.Instance.ChangeCameraView();
    }

    public void AddEnerg() {
        HeroControl.Instance.AddEnerg();
    }
}
