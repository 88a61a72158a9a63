// Stand-in for the engine's Application: data folder, frame rate, language and reachability.
using System;
using System.IO;

namespace UnityEngine
{
    public static class Application
    {
        static string s_DataPath;

        // A folder the host or tests may set; by default one under the user's local data (or temp).
        public static string persistentDataPath
        {
            get
            {
                if (s_DataPath == null)
                {
                    var home = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
                    s_DataPath = Path.Combine(home == "" ? Path.GetTempPath() : home, "RunnerStandIn");
                }
                Directory.CreateDirectory(s_DataPath);
                return s_DataPath;
            }
            set { s_DataPath = value; }
        }
        public static int targetFrameRate { get; set; } = -1;

        public static SystemLanguage systemLanguage
        {
            get { return (Environment.GetEnvironmentVariable("LANG") ?? "").StartsWith("zh") ? SystemLanguage.Chinese : SystemLanguage.English; }
        }
        public static NetworkReachability internetReachability
        {
            get { return string.IsNullOrEmpty(Environment.GetEnvironmentVariable("http_proxy")) ? NetworkReachability.NotReachable : NetworkReachability.ReachableViaLocalAreaNetwork; }
        }
    }

    public enum SystemLanguage { Chinese = 6, English = 10, ChineseSimplified = 40, ChineseTraditional = 41, Unknown = 42 }
    public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }
}
