using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Builds the current level in the main scene: a chain of StageShell stages and the level's
/// obstacles in list order. ReadSceneInfoXML reads the layout and calls CreatScene.
/// </summary>
public class SceneCreater : MonoBehaviour {
    /// <summary>
    /// Themes in the order of MainSceneUIPlay.SceneSkinNames; None (negative) gives stages no skin.
    /// </summary>
    public enum SceneType {
        None = -1,
        Desert,
        Glacier,
        FloatingIsland,
        Bridge,
        Microworld
    }

    public static SceneCreater Instance;

    public SceneType CurrentSceneType;
    public bool IsBossScene;
    public bool IsBossBoxScene;
    public int ObstacleMaxCountInScene = 5;

    [HideInInspector]
    public int currentStageIndex;
    [HideInInspector]
    public int stageCount;
    [HideInInspector]
    public int currentPlayIndex;

    private List<int> obstacles = new List<int>();
    private List<int> speeds = new List<int>();
    private int obstacleIndex;
    private int playedLevel;
    private StageControl startStage;

    /// <summary>
    /// The player's level, from 1; MainSceneUIPlay.GameComplete raises it.
    /// </summary>
    public static int CurrentSceneLevel {
        get { return PlayerPrefs.GetInt("CurrentSceneLevel", 1); }
        set { PlayerPrefs.SetInt("CurrentSceneLevel", value); }
    }

    void Awake() {
        Instance = this;
    }

    /// <summary>
    /// Replaces the built level: the start stage at the origin, stages 1..length (the last with the
    /// finish) and their obstacles, up to ObstacleMaxCountInScene at once. Building the same level
    /// again raises currentPlayIndex.
    /// </summary>
    public void CreatScene(int level, int sceneType, int length, List<int> obstacleList, List<int> speedList) {
        for (StageControl stage = startStage; stage != null; stage = stage.NextStageControl) {
            Destroy(stage.gameObject);
        }
        currentPlayIndex = level == playedLevel ? currentPlayIndex + 1 : 1;
        playedLevel = level;
        CurrentSceneType = (SceneType)sceneType;
        var sceneInit = FindObjectOfType<SceneInit>();
        if (sceneInit != null) {
            sceneInit.UpdateScene();
        }
        stageCount = length;
        obstacles = obstacleList;
        speeds = speedList;
        obstacleIndex = 0;
        StageControl.ObstacleCount = 0;
        HeroControl.Instance.AdOnce = false;

        currentStageIndex = 0;
        startStage = Instantiate(Resources.Load<GameObject>("StageShell")).GetComponent<StageControl>();
        startStage.SetPoint(Vector3.zero);
        startStage.CreatNextStage();
        startStage.NextStageControl.CreatObstacle();
        HeroControl.Instance.CurrentStageControl = startStage;
        Debug.Log("Level " + level + " built: " + length + " stages, theme " + CurrentSceneType);

        MainSceneUI.Instance.Init();
        MainSceneUI.Instance.m_MainSceneUIPlay.ShowLevel(level.ToString());
    }

    /// <summary>
    /// Prefab of the next obstacle in list order; GetCurrentObstacleSpeed then moves on.
    /// A level longer than its list starts the list again.
    /// </summary>
    public GameObject GetCurrentObstacle() {
        return ModelsHelp.Instance.GetObstacles(obstacles[obstacleIndex % obstacles.Count]);
    }

    public int GetCurrentObstacleSpeed() {
        return speeds[obstacleIndex++ % speeds.Count];
    }
}
