// Stand-in for UnityEngine.Sprite (Unity engine): a named rectangle of a texture
namespace UnityEngine
{
    public sealed class Sprite : Object
    {
        public Texture2D texture { get; private set; }
        public Rect rect { get; private set; }
        public Vector2 pivot { get; private set; }
        public float pixelsPerUnit { get; private set; } = 100f;
        public Bounds bounds => new Bounds(Vector3.zero, new Vector3(rect.width / pixelsPerUnit, rect.height / pixelsPerUnit, 0f));

        internal Sprite()
        {
        }

        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) => Create(texture, rect, pivot, 100f);

        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit)
        {
            return new Sprite { texture = texture, rect = rect, pivot = pivot, pixelsPerUnit = pixelsPerUnit, name = texture != null ? texture.name : "" };
        }

        /// <summary>A blank sprite (loader placeholder for missing art).</summary>
        internal static Sprite Blank(string name)
        {
            Texture2D tex = new Texture2D(4, 4) { name = name };
            return new Sprite { texture = tex, rect = new Rect(0f, 0f, 4f, 4f), pivot = new Vector2(2f, 2f), name = name };
        }
    }
}
