using UnityEngine;

/// <summary>
/// Tweens the local position (BTool.Move).
/// </summary>
public class StartMove : BTween {
    protected override Vector3 Value {
        get { return transform.localPosition; }
        set { transform.localPosition = value; }
    }
}
