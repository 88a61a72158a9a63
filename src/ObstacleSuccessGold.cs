using UnityEngine;

/// <summary>
/// Added to a piece of a passed obstacle: the piece turns gold and is removed a second later.
/// </summary>
public class ObstacleSuccessGold : MonoBehaviour {
    void Start() {
        GetComponent<Renderer>().material = Resources.Load<Material>("ObstacleSuccessGold");
        Destroy(gameObject, 1f);
    }
}
