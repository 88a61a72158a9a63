using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The scene themes list: theme i opens at level 10 * i and shows its lock alert until then.
/// </summary>
public class SkinScene : MonoBehaviour
{
    public Text[] TextSceneName;
    public Text[] TextSceneLockAlert;

    public void Init()
    {
        for (int i = 0; i < KeyValue.SceneName.Length; i++)
        {
            TextSceneName[i].text = KeyValue.SceneName[i];
            TextSceneLockAlert[i].text = KeyValue.SceneLockAlert[i];
            TextSceneLockAlert[i].gameObject.SetActive(SceneCreater.CurrentSceneLevel < 10 * i);
        }
    }
}
