using UnityEngine;

/// <summary>
/// Main scene surroundings: only the environment of the current theme is shown. A negative theme
/// (none) hides them all.
/// </summary>
public class SceneInit : MonoBehaviour
{
    public GameObject[] SceneEnvironments;

    void Start()
    {
        UpdateScene();
    }

    public void UpdateScene()
    {
        int type = (int)SceneCreater.Instance.CurrentSceneType;
        for (int i = 0; i < SceneEnvironments.Length; i++)
        {
            SceneEnvironments[i].SetActive(i == type);
        }
    }
}
