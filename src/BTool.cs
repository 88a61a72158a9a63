using UnityEngine;

/// <summary>
/// The game's tweens: each runs on a component of the target (added if absent), and a new tween
/// of the same kind replaces the old. relative adds the target to the current value.
/// </summary>
public static class BTool {
    public static void Move(Transform t, Vector3 target, float seconds, bool relative = false, BTween.EaseType ease = BTween.EaseType.EaseInOut) {
        Get<StartMove>(t).Begin(target, seconds, relative, ease);
    }

    public static void Rotate(Transform t, Vector3 target, float seconds, bool relative = false, StartRotate.Method method = StartRotate.Method.Linear) {
        Get<StartRotate>(t).Begin(target, seconds, relative, method);
    }

    public static void Scale(Transform t, Vector3 target, float seconds, BTween.EaseType ease = BTween.EaseType.EaseInOut) {
        Get<StartScale>(t).Begin(target, seconds, false, ease);
    }

    static T Get<T>(Transform t) where T : BTween {
        T tween = t.GetComponent<T>();
        return tween != null ? tween : t.gameObject.AddComponent<T>();
    }
}
