/*
 * Sorting order values that place the UI background entries below Default at 0, and the
 * foreground, top and highlight UI entries above it. Each Plus entry steps up from its base, so
 * UIForegroundPlus2 = 20 + 2 = 22.
 */
namespace com.bribevex.Common
{
    public enum SortingLayerType
    {
        Lowest = -100,
        Terrain = -5,
        UILowest = -4,
        UIBackground = -3,
        UIBackgroundPlus1 = -2,       //底图的基础上+1
        UIBackgroundPlus2 = -1,

        Default = 0,
        DefaultPlus1 = 1,
        DefaultPlus2 = 2,
        DefaultPlus3 = 3,
        DefaultPlus4 = 4,
        DefaultPlus5 = 5,
        DefaultPlus6 = 6,
        DefaultPlus7 = 7,
        DefaultPlus8 = 8,
        DefaultPlus9 = 9,
        DefaultPlus10 = 10,

        UIForeground = 20,
        UIForegroundPlus1 = 21,
        UIForegroundPlus2 = 22,

        UITop = 30,
        UITopPlus1 = 31,

        UIHighlight = 40,

        Highest = 100,
        /// <summary>
        /// Default3D and DefaultPlus13D sit above Highest, at 101 and 102.
        /// </summary>
        Default3D = 101,
        DefaultPlus13D = 102,
    }
}
