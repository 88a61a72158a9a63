// Stand-in for the engine's SceneManager: scenes are the host's builders, loaded at the end of the frame.
namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        public static void LoadScene(string sceneName) { EngineHost.LoadScene(sceneName); }
        public static Scene GetActiveScene() { return new Scene { name = EngineHost.CurrentScene }; }
    }
}
