// Stand-in for UnityEngine.Texture, Texture2D, RenderTexture, TextureFormat (Unity engine): sized images without pixels
using System;

namespace UnityEngine
{
    public class Texture : Object
    {
        public virtual int width { get; set; } = 2;
        public virtual int height { get; set; } = 2;
        public FilterMode filterMode { get; set; } = FilterMode.Bilinear;
        public TextureWrapMode wrapMode { get; set; } = TextureWrapMode.Repeat;
        public int anisoLevel { get; set; } = 1;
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

        public void ReadPixels(Rect source, int destX, int destY, bool recalculateMipMaps)
        {
        }

        public void Apply() => ApplyCount++;
        public void Apply(bool updateMipmaps) => ApplyCount++;
        public void Apply(bool updateMipmaps, bool makeNoLongerReadable) => ApplyCount++;

        public void SetPixel(int x, int y, Color color)
        {
            if (m_Pixels == null) m_Pixels = new Color[width * height];
            m_Pixels[y * width + x] = color;
        }

        public Color GetPixel(int x, int y) => m_Pixels == null ? Color.clear : m_Pixels[y * width + x];

        public Color[] GetPixels() => m_Pixels == null ? new Color[width * height] : (Color[])m_Pixels.Clone();

        public void SetPixels(Color[] colors) => m_Pixels = (Color[])colors.Clone();

        public bool Resize(int w, int h)
        {
            width = w;
            height = h;
            m_Pixels = null;
            return true;
        }

        /// <summary>A valid PNG signature with an empty body; no pixels are encoded.</summary>
        public byte[] EncodeToPNG() => new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 };

        public byte[] EncodeToJPG() => new byte[] { 0xFF, 0xD8, 0xFF, 0xD9 };

        public bool LoadImage(byte[] data) => data != null;

        public static Texture2D whiteTexture => new Texture2D(4, 4) { name = "UnityWhite" };
        public static Texture2D blackTexture => new Texture2D(4, 4) { name = "UnityBlack" };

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

        public RenderTexture(int width, int height, int depth, RenderTextureFormat format)
            : this(width, height, depth)
        {
            this.format = format;
        }

        internal RenderTexture()
            : this(256, 256, 24)
        {
        }

        /// <summary>The render target ReadPixels reads from.</summary>
        public static RenderTexture active { get; set; }

        public int depth { get; set; }
        public RenderTextureFormat format { get; set; }
        public int antiAliasing { get; set; } = 1;
        public bool IsCreated() => m_Created;
        bool m_Created;

        public bool Create()
        {
            m_Created = true;
            return true;
        }

        public void Release() => m_Created = false;

        public void DiscardContents()
        {
        }

        public static RenderTexture GetTemporary(int width, int height, int depthBuffer = 0) => new RenderTexture(width, height, depthBuffer);

        public static void ReleaseTemporary(RenderTexture temp)
        {
        }
    }

    public enum TextureFormat
    {
        Alpha8 = 1,
        ARGB4444 = 2,
        RGB24 = 3,
        RGBA32 = 4,
        ARGB32 = 5,
        RGB565 = 7
    }

    public enum RenderTextureFormat
    {
        ARGB32 = 0,
        Depth = 1,
        Default = 7
    }

    public enum FilterMode
    {
        Point = 0,
        Bilinear = 1,
        Trilinear = 2
    }

    public enum TextureWrapMode
    {
        Repeat = 0,
        Clamp = 1
    }
}
