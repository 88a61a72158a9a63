/*
 * Sets up one obstacle button: MyStart loads its preview texture by index from Resources and
 * overlays an instantiated index label, and a click passes the index to SceneEditor.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using UnityEngine.EventSystems;

public class AddTexture : MonoBehaviour
{
    public RawImage m_RawImage;
    public Text TextInde;

    public int Index;
    
    public void MyStart(int index)
    {
        Index = index;
         //加载纹理 
        m_RawImage.texture = Resources.Load<Texture>("ObstacleView/" + Index);
        // The prefab's own label is hidden; the instantiated TextIndex label takes its place.
        TextInde.gameObject.SetActive(false);
        GameObject label =  GameObject.Instantiate(Resources.Load<GameObject>("TextIndex"));
        label.transform.SetParent(m_RawImage.transform);
        var rect = label.GetComponent<RectTransform>();
        rect.anchoredPosition = new Vector2(-80,70);
        rect.sizeDelta = new Vector2(200,80);
        // Scale is reset after reparenting so the label keeps unit scale under the canvas.
        rect.localScale = Vector3.one;
        label.GetComponent<Text>().text = Index.ToString();
        label.GetComponent<Text>().fontSize = 50;
        transform.localScale = Vector3.one;
    }

    public void AddOneObstacle()
    {
        SceneEditor.Instance.AddOneObstacle(Index);
    }
}
