/*
 * Sets every child renderer's material to the shared obstacle material for the current scene type,
 * loaded from Resources.
 */
using UnityEngine;

public class ObstacleAutoMaterial : MonoBehaviour
{
    Renderer[] Renderers;

    // Use this for initialization
    void Start()
    {
        Renderers = GetComponentsInChildren<Renderer>();
        for (int x = 0; x < Renderers.Length; x++)
        {
            Renderers[x].material = Resources.Load<Material>("ObstacleCommonSkin" + (int)SceneCreater.Instance.CurrentSceneType);
        }
    }
}
