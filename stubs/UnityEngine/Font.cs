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

        public void RequestCharactersInTexture(string characters, int size, FontStyle style)
        {
        }

        public bool GetCharacterInfo(char ch, out CharacterInfo info, int size) => GetCharacterInfo(ch, out info, size, FontStyle.Normal);

        public bool GetCharacterInfo(char ch, out CharacterInfo info, int size, FontStyle style)
        {
            int s = size > 0 ? size : fontSize;
            info = new CharacterInfo { index = ch, size = s, style = style, advance = s, glyphWidth = s, glyphHeight = s };
            return true;
        }
    }

    public enum FontStyle
    {
        Normal = 0
    }

    public struct CharacterInfo
    {
        public int index;
        public int size;
        public FontStyle style;
        public int advance { get; set; }
        public int glyphWidth { get; set; }
        public int glyphHeight { get; set; }
    }
}
