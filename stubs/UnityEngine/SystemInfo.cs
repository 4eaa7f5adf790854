// Stand-in for UnityEngine.SystemInfo (Unity engine): device identity for a desktop run
using System;
using System.IO;

namespace UnityEngine
{
    /// <summary>deviceUniqueIdentifier is a GUID kept in persistentDataPath/device_id.txt (stable per data folder).</summary>
    public static class SystemInfo
    {
        public static string deviceUniqueIdentifier
        {
            get
            {
                string file = Path.Combine(Application.persistentDataPath, "device_id.txt");
                if (File.Exists(file)) return File.ReadAllText(file).Trim();
                string id = Guid.NewGuid().ToString("N");
                File.WriteAllText(file, id);
                return id;
            }
        }

        public static string deviceModel => "Desktop";
        public static string operatingSystem => Environment.OSVersion.ToString();
    }
}
