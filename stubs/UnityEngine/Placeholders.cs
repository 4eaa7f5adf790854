// Stand-in for UnityEngine.Assertions, UnityEngine.Rendering, UnityEngine.SceneManagement (Unity engine): namespaces the scripts import
namespace UnityEngine.Assertions
{
    /// <summary>Unity's assertion helpers (the scripts import the namespace only).</summary>
    public static class Assert
    {
        public static void IsTrue(bool condition, string message = null)
        {
            if (!condition) Debug.LogAssertion(message ?? "Assertion failed");
        }

        public static void IsNotNull(object value, string message = null)
        {
            if (value == null || (value is Object o && !o)) Debug.LogAssertion(message ?? "Value was null");
        }
    }
}

namespace UnityEngine.Rendering
{
    public enum ShadowCastingMode
    {
        Off = 0,
        On = 1,
        TwoSided = 2,
        ShadowsOnly = 3
    }
}

namespace UnityEngine.SceneManagement
{
    /// <summary>The single scene the host builds.</summary>
    public struct Scene
    {
        public string name => "Main";
        public bool isLoaded => true;
        public int buildIndex => 0;
    }

    public static class SceneManager
    {
        public static Scene GetActiveScene() => new Scene();
    }
}
