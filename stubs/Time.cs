// Stand-in for the engine's Time: a fixed step of 1/60 s a frame.
namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime { get; internal set; } = EngineHost.Step;
        public static float time { get; internal set; }
        public static float timeScale { get; set; } = 1f;
        public static int frameCount { get; internal set; }
    }
}
