/*
 * Blows apart a shattered model. Each child mesh gets a trigger box collider and a gravity
 * rigidbody, which is pushed with a random force, mostly upward and along world +Z. The whole
 * object is removed after 5 s.
 */
using UnityEngine;
/// <summary>
/// 实例化碎片效果，爆恐龙用
/// </summary>
public class BreakEffect : MonoBehaviour {
    // Use this for initialization
    void Start() {
        Destroy(gameObject, 5);
        MeshRenderer[] mrs = transform.GetComponentsInChildren<MeshRenderer>();
        for (int i = 0; i < mrs.Length; i++) {
            BoxCollider bc = mrs[i].gameObject.AddComponent<BoxCollider>();
            bc.isTrigger = true;
            Rigidbody rigid = mrs[i].gameObject.AddComponent<Rigidbody>();
            rigid.AddForce(new Vector3(Random.Range(-250,250), Random.Range(300,400), Random.Range(500,600)));
            rigid.useGravity = true;
        }
    }
}
