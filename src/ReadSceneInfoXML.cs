using System.Collections.Generic;
using System.Xml;
using UnityEngine;

/// <summary>
/// Reads the saved level layout (written by CreatSceneXML) and has SceneCreater build the current
/// level in place.
/// </summary>
public static class ReadSceneInfoXML {
    public static string ScrenFilePathXML {
        get { return Application.persistentDataPath + "/scenecreater.xml"; }
    }

    public static XmlDocument LoadLayout() {
        XmlDocument xmlDoc = new XmlDocument();
        xmlDoc.XmlResolver = null;
        xmlDoc.Load(ScrenFilePathXML);
        return xmlDoc;
    }

    /// <summary>
    /// The scenelevel element of that level, or the file's highest level when it lacks it.
    /// </summary>
    public static XmlElement SceneLevel(XmlDocument xmlDoc, int level) {
        XmlElement sceneLevel = null;
        int highest = int.MinValue;
        foreach (XmlElement xe in xmlDoc.DocumentElement.SelectNodes("scenelevel")) {
            int l = int.Parse(xe.GetAttribute("level"));
            if (l == level) {
                return xe;
            }
            if (l > highest) {
                highest = l;
                sceneLevel = xe;
            }
        }
        return sceneLevel;
    }

    /// <summary>
    /// Plays level -1 (every obstacle) while the test view is on, else the player's level; a level
    /// the file lacks plays the file's highest level.
    /// </summary>
    public static void LoadCurrentLevel() {
        int level = MainSceneUI.TestView ? -1 : SceneCreater.CurrentSceneLevel;
        XmlElement sceneLevel = SceneLevel(LoadLayout(), level);
        List<int> obstacles = new List<int>();
        List<int> speeds = new List<int>();
        XmlElement sceneLength = (XmlElement)sceneLevel.SelectSingleNode("scenelength");
        foreach (XmlElement xe in sceneLength.SelectNodes("obstacle")) {
            obstacles.Add(int.Parse(xe.InnerText));
            speeds.Add(int.Parse(xe.GetAttribute("speed")));
        }
        SceneCreater.Instance.CreatScene(level, int.Parse(sceneLevel.SelectSingleNode("sceneskin").InnerText),
            int.Parse(sceneLength.GetAttribute("length")), obstacles, speeds);
    }
}
