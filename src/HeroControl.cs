using UnityEngine;

/// <summary>
/// The hero: reached through Instance; holds its parts, the chosen hero's property and the
/// static ground-speed event.
/// </summary>
public class HeroControl : MonoBehaviour
{
    public static HeroControl Instance;

    /// <summary>
    /// 地面移动事件: 1 moves at full speed, 0 stops; obstacles and boss skills subscribe.
    /// </summary>
    public delegate void DelegateObstacleMove(float speed);
    public static DelegateObstacleMove ObstacleMoveAction;

    public static HeroProperty m_HeroProperty;

    public VoiceControl m_VoiceControl;
    public CameraControl m_CameraControl;
    public HeroSkin m_HeroSkin;
    public HeroSkillControl m_HeroSkillControl;
    public Transform CameraTransform;
    public Transform HeroMesh;

    [HideInInspector]
    public StageControl CurrentStageControl;//英雄所在的关卡
    [HideInInspector]
    public bool AdOnce;//本关已看过复活广告

    private float energy;//能量 0..1

    void Awake()
    {
        Instance = this;
        m_HeroProperty = HeroPropertys.HeroPropertyStore[m_HeroSkin.HeroSkinsIndex];
    }

    void Start()
    {
        ShowCameraView();
    }

    public void SetHeroProperty(HeroProperty hp)
    {
        m_HeroProperty = hp;
    }

    /// <summary>
    /// Flips the "CameraView" preference that CameraTremble reads (0, the default, is view A).
    /// </summary>
    public void ChangeCameraView()
    {
        PlayerPrefs.SetInt("CameraView", PlayerPrefs.GetInt("CameraView", 0) == 0 ? 1 : 0);
        ShowCameraView();
    }

    void ShowCameraView()
    {
        MainSceneUI.Instance.TextCameraView.text = LanguageProperty.CurrentLanguage[PlayerPrefs.GetInt("CameraView", 0) == 0 ? 37 : 36];
    }

    /// <summary>
    /// Test view button: a quarter of the gauge per press, full at 1.
    /// </summary>
    public void AddEnerg()
    {
        energy = Mathf.Min(1f, energy + 0.25f);
        MainSceneUI.Instance.m_MainSceneUIPlay.SetEnergyValue(energy);
    }

    //广告复活
    public void ReLive()
    {
        Revive(false);
    }

    //技能复活
    public void SkillReLive()
    {
        Revive(true);
    }

    /// <summary>
    /// Back to the stage's InPoint with the obstacle that stopped the hero cleared (hidden
    /// colliders, or shattered by the skill), props and idle pose back, and the ground moving.
    /// </summary>
    void Revive(bool skill)
    {
        transform.position = CurrentStageControl.InPoint.position;
        HeroMesh.localPosition = Vector3.zero;
        if (skill)
        {
            CurrentStageControl.CollideFly();
        }
        else if (CurrentStageControl.RelateObstacle != null)
        {
            CurrentStageControl.HideCollider();
        }
        m_HeroSkin.RecoverProp();
        m_HeroSkin.UpdateAnimatorIdle();
        if (ObstacleMoveAction != null)
        {
            ObstacleMoveAction(1);
        }
    }

    /// <summary>
    /// Rebuilds the current level in place, so a changed test view takes effect.
    /// </summary>
    public void UpdateScene()
    {
        ReadSceneInfoXML.LoadCurrentLevel();
    }
}
