using System.Collections.Generic;
using System.Xml;
using UnityEngine;

/// <summary>
/// Level editor of the "SceneEdit" scene: one row for each obstacle of the current level in the
/// saved layout. ResetObstacle picks a row to replace; with no row picked (state -1) an obstacle
/// button appends. Each change is saved to the layout file at once.
/// </summary>
public class SceneEditor : MonoBehaviour
{
    public static SceneEditor Instance;
    public RectTransform RectTransformContent;

    // The picked row, or -1 for none.
    private int UIstate = -1;
    private XmlDocument xmlDoc;
    // The scenelength element of the level being edited.
    private XmlElement levelLength;
    private readonly List<GameObject> rows = new List<GameObject>();

    void Awake()
    {
        Instance = this;
    }

    void Start()
    {
        xmlDoc = ReadSceneInfoXML.LoadLayout();
        int current = SceneCreater.CurrentSceneLevel;
        XmlElement level = ReadSceneInfoXML.SceneLevel(xmlDoc, current);
        if (level.GetAttribute("level") != current.ToString())
        {
            // The game plays the highest level for a level the file lacks; the edit starts from
            // that one and is saved as the current level.
            level = (XmlElement)level.CloneNode(true);
            level.SetAttribute("level", current.ToString());
            xmlDoc.DocumentElement.AppendChild(level);
        }
        levelLength = (XmlElement)level.SelectSingleNode("scenelength");
        ShowObstacles();
    }

    private void ShowObstacles()
    {
        foreach (GameObject row in rows)
        {
            Destroy(row);
        }
        rows.Clear();
        XmlNodeList obstacles = levelLength.SelectNodes("obstacle");
        for (int i = 0; i < obstacles.Count; i++)
        {
            int obstacle = int.Parse(obstacles[i].InnerText);
            var go = GameObject.Instantiate(Resources.Load<GameObject>("ObstacleElement"));
            go.transform.SetParent(RectTransformContent.transform);
            go.transform.localScale = Vector3.one;
            go.GetComponent<ObstacleElement>().Add(Resources.Load<Texture>("ObstacleView/" + obstacle), i + 1, obstacle);
            rows.Add(go);
        }
    }

    public void ResetObstacle(int row)
    {
        SetUIstate(row);
    }

    public void SetUIstate(int state)
    {
        UIstate = state;
    }

    /// <summary>
    /// Replaces the picked row's obstacle (its speed stays) or appends one of speed 1, which
    /// lengthens the level by a stage.
    /// </summary>
    public void AddOneObstacle(int obstacle)
    {
        XmlNodeList obstacles = levelLength.SelectNodes("obstacle");
        XmlElement element;
        if (UIstate >= 0 && UIstate < obstacles.Count)
        {
            element = (XmlElement)obstacles[UIstate];
        }
        else
        {
            element = xmlDoc.CreateElement("obstacle");
            element.SetAttribute("speed", "1");
            levelLength.AppendChild(element);
            levelLength.SetAttribute("length", (int.Parse(levelLength.GetAttribute("length")) + 1).ToString());
        }
        element.InnerText = obstacle.ToString();
        xmlDoc.Save(ReadSceneInfoXML.ScrenFilePathXML);
        ShowObstacles();
        SetUIstate(-1);
    }
}
