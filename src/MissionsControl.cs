/*
 * Switches the task panel between two pages: page 0 shows missions and page 1 shows the daily
 * task. The active page's button is enlarged, and that page's UI is refreshed.
 */
using UnityEngine;

public class MissionsControl : MonoBehaviour
{
    public GameObject GameObjectMissions;
    public GameObject GameObjectDayTask;
    public RectTransform RectTransformButtonMissions;
    public RectTransform RectTransformButtonDayTask;
    public DayAssignmentUI m_DayAssignmentUI;
    public MissionsUI m_MissionsUI;

    private void Start()
    {

    }

    /// <summary>
    /// Any page other than 0 or 1 matches no case and changes nothing. The selected button grows to
    /// 444.4 by 266.4, and the other is set back to 390 by 200.
    /// </summary>
    public void UpdateValue(int page) {
        switch (page)
        {
            case 0:
                {
                    GameObjectMissions.SetActive(true);
                    GameObjectDayTask.SetActive(false);
                    RectTransformButtonMissions.sizeDelta = new Vector2(444.4f,266.4f);
                    RectTransformButtonDayTask.sizeDelta = new Vector2(390, 200);
                    m_MissionsUI.UpdateValueUI();
                    break;
                }
            case 1:
                {
                    GameObjectMissions.SetActive(false);
                    GameObjectDayTask.SetActive(true);
                    RectTransformButtonMissions.sizeDelta = new Vector2(390, 200);
                    RectTransformButtonDayTask.sizeDelta = new Vector2(444.4f, 266.4f);
                    m_DayAssignmentUI.UpdateValue();
                    break;
                }
        }
    }      
}
