// Stand-in for the engine's SceneManager: scenes are the host's builders, loaded at the end of the frame.
namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(string sceneName) { EngineHost.LoadScene(sceneName); }
    }
}
