using UnityEngine;

/// <summary>
/// Tweens the local euler angles (BTool.Rotate).
/// </summary>
public class StartRotate : BTween {
    public enum Method {
        Linear,
        Smooth
    }

    protected override Vector3 Value {
        get { return transform.localEulerAngles; }
        set { transform.localEulerAngles = value; }
    }

    public void Begin(Vector3 target, float sec, bool relative, Method method) {
        Begin(target, sec, relative, method == Method.Smooth ? EaseType.EaseInOut : EaseType.Linear);
        // Angles read back in 0..360, so an absolute target turns each axis the shortest way,
        // e.g. 350 to 10 turns +20.
        if (!relative) {
            to = from + new Vector3(Turn(from.x, to.x), Turn(from.y, to.y), Turn(from.z, to.z));
        }
    }

    static float Turn(float a, float b) {
        return ((b - a) % 360 + 540) % 360 - 180;
    }
}
