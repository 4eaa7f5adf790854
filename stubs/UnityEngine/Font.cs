// Stand-in for UnityEngine.Font, FontStyle, CharacterInfo (Unity engine): a monospace font of advance = size
using System;

namespace UnityEngine
{
    /// <summary>Every character advances by the requested size (1 em), so text widths are plain arithmetic.</summary>
    public sealed class Font : Object
    {
        public Font()
        {
        }

        public Font(string name)
        {
            this.name = name;
        }

        public int fontSize { get; set; } = 16;
        public int lineHeight => fontSize;
        public bool dynamic => true;
        public Material material { get; set; }
        public CharacterInfo[] characterInfo { get; set; } = new CharacterInfo[0];

        public static event Action<Font> textureRebuilt;

        public void RequestCharactersInTexture(string characters) => RequestCharactersInTexture(characters, 0, FontStyle.Normal);
        public void RequestCharactersInTexture(string characters, int size) => RequestCharactersInTexture(characters, size, FontStyle.Normal);

        public void RequestCharactersInTexture(string characters, int size, FontStyle style)
        {
        }

        public bool HasCharacter(char c) => true;

        public bool GetCharacterInfo(char ch, out CharacterInfo info) => GetCharacterInfo(ch, out info, 0, FontStyle.Normal);
        public bool GetCharacterInfo(char ch, out CharacterInfo info, int size) => GetCharacterInfo(ch, out info, size, FontStyle.Normal);

        public bool GetCharacterInfo(char ch, out CharacterInfo info, int size, FontStyle style)
        {
            int s = size > 0 ? size : fontSize;
            info = new CharacterInfo { index = ch, size = s, style = style, advance = s, glyphWidth = s, glyphHeight = s };
            return true;
        }

        public static Font CreateDynamicFontFromOSFont(string fontname, int size) => new Font(fontname) { fontSize = size };

        internal static void RaiseRebuilt(Font f) => textureRebuilt?.Invoke(f);
    }

    public enum FontStyle
    {
        Normal = 0,
        Bold = 1,
        Italic = 2,
        BoldAndItalic = 3
    }

    public struct CharacterInfo
    {
        public int index;
        public int size;
        public FontStyle style;
        public int advance { get; set; }
        public int glyphWidth { get; set; }
        public int glyphHeight { get; set; }
        public int bearing { get; set; }
        public int minX => 0;
        public int maxX => glyphWidth;
        public int minY => 0;
        public int maxY => glyphHeight;
    }
}
