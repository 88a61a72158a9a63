/*
 * Fills a scroll content panel with obstacle buttons once on Start and sizes the content to fit.
 * It makes one button per listed obstacle number, or 229 sequential buttons when the list is
 * empty. Escape returns the editor UI to state -1.
 */
using UnityEngine;
using UnityEngine.UI;

public class CreatObstacleElement : MonoBehaviour
{
    public RectTransform RectTransformContent;
    public int[] ObstacleNumber;
    bool isCreat = false;

    void Start()
    {
        if (isCreat == false)
        {
            if (ObstacleNumber.Length > 0)
            {
                // Height is 132 per button plus 260, so three entries give 656.
                RectTransformContent.sizeDelta = new Vector2(-9.5f, ObstacleNumber.Length * 132 + 260);
                for (int i = 0; i < ObstacleNumber.Length; i++)
                {
                    var go = GameObject.Instantiate(Resources.Load<GameObject>("EditorButtonObstacle"));
                    go.transform.SetParent(RectTransformContent.transform);
                    go.GetComponent<AddTexture>().MyStart(ObstacleNumber[i]);
                }
            }
            else
            {
                RectTransformContent.sizeDelta = new Vector2(-9.5f, 29650);
                // With no list, indices 0 through 228 are created, each loading its preview by
                // that number.
                for (int i = 0; i < 229; i++)
                {
                    var go = GameObject.Instantiate(Resources.Load<GameObject>("EditorButtonObstacle"));
                    go.transform.SetParent(RectTransformContent.transform);
                    go.GetComponent<AddTexture>().MyStart(i);
                }
            }
            isCreat = true;
        }
    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            SceneEditor.Instance.SetUIstate(-1);
        }
    }
}
