using UnityEngine;

/// <summary>
/// Tweens the local scale (BTool.Scale).
/// </summary>
public class StartScale : BTween {
    protected override Vector3 Value {
        get { return transform.localScale; }
        set { transform.localScale = value; }
    }
}
