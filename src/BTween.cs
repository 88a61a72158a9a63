using UnityEngine;

/// <summary>
/// Base of the tween components that BTool adds (StartMove, StartRotate, StartScale): eases a
/// local vector from its value when the tween begins to the target. A new Begin replaces the
/// running tween; a disabled component stands still.
/// </summary>
public abstract class BTween : MonoBehaviour {
    public enum EaseType {
        EaseInOut,
        Linear
    }

    protected Vector3 from;
    protected Vector3 to;
    private float seconds;
    private float time;
    private EaseType ease;
    private bool playing;

    protected abstract Vector3 Value { get; set; }

    /// <summary>
    /// relative: the target is added to the current value instead of replacing it.
    /// </summary>
    public void Begin(Vector3 target, float sec, bool relative, EaseType easeType) {
        from = Value;
        to = relative ? from + target : target;
        seconds = sec;
        time = 0;
        ease = easeType;
        playing = true;
        enabled = true;
    }

    protected void Update() {
        if (!playing) {
            return;
        }
        time += Time.deltaTime;
        float k = seconds > 0 ? Mathf.Clamp(time / seconds, 0, 1) : 1;
        playing = k < 1;
        if (ease == EaseType.EaseInOut) {
            k = k * k * (3 - 2 * k);
        }
        Value = from + (to - from) * k;
    }
}
