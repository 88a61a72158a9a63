/*
 * Waits until the hero's z position reaches this object's z. At that moment, and only once, it
 * turns every mesh under TransformParent into a physics body and pushes the bodies apart.
 */
using UnityEngine;

public class ObstacleSuccess : MonoBehaviour
{
    MeshRenderer[] meshs;
    public Transform TransformParent;

    Transform Hero;
    Transform Trans;
    // Use this for initialization
    void Start()
    {
        meshs = TransformParent.GetComponentsInChildren<MeshRenderer>();
        // HeroControl.Instance must exist before this Start runs.
        Hero = HeroControl.Instance.transform;
        Trans = transform;
    }

    public void OnHeroCollision()
    {
        for (int x = 0; x < meshs.Length; x++)
        {
            meshs[x].gameObject.AddComponent<BoxCollider>();
            Rigidbody rigid= meshs[x].gameObject.AddComponent<Rigidbody>();
            // The integer Random.Range excludes its maximum, so x and y take 0..99 and z takes
            // 0..999. This throws the pieces mostly forward along z.
            rigid.AddForce(new Vector3(Random.Range(0, 100), Random.Range(0, 100), Random.Range(0, 1000)), ForceMode.Force);
            rigid.useGravity = true;
        }

    }

    bool OnlyOnce;
    void Update()
    {
        if (!OnlyOnce)
        {
            // Compares z only, so passing the obstacle's plane counts as a hit whatever the x and
            // y positions are.
            if (Hero.position.z >= Trans.position.z)
            {
                OnHeroCollision();
                // Setting the flag stops the pieces from gaining extra colliders and bodies on
                // later frames.
                OnlyOnce = true;
            }
        }
    }
}
