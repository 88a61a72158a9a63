/*
 * Sets the game up on first scene load and makes sure the saved level layout file matches the
 * bundled one. Start waits 0.1 s, records the first-launch flag, then checks the file at
 * ReadSceneInfoXML.ScrenFilePathXML. If the file is missing, lacks a version attribute or has a
 * different version, it is overwritten from the scenecreater resource. Either way MyStart then
 * waits another 0.1 s, sets the frame rate and sleep policy, keeps the listed objects across scene
 * loads and loads the current level. CreateXml writes a randomly filled layout with the same
 * version to that path.
 */
using System.Xml;
using UnityEngine;
using System.Collections;
using System.IO;
using System;

/// <summary>
/// XML编辑 scenecreater建立
/// </summary>
public class CreatSceneXML : MonoBehaviour {
    /// <summary>
    /// Must equal the vertion attribute on the root of the bundled scenecreater file; otherwise
    /// each launch sees a mismatch and copies the file again.
    /// </summary>
    private const string currentVertion = "v02b31";
    public GameObject[] DontDestroy;
    IEnumerator Start() {
        yield return new WaitForSeconds(0.1f);
        SetValueOnce();
        CheckSceneXml();
    }

    private void SetValueOnce() {
        // The flag lives in PlayerPrefs, so InstallAPP is called only on the first launch after
        // install or after the prefs are cleared.
        if (PlayerPrefs.GetInt("SetValueOnce", 0) == 0) {
            PlayerPrefs.SetInt("SetValueOnce", 1);
            GameAnalyticsScript.InstallAPP();
        }
    }

    public void CopyXml() {
        XmlDocument xmlDoc = new XmlDocument();
        // With no resolver, the parser does not fetch external DTDs or entities.
        xmlDoc.XmlResolver = null;
        // Resources.Load returns the asset, and ToString gives the text of a TextAsset; a missing
        // resource gives null and this line throws.
        xmlDoc.LoadXml(Resources.Load("scenecreater").ToString());
        xmlDoc.Save(ReadSceneInfoXML.ScrenFilePathXML);
        // The file is saved before MyStart, so LoadCurrentLevel reads the refreshed copy.
        MyStart();
    }

    public void MyStart()
    {
         StartCoroutine(IMyStart());
    }

    IEnumerator IMyStart()
    {
        yield return new WaitForSeconds(0.1f);
        // Runs after the file check in every path, so the frame rate, sleep setting and kept
        // objects are set whether or not the file was copied.
        Application.targetFrameRate = 60;
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        for (int i = 0; i < DontDestroy.Length; i++) {
            DontDestroyOnLoad(DontDestroy[i]);
        }
        ReadSceneInfoXML.LoadCurrentLevel();
        GameAnalyticsScript.FirstStart();
    }

    public void CheckSceneXml() {
        if (File.Exists(ReadSceneInfoXML.ScrenFilePathXML)) {
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.XmlResolver = null;
            xmlDoc.Load(ReadSceneInfoXML.ScrenFilePathXML);
            // FirstChild must be the root element; if an XML declaration or comment comes first,
            // this cast throws.
            XmlElement xe = (XmlElement)xmlDoc.FirstChild;
            if (xe.HasAttribute("vertion")) {
                if (currentVertion.Equals(xe.GetAttribute("vertion"))) {
                    Debug.Log("RightXML");
                    MyStart();
                    return;
                } else {
                    CopyXml();
                    Debug.Log("UpdateNewVertionXML");
                    return;
                }
            } else {
                CopyXml();
                Debug.Log("UpdateNewXML");
                return;
            }
        } else {
            CopyXml();
            Debug.Log("UpdateNewXML");
        }
    }

    /// <summary>
    /// Builds a fresh layout. Level -1 lists obstacles 0 to 229 in order, and levels 100 to 229
    /// each get a random list. The result overwrites the saved file, not the bundled resource, and
    /// carries currentVertion, so CheckSceneXml keeps it.
    /// </summary>
    public void CreateXml() {
        XmlDocument xmlDoc = new XmlDocument();
        XmlElement xmlRoot = xmlDoc.CreateElement("sceneroot");
        xmlRoot.SetAttribute("vertion", currentVertion);
        //--------获取一级节点
        XmlElement xmlElement1 = xmlDoc.CreateElement("scenelevel");//根节点1
        XmlElement xmlElement1_1 = xmlDoc.CreateElement("scenelength");//子节点1
        XmlElement xmlElement1_2 = xmlDoc.CreateElement("sceneskin");//子节点2
        xmlElement1.SetAttribute("level", "-1");
        xmlElement1_2.InnerText = "0";
        xmlElement1_1.SetAttribute("length", "229");
        for (int i = 0; i < 230; i++) {
            XmlElement xmlElement2_1 = xmlDoc.CreateElement("obstacle");
            xmlElement2_1.InnerXml = i.ToString();
            xmlElement2_1.SetAttribute("speed", "1");
            xmlElement1_1.AppendChild(xmlElement2_1);
        }
        xmlElement1.AppendChild(xmlElement1_2);
        xmlElement1.AppendChild(xmlElement1_1);
        xmlRoot.AppendChild(xmlElement1);
        xmlDoc.AppendChild(xmlRoot);
        for (int i = 100; i < 230; i++) {
            xmlElement1 = xmlDoc.CreateElement("scenelevel");//根节点1
            xmlElement1_1 = xmlDoc.CreateElement("scenelength");//子节点1
            xmlElement1_2 = xmlDoc.CreateElement("sceneskin");//子节点2
            xmlElement1.SetAttribute("level", i.ToString());
            xmlElement1_2.InnerText = (i % 4).ToString();
            // For example, level 100 gets (int)(29.99 + 10) = 39 obstacles and skin 0, and level
            // 229 gets (int)(68.69 + 10) = 78 obstacles and skin 1.
            int length = (int)(i / 3.334f + 10);
            xmlElement1_1.SetAttribute("length", length.ToString());
            for (int j = 0; j < length; j++) {
                XmlElement xmlElement2_1 = xmlDoc.CreateElement("obstacle");
                // The integer form of Random.Range excludes its maximum, so obstacle indices run
                // from 0 to 229.
                xmlElement2_1.InnerXml = UnityEngine.Random.Range(0, 230).ToString();
                xmlElement2_1.SetAttribute("speed", "1");
                xmlElement1_1.AppendChild(xmlElement2_1);
            }
            xmlElement1.AppendChild(xmlElement1_2);
            xmlElement1.AppendChild(xmlElement1_1);
            xmlRoot.AppendChild(xmlElement1);
            xmlDoc.AppendChild(xmlRoot);
        }
        xmlDoc.Save(ReadSceneInfoXML.ScrenFilePathXML);
    }
}
