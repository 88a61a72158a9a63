using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The scene themes list: theme i opens at level 10 * i and shows its lock alert until then, in the
/// current language.
/// </summary>
public class SkinScene : MonoBehaviour
{
    public Text[] TextSceneName;
    public Text[] TextSceneLockAlert;

    // Language table entries of the themes in KeyValue.SceneName order; the alerts of themes 1..4
    // follow SceneLockAlertIndex. Theme 0 is the novice theme and is never locked.
    private static readonly int[] SceneNameIndex = { 13, 46, 47, 48, 78 };
    private const int SceneLockAlertIndex = 67;

    public void Init()
    {
        for (int i = 0; i < KeyValue.SceneName.Length; i++)
        {
            TextSceneName[i].text = LanguageProperty.CurrentLanguage[SceneNameIndex[i]];
            if (i > 0)
            {
                TextSceneLockAlert[i].text = LanguageProperty.CurrentLanguage[SceneLockAlertIndex + i];
            }
            TextSceneLockAlert[i].gameObject.SetActive(SceneCreater.CurrentSceneLevel < 10 * i);
        }
    }
}
