// Stand-in for the engine's SystemInfo: a machine-stable id; model and system the host may set.
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Text;

namespace UnityEngine
{
    public static class SystemInfo
    {
        public static string deviceUniqueIdentifier
        {
            get
            {
                var id = File.Exists("/etc/machine-id") ? File.ReadAllText("/etc/machine-id").Trim() : Environment.MachineName;
                return Convert.ToHexString(SHA1.HashData(Encoding.UTF8.GetBytes(id))).ToLowerInvariant();
            }
        }
        public static string deviceModel { get; set; } = Environment.MachineName;
        public static string operatingSystem { get; set; } = RuntimeInformation.OSDescription;
    }
}
