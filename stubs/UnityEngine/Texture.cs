// Stand-in for UnityEngine.Texture, Texture2D, RenderTexture, TextureFormat (Unity engine): sized images without pixels
using System;

namespace UnityEngine
{
    public class Texture : Object
    {
        public virtual int width { get; set; } = 2;
        public virtual int height { get; set; } = 2;
    }

    /// <summary>Keeps a size and a sparse pixel map (SetPixel/GetPixel); ReadPixels and Apply only record the call.</summary>
    public class Texture2D : Texture
    {
        Color[] m_Pixels;

        public Texture2D(int width, int height)
            : this(width, height, TextureFormat.RGBA32, true)
        {
        }

        public Texture2D(int width, int height, TextureFormat textureFormat, bool mipChain)
        {
            this.width = width;
            this.height = height;
            format = textureFormat;
        }

        public TextureFormat format { get; private set; }

        /// <summary>Number of Apply() calls (for tests).</summary>
        public int ApplyCount { get; private set; }

        public void ReadPixels(Rect source, int destX, int destY)
        {
        }

        public void Apply() => ApplyCount++;

        internal override Object CloneAsset()
        {
            Texture2D t = (Texture2D)base.CloneAsset();
            if (m_Pixels != null) t.m_Pixels = (Color[])m_Pixels.Clone();
            return t;
        }
    }

    public class RenderTexture : Texture
    {
        public RenderTexture(int width, int height, int depth)
        {
            this.width = width;
            this.height = height;
            this.depth = depth;
        }

        internal RenderTexture()
            : this(256, 256, 24)
        {
        }

        /// <summary>The render target ReadPixels reads from.</summary>
        public static RenderTexture active { get; set; }

        public int depth { get; set; }
    }

    public enum TextureFormat
    {
        RGB24 = 3,
        RGBA32 = 4
    }
}
