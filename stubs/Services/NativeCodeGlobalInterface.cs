// Stand-in for the native bridge (outside service): answers with the fixed package id; a debug build exactly when the engine's Debug.isDebugBuild is set.
namespace com.bribevex.nativecode
{
    /// <summary>
    /// Native bridge calls. The package id is the one the shipped AppInfoConfig lists.
    /// </summary>
    public static class NativeCodeGlobalInterface
    {
        public const string PackageName = "com.bribevex.brickgame";

        public static string GetPackageName()
        {
            return PackageName;
        }

        public static bool IsDebug()
        {
            return UnityEngine.Debug.isDebugBuild;
        }
    }
}
