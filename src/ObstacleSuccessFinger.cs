/*
 * Triggers once, when the hero's z position reaches this object's z. It then adds an
 * ObstacleSuccessGold component to every mesh under TransformParent and hides the finger object.
 * The finger starts hidden in boss box scenes.
 */
using UnityEngine;

public class ObstacleSuccessFinger : MonoBehaviour
{
    public Transform TransformFinger;
    MeshRenderer[] meshsFinger;
    MeshRenderer[] meshs;
    public Transform TransformParent;

    Transform Hero;
    Transform Trans;
    // Use this for initialization
    void Start()
    {
        meshs = TransformParent.GetComponentsInChildren<MeshRenderer>();

        meshsFinger = TransformFinger.GetComponentsInChildren<MeshRenderer>();

        Hero = HeroControl.Instance.transform;
        Trans = transform;
        // Both SceneCreater.Instance and HeroControl.Instance must exist before this Start runs.
        TransformFinger.gameObject.SetActive(!SceneCreater.Instance.IsBossBoxScene);

    }

    public void OnHeroCollision()
    {
        for (int x = 0; x < meshs.Length; x++)
        {
            // Adds the component to the GameObject of each mesh, including meshes nested deeper in
            // the hierarchy.
            meshs[x].gameObject.AddComponent<ObstacleSuccessGold>();
        }
        TransformFinger.gameObject.SetActive(false);
    }

    bool OnlyOnce;
    void Update()
    {
        if (!OnlyOnce)
        {
            if (Hero.position.z >= Trans.position.z)
            {
                OnHeroCollision();
                // Setting the flag keeps the components from being added again on later frames.
                OnlyOnce = true;
            }
        }
    }
}
