// Stand-in for UnityEngine.Light (Unity engine): light settings kept as values
namespace UnityEngine
{
    public enum LightType
    {
        Point = 2,
        Area = 3
    }

    public class Light : Behaviour
    {
        public LightType type { get; set; } = LightType.Point;
        public Color color { get; set; } = Color.white;
        public int cullingMask { get; set; } = -1;
    }
}
