// Stand-in for the engine's Input: keys the host pressed, touches and axes the host feeds.
using System.Linq;

namespace UnityEngine
{
    public static class Input
    {
        public static bool GetKeyDown(KeyCode key) { return EngineHost.s_Down.Contains(key); }
        /// <summary>
        /// An unknown axis gives 0 here, while Unity throws for one that is not set up.
        /// </summary>
        public static float GetAxis(string axisName) { return EngineHost.Axes.TryGetValue(axisName, out float v) ? v : 0f; }

        public static int touchCount { get { return EngineHost.Touches.Count; } }
        public static Touch GetTouch(int index) { return EngineHost.Touches[index]; }
        public static Touch[] touches { get { return EngineHost.Touches.ToArray(); } }
    }

    public struct Touch
    {
        public Vector2 position { get; set; }
        public Vector2 deltaPosition { get; set; }
        public TouchPhase phase { get; set; }
    }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
}
