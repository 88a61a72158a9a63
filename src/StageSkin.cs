/*
 * Turns on one of its skin variants at start, and can hide or restore the listed bridge objects
 * when a bridge obstacle is placed or removed.
 */
using UnityEngine;

public class StageSkin : MonoBehaviour
{
    /// <summary>
    /// Shared by all instances, so successive stages cycle through variants: with three variants
    /// they get 0, 1, 2, 0 and so on.
    /// </summary>
    public static int i = 0;
    public GameObject[] GameObjectStageSkins;

    private void Start()
    {
        if (GameObjectStageSkins.Length > 0)
        {
            GameObjectStageSkins[i%GameObjectStageSkins.Length].SetActive(true);
            i++;
        }
    }

    //Bridge
    public GameObject[] GameObjectBridgeHide;

    public void SetBridgeSkin()
    {
        if (GameObjectBridgeHide.Length > 0)
        {
            for (int i = 0; i < GameObjectBridgeHide.Length; i++)
            {
                GameObjectBridgeHide[i].SetActive(false);
            }
        }
    }

    public void RevocationBridgeSkin()
    {
        if (GameObjectBridgeHide.Length > 0)
        {
            for (int i = 0; i < GameObjectBridgeHide.Length; i++)
            {
                GameObjectBridgeHide[i].SetActive(true);
            }
        }
    }
}
