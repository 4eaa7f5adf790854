// Stand-in for UnityEngine.Assertions and UnityEngine.Rendering (Unity engine): namespaces the scripts import
namespace UnityEngine.Assertions
{
    /// <summary>Unity's assertion helpers (the scripts import the namespace only).</summary>
    public static class Assert
    {
    }
}

namespace UnityEngine.Rendering
{
    public enum ShadowCastingMode
    {
        On = 1,
        ShadowsOnly = 3
    }
}
