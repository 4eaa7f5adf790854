// Stand-in for UnityEngine.Sprite (Unity engine): a named rectangle of a texture
namespace UnityEngine
{
    public sealed class Sprite : Object
    {
        public Texture2D texture { get; private set; }
        public Rect rect { get; private set; }
        public Vector2 pivot { get; private set; }

        internal Sprite()
        {
        }

        /// <summary>A blank sprite (loader placeholder for missing art).</summary>
        internal static Sprite Blank(string name)
        {
            Texture2D tex = new Texture2D(4, 4) { name = name };
            return new Sprite { texture = tex, rect = new Rect(0f, 0f, 4f, 4f), pivot = new Vector2(2f, 2f), name = name };
        }
    }
}
