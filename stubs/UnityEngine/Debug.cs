// Stand-in for UnityEngine.Debug and LogType (Unity engine): console logging that feeds Application.logMessageReceived
using System;

namespace UnityEngine
{
    /// <summary>Unity's values; the game indexes arrays by them.</summary>
    public enum LogType
    {
        Error = 0,
        Assert = 1,
        Warning = 2,
        Log = 3,
        Exception = 4
    }

    /// <summary>
    /// Writes to the console (warnings and errors to stderr) and raises Application.logMessageReceived.
    /// isDebugBuild is true when the environment variable UNITY_DEVELOPMENT_BUILD is 1 (a
    /// development build), else false (a release build). Host/test API: Quiet = true keeps Log lines
    /// off the console.
    /// </summary>
    public static class Debug
    {
        public static bool isDebugBuild { get; } = Environment.GetEnvironmentVariable("UNITY_DEVELOPMENT_BUILD") == "1";

        /// <summary>When true, plain Log messages are not written to the console (still raised as events).</summary>
        public static bool Quiet { get; set; }

        public static void Log(object message) => Write(LogType.Log, message, null);
        public static void LogWarning(object message) => Write(LogType.Warning, message, null);
        public static void LogError(object message) => Write(LogType.Error, message, null);
        public static void LogException(Exception exception) => Write(LogType.Exception, exception.GetType().Name + ": " + exception.Message, exception.ToString());
        public static void LogException(Exception exception, Object context) => LogException(exception);

        static void Write(LogType type, object message, string stackTrace)
        {
            string text = message == null ? "Null" : message.ToString();
            string trace = stackTrace ?? (type == LogType.Log ? "" : Environment.StackTrace);
            if (type == LogType.Log)
            {
                if (!Quiet) Console.WriteLine(text);
            }
            else
            {
                Console.Error.WriteLine("[" + type + "] " + text + (type == LogType.Exception ? "\n" + trace : ""));
            }
            Application.RaiseLog(text, trace, type);
        }
    }
}
