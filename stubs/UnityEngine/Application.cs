// Stand-in for UnityEngine.Application (Unity engine): paths, app identity, OpenURL/Quit records, log event
using System;
using System.IO;

namespace UnityEngine
{
    /// <summary>
    /// Paths: dataPath = env UNITY_DATA_PATH, else the nearest "Assets" folder upward from the working directory
    /// (then from this assembly's folder); persistentDataPath = env UNITY_PERSISTENT_DATA_PATH, else
    /// ~/.local/share/brickgame; temporaryCachePath = env UNITY_TEMPORARY_CACHE_PATH, else persistentDataPath/cache.
    /// The env variables are read on every call, so a test can point them at a temporary folder.
    /// Host/test API: LastOpenedURL (set by OpenURL), QuitRequested (set by Quit); identifier, version,
    /// platform, isMobilePlatform and isEditor are settable.
    /// </summary>
    public static class Application
    {
        static string s_DataPath;

        public delegate void LogCallback(string condition, string stackTrace, LogType type);

        public static event LogCallback logMessageReceived;
        public static event LogCallback logMessageReceivedThreaded;
        public static event Action quitting;

        public static string identifier { get; set; } = "com.bribevex.brickgame";
        public static string version { get; set; } = "1.0.0";
        public static bool isMobilePlatform { get; set; }
        public static bool isPlaying => true;
        public static int targetFrameRate { get; set; } = -1;

        /// <summary>The last URL passed to OpenURL (null if none).</summary>
        public static string LastOpenedURL { get; private set; }

        /// <summary>Set once Quit() has been called.</summary>
        public static bool QuitRequested { get; private set; }

        public static string dataPath
        {
            get
            {
                string env = Environment.GetEnvironmentVariable("UNITY_DATA_PATH");
                if (!string.IsNullOrEmpty(env)) return env;
                if (s_DataPath == null)
                {
                    s_DataPath = FindAssets(Directory.GetCurrentDirectory()) ?? FindAssets(AppContext.BaseDirectory)
                        ?? Path.Combine(Directory.GetCurrentDirectory(), "Assets");
                }
                return s_DataPath;
            }
        }

        static string FindAssets(string dir)
        {
            for (DirectoryInfo d = new DirectoryInfo(dir); d != null; d = d.Parent)
            {
                string candidate = Path.Combine(d.FullName, "Assets");
                if (Directory.Exists(candidate)) return candidate;
            }
            return null;
        }

        public static string streamingAssetsPath => Path.Combine(dataPath, "StreamingAssets");

        public static string persistentDataPath
        {
            get
            {
                string env = Environment.GetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH");
                string path = !string.IsNullOrEmpty(env) ? env
                    : Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".local", "share", "brickgame");
                Directory.CreateDirectory(path);
                return path;
            }
        }

        public static string temporaryCachePath
        {
            get
            {
                string env = Environment.GetEnvironmentVariable("UNITY_TEMPORARY_CACHE_PATH");
                string path = !string.IsNullOrEmpty(env) ? env : Path.Combine(persistentDataPath, "cache");
                Directory.CreateDirectory(path);
                return path;
            }
        }

        public static void OpenURL(string url)
        {
            LastOpenedURL = url;
            Debug.Log("Application.OpenURL: " + url);
        }

        public static void Quit()
        {
            QuitRequested = true;
            Debug.Log("Application.Quit");
        }

        internal static void RaiseLog(string condition, string stackTrace, LogType type)
        {
            logMessageReceived?.Invoke(condition, stackTrace, type);
            logMessageReceivedThreaded?.Invoke(condition, stackTrace, type);
        }

        internal static void RaiseQuitting() => quitting?.Invoke();

        internal static void ResetState()
        {
            LastOpenedURL = null;
            QuitRequested = false;
            logMessageReceived = null;
            logMessageReceivedThreaded = null;
            quitting = null;
            s_DataPath = null;
            targetFrameRate = -1;
        }
    }
}
