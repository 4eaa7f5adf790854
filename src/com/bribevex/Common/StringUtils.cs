/*
 * Static string helpers for a Unity UI. They wrap text in Unity rich-text tags and turn a custom
 * "<c=attrs&text>" markup into those tags. They also parse numbers digit by digit, returning
 * sentinel values on bad input, shorten large numbers with W/Y suffixes, join strings, look up
 * enums through cached maps, hash with MD5 and write Chinese numerals. Every helper that builds
 * text in the shared StringBuilder first takes s_StringBuilderLock, clears the builder, and calls
 * ToString before releasing the lock. Several helpers call each other: UITextToUnity uses the
 * Format* wrappers, ShieldColorChars runs UITextToUnity first, and UndleLineToPascalName calls
 * Replace while already holding the same lock.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using UnityEngine;
using Color = UnityEngine.Color;
using UnityEngine.UI;

namespace com.bribevex.Common
{
	public static class StringUtils
	{
        #region 数值常量

        /// <summary>
        /// 系统绿色
        /// </summary>
        public const string SystemQualityGreen = "#29E129";

        /// <summary>
        /// 系统红色
        /// </summary>
        public const string SystemQualityRed = "#E12929";

        /// <summary>
        /// 系统苍黄
        /// </summary>
        public const string SystemPaleYellow = "#C7B563";

        /// <summary>
        /// 系统黄色
        /// </summary>
        public const string SystemQualityYellow = "#FFCC00";

        /// <summary>
        /// 系统白色
        /// </summary>
        public const string SystemQualityWhite = "#D1D1D1";
        
        /// <summary>
        /// 系统灰
        /// </summary>
        public const string SystemQualityGray = "#909090";

        /// <summary>
        /// 系统蓝色
        /// </summary>
        public const string SystemQualityBlue = "#2ECBFF";

        /// <summary>
        /// 系统灰
        /// </summary>
        public const string SystemGray = "#909090";

        /// <summary>
        /// 系统新灰
        /// </summary>
        public const string SystemGrayNew = "#939191";

        /// <summary>
        /// 系统紫
        /// </summary>
        public const string SystemPurple = "#D133FF";

        /// <summary>
        /// 系统橙
        /// </summary>
        public const string SystemOrange = "#E69447";

        /// <summary>
        /// 新系统橙
        /// </summary>
        public const string SystemOrangeNew = "#D6A225";

        /// <summary>
        /// 系统蓝
        /// </summary>
        public const string SystemBlue = "#69A7FF";

        /// <summary>
        /// 系统红
        /// </summary>
        public const string SystemRed = "#FA5B71";

        public const string SystemRedNew = "#FC2020";

        /// <summary>
        /// 系统白
        /// </summary>
        public const string SystemWhite = "#FFFFFF";
        
        /// <summary>
        /// 伙伴白色
        /// </summary>
        public const string JiBanWhite = "#DADADA";

        /// <summary>
        /// 伙伴绿色
        /// </summary>
        public const string JiBanGreen = "#51E845";

        /// <summary>
        /// 单选按钮关闭
        /// </summary>
        public const string ToggleOff = "#83BC82";
        
        public const string TabString = "\t";
        
        public const string Colon = ":";
        
        public const string Divide = "/";
        
        public const string LeftDiagonal = "/";
        
        public const string RightDiagonal = "\\";
        
        public const string Multiplicative = "x";
        
        public const string Percent = "%";
        
        public const string BracketSmallLeft = "(";
        
        public const string BracketSmallRight = ")";
        
        public const string BracketMiddleLeft = "[";
        
        public const string BracketMiddleRight = "]";
        
        public const string BracketBigLeft = "{";
        
        public const string BracketBigRight = "}";
        
        public const string Minus = "-";

        public const string Plus = "+";
        
        public const string Comma = ",";

        public const string Point = ".";
        
        public const string VerticalLine = "|";
        
        public const string UnderLine = "_";
        
        public const string Blank = " ";
        
        public const string Green = "#00FF00";    //在游戏里会随着主题配色的改变而改变
        public const string Red = "#FF0000";       //在游戏里会随着主题配色的改变而改变
        public const string Yellow = "#FFFF00";    //在游戏里会随着主题配色的改变而改变
        public const string White = "#FFFFFF";     //在游戏里会随着主题配色的改变而改变
        public const string Black = "#000000";     //在游戏里会随着主题配色的改变而改变
        
        public const string LineBreakInUI = "#n"; //换行符或者回车符(UI上用的)
        public const string LineEnding = "\n";     //换行符或者回车符(Unity用的)

        public const string NewLine = "&n";

        public const string Star = "*";
        
        public const string WhiteSpace = " ";

        /// <summary>
        /// Digit count at which ShowMillionUnits(long) starts adding the "W" suffix when isTenWan
        /// is false; shorter numbers come back unchanged.
        /// </summary>
        private const int Wlenght = 5;

        /// <summary>
        /// Digit count at which ShowMillionUnits(long) starts adding "W" when isTenWan is true.
        /// </summary>
        private const int TWlenght = 6;

        /// <summary>
        /// Digit count from which ShowMillionUnits(long) switches from the "W" suffix to the "Y"
        /// suffix.
        /// </summary>
        private const int YLimit = 9;

        public static readonly Color ColorGreen = new Color(0.16f, 0.88f, 0.16f);         //在游戏里不会随着主题配色的改变而改变
        public static readonly Color ColorBlue = new Color(0.26f, 0.76f, 1f);          //在游戏里不会随着主题配色的改变而改变
        public static readonly Color ColorPurple = new Color(0.82f, 0.2f, 1f);        //在游戏里不会随着主题配色的改变而改变
        public static readonly Color ColorYellow = new Color(1f, 0.83f, 0.14f);        //在游戏里不会随着主题配色的改变而改变
        public static readonly Color ColorRed = new Color(0.96f, 0.13f, 0.13f);        //在游戏里不会随着主题配色的改变而改变
        public static readonly Color ColorWhite = new Color(0.82f, 0.82f, 0.82f);        //在游戏里不会随着主题配色的改变而改变
        public static readonly Color ColorGray = new Color(0.56f, 0.56f, 0.56f);    //在游戏里不会随着主题配色的改变而改变
        public static readonly Color ColorOrange = new Color(0.96f, 0.67f, 0.3f); // 橙色
        #endregion


        #region 参考 cnc_ui_base_lib

        /// <summary>
        /// Rich-text templates for string.Format: {0} is the text being wrapped, and {1} is the tag
        /// value (colour, size or link target).
        /// </summary>
        private const string TextBlankFormat = "<b>{0}</b>";

        private const string TextItalicFormat = "<i>{0}</i>";

        private const string TextColorFormat = "<color={1}>{0}</color>";

        private const string TextSizeFormat = "<size={1}>{0}</size>";

        /// <summary>
        /// Quad template: {0} is the image name, {1} the size and {2} the width; the caller's
        /// string fills the name.
        /// </summary>
        private const string ImageFormat = "<quad name={0} size={1} width={2} />";

        /// <summary>
        /// Link template: the target goes in href and the visible text is shown inside square
        /// brackets.
        /// </summary>
        private const string LinkFormat = "<a href={1}>[{0}]</a>";

        /// <summary>
        /// Adds &lt;b&gt; tags with no empty check, so an empty string becomes
        /// "&lt;b&gt;&lt;/b&gt;" (unlike FormatColor and FormatSize, which return empty).
        /// </summary>
        public static string FormatBlank(this string text)
        {
            return String.Format(TextBlankFormat, text);
        }
        /// <summary>
        /// 转换为带有度量单位的数 
        /// </summary>
        /// <param name="number"></param>
        /// <param name="isTenWan">是不是十万</param>
        /// <returns></returns>
        public static string ShowMillionUnits(long number , bool isTenWan = false)
        {
            // The number is shortened by cutting decimal digits, with no rounding. For example,
            // 123456 with isTenWan false has 6 digits, which is at least 5 and below 9, so it
            // keeps the first 2 digits and gives "12W". A value of 1234567890 has 10 digits, so it
            // keeps 10-9+1=2 digits and gives "12Y". A minus sign counts as one of the characters.
            string numberStr = number.ToString();
            // Numbers shorter than the threshold for the chosen mode are returned as plain digits,
            // e.g. 12345 with isTenWan true (5 < 6) stays "12345".
            if ((!isTenWan && numberStr.Length < Wlenght) || (isTenWan && numberStr.Length < TWlenght))
            {
                return numberStr;
            }
            if (numberStr.Length < YLimit)
            {
                // Both branches of the conditional drop 4 characters, so the mode only changes the
                // threshold above.
                return numberStr.Substring(0, numberStr.Length + (isTenWan ? -4 : -4))+"W";
            }
            else
            {
                return numberStr.Substring(0, numberStr.Length - YLimit+1) + "Y";
            }
        }

        /// <summary>
        /// 转化成带单位的计数法
        /// </summary>
        /// <param name="number"></param>
        /// <returns></returns>
        public static string ShowMillionUnits(this string number)
        {
            // Takes the output of the long overload and looks up a localised template for the
            // suffix. "12W" becomes TextDict.GetString(Wan, "12"). Only an exact empty string is
            // rejected here.
            if (number == "")
            {
                LogManager.LogWarning("string is null");
                return "";
            }
            if (number.Contains("W"))
            {
                // The W/Y test looks anywhere in the string, but the last character is always the
                // one dropped.
                return ManagerMediator.TextDict.GetString(TextDictType.Wan, number.Substring(0, number.Length - 1));
            }
            if (number.Contains("Y"))
            {
                return ManagerMediator.TextDict.GetString(TextDictType.Yi, number.Substring(0, number.Length - 1));
            }
            return number;
        }

        public static string FormatItalic(this string text)
        {
            return string.Format(TextItalicFormat, text);
        }

        public static string FormatColor(this string text, Color color)
        {
            // An empty text yields an empty string instead of an empty colour tag.
            if (string.IsNullOrEmpty(text))
            {
                return string.Empty;
            }
            // ToHtmlStringRGB gives six hex digits with no alpha, so the alpha of the colour is
            // not written into the tag.
            return text.FormatColor("#" + ColorUtility.ToHtmlStringRGB(color));
        }

        public static string FormatColor(this string text, string color)
        {
            if (string.IsNullOrEmpty(text) || string.IsNullOrEmpty(color))
            {
                return string.Empty;
            }
            return string.Format(TextColorFormat, text, color);
        }

        public static string FormatSize(this string text, int size)
        {
            // Empty text, and any size of zero or less, drop the text entirely and return an empty
            // string.
            if (string.IsNullOrEmpty(text) || size <= 0)
            {
                return string.Empty;
            }
            return string.Format(TextSizeFormat, text, size);
        }

        public static string FormatImage(this string text, int size, float width)
        {
            return string.Format(ImageFormat, text, size, width);
        }

        public static string FormatLink(this string text, string link)
        {
            return string.Format(LinkFormat, text, link);
        }
        /// <summary>
        /// Writes R, G, B, A as two uppercase hex digits each, without '#'; e.g. opaque red
        /// (1,0,0,1) gives "FF0000FF".
        /// </summary>
        public static string ColorToHex(Color color)
        {
            int r = Mathf.RoundToInt(color.r * 255.0f);
            int g = Mathf.RoundToInt(color.g * 255.0f);
            int b = Mathf.RoundToInt(color.b * 255.0f);
            int a = Mathf.RoundToInt(color.a * 255.0f);
            return string.Format("{0:X2}{1:X2}{2:X2}{3:X2}", r, g, b, a);
        }

        /// <summary>
        /// Reads the format ColorToHex writes: at least eight hex characters with no leading '#',
        /// two per channel in RGBA order. Shorter input makes Substring throw, and non-hex digits
        /// make byte.Parse throw.
        /// </summary>
        public static Color HexToColor(this string hex)
        {
            byte r = byte.Parse(hex.Substring(0, 2), NumberStyles.HexNumber);
            byte g = byte.Parse(hex.Substring(2, 2), NumberStyles.HexNumber);
            byte b = byte.Parse(hex.Substring(4, 2), NumberStyles.HexNumber);
            byte a = byte.Parse(hex.Substring(6, 2), NumberStyles.HexNumber);
            float rf = r / 255.0f;
            float gf = g / 255.0f;
            float bf = b / 255.0f;
            float af = a / 255.0f;
            return new Color(rf, gf, bf, af);
        }
        #region 表情正则相关
        /// <summary>
        /// Matches the custom markup "&lt;c=ATTRS&amp;TEXT&gt;" as lazily as possible. Group 1
        /// holds the attributes and group 2 the text shown.
        /// </summary>
        private static readonly Regex _textRegex = new Regex(@"<c=(.+?)&(.+?)>", RegexOptions.Singleline);
        /// <summary>
        /// Attribute patterns, used by index in UITextToUnity: 0 is the colour "c=#hex," (or a
        /// named colour), 1 is the size "s=digits,", 2 is the bold flag ",b," and 3 is the italic
        /// flag ",i,". Each needs the commas shown to match.
        /// </summary>
        private static readonly Regex[] _textRegexes = { new Regex(@"c=#([0-9a-fA-F]+|red|green|blue|black|yellow|white),", RegexOptions.Singleline), new Regex(@"s=([0-9]+),", RegexOptions.Singleline), new Regex(@",([b]+),", RegexOptions.Singleline), new Regex(@",([i]+),", RegexOptions.Singleline) };
        /// <summary>
        /// A face code is '#' followed by exactly three digits; "#1234" counts once because matches
        /// do not overlap.
        /// </summary>
        private static readonly Regex _faceRegex = new Regex(@"#[0-9]{3}", RegexOptions.Singleline);
        /// <summary>
        /// 获取Emoji表情个数
        /// </summary>
        /// <param name="faceText"></param>
        /// <returns></returns>
        public static int GetUIEmojiTextToLinkImageCount(this string faceText)
        {
            return _faceRegex.Matches(faceText).Count;
        }
        #endregion

        #region 特殊过滤 emoj表情等；
        /// <summary>
        /// 过滤Emoj表情完美解决方案；
        /// </summary>
        /// <param name="sourceText"></param>
        /// <returns></returns>
        public static string EmojiShield(this string sourceText)
        {
            // \p{Cs} matches UTF-16 surrogate code units. Both halves of any character outside the
            // Basic Multilingual Plane are removed, not just emoji; e.g. "a😀b" becomes "ab".
            return Regex.Replace(sourceText, @"\p{Cs}", "");
        }
        #endregion

        /// <summary>
        /// 得到字符串的长度；
        /// </summary>
        public static void GetStrWight(this string sourceText, string fontPath,int fontSize, Action<int> action = null)
        {
            // The width is delivered only through the callback after the font loader reports back;
            // nothing is returned. If the load fails, action receives 0.
            SDK.RFontLoader.Load(fontPath, delegate (bool isOk, Font font)
            {
                int count = 0;
                if (isOk && null != font)
                {
                    // Glyphs must be requested into the font texture at this size first, so that
                    // GetCharacterInfo below returns filled-in metrics.
                    font.RequestCharactersInTexture(sourceText, fontSize, FontStyle.Normal);
                    for (int i = 0; i < sourceText.Length; ++i)
                    {
                        CharacterInfo info;
                        font.GetCharacterInfo(sourceText[i], out info, fontSize);
                        // The width is the sum of each character's horizontal advance in pixels at
                        // fontSize, with the normal style.
                        count += info.advance;
                    }
                }
                if (null != action)
                {
                    action(count);
                }
            }, true);
        }
        /// <summary>
        /// 判断文本是否溢出，截取字符串；
        /// </summary>
        /// <param name="faceText"></param>
        /// <param name="startIndex"></param>
        /// <param name="lenght"></param>
        /// <returns></returns>
        public static string InterceptionCompleteText(this string faceText, int startIndex, int lenght)
        {
            // Takes up to lenght characters from startIndex. If a '#' falls in the last three of
            // them, it cuts just before that '#', so that a four-character "#ddd" face code is
            // never split.
            if (startIndex >= faceText.Length)
            {
                LogManager.LogError("startIndex >= faceText.Length");
                return string.Empty;
            }
            // The length is clamped so that the substring cannot run past the end of the source.
            int totalLength = Math.Min(lenght, faceText.Length - startIndex);
            int endPoint = totalLength;
            string testStr = faceText.Substring(startIndex, totalLength);
            char[] tempChar = testStr.ToCharArray();
            //只要位数在 startIndex 后4位数的,并且能找到#，截取到#；
            for (int i = Math.Max(totalLength - 3, 0); i < tempChar.Length; ++i)
            {
                if (tempChar[i] == '#')
                {
                    endPoint = i;
                    break;
                }
            }
            return new string(tempChar, 0, endPoint);
        }
        #region 文字相关处理
        /// <summary>
        /// 去除字符串中的全部空白字符；
        /// </summary>
        /// <param name="sourcestr"></param>
        /// <returns></returns>
        public static string FilterSpaceStr(string sourcestr)
        {
            // Removes every run of whitespace anywhere in the string, including inner spaces and
            // line breaks, e.g. "a b\tc" becomes "abc".
            Regex whiteSpaceRegex = new Regex(@"\s{1,}", RegexOptions.IgnoreCase);
            return whiteSpaceRegex.Replace(sourcestr, string.Empty).Trim();
        }
        /// <summary>
        /// Turns each "&lt;c=ATTRS&amp;TEXT&gt;" into Unity rich-text tags around TEXT. For
        /// example, "&lt;c=#FF0000,s=20,b,&amp;Hi&gt;" becomes
        /// "&lt;b&gt;&lt;size=20&gt;&lt;color=#FF0000&gt;Hi&lt;/color&gt;&lt;/size&gt;&lt;/b&gt;",
        /// because colour is applied first and each later attribute wraps the result so far.
        /// </summary>
        public static string UITextToUnity(this string outputText)
        {
            // The matches come from the input as it was on entry. Each replacement below swaps
            // every copy of that exact markup text.
            foreach (Match match in _textRegex.Matches(outputText))
            {
                // Attributes are searched in the whole match text, not only in group 1, so a
                // pattern can also match inside the displayed text.
                string content = match.Groups[2].ToString();
                for (int i = 0; i < _textRegexes.Length; ++i)
                {
                    foreach (Match m in _textRegexes[i].Matches(match.ToString()))
                    {
                        Group g = m.Groups[1];
                        switch (i)
                        {
                            case 0:
                                // The captured value has no '#', so it is added back here before
                                // calling FormatColor.
                                content = content.FormatColor("#" + g);
                                break;
                            case 1:
                                // The size digits are parsed with ToInt; a size of zero makes
                                // FormatSize return an empty string, which erases the text.
                                content = content.FormatSize(g.ToString().ToInt());
                                break;
                            case 2:
                                content = content.FormatBlank();
                                break;
                            case 3:
                                content = content.FormatItalic();
                                break;
                        }
                    }
                }
                outputText = outputText.Replace(match.ToString(), content);
            }
            return outputText;
        }
        /// <summary>
        /// 特殊的过滤，关键字处理；
        /// </summary>
        /// <param name="sourceText"></param>
        /// <returns></returns>
        public static string KeywordShield(this string sourceText)
        {
            return sourceText;
        }

        /// <summary>
        /// <![CDATA[屏蔽颜色符号
        /// 实现<;color;=#00FF00>字材<;/color;>，将color代码和尖括号去掉，取出color的值]]>
        /// </summary>
        /// <param name="sourceText"></param>
        /// <returns></returns>
        public static string ShieldColorChars(this string sourceText)
        {
            // Strips Unity colour tags after converting custom markup. Size, bold and italic tags
            // stay, e.g. "<color=#00FF00>Hi</color>" becomes "Hi".
            var regex = new Regex(@"<color=#([0-9a-fA-F]+|red|green|blue|black|yellow|white)>|</color>",
                RegexOptions.Singleline);
            return regex.Replace(sourceText.UITextToUnity(), "");
        }
        /// <summary>
        /// Returns the text in round brackets, e.g. "x" becomes "(x)".
        /// </summary>
        public static string GetBraceText(this string str)
        {
            lock (s_StringBuilderLock)
            {
                if (s_StringBuilder.Length > 0)
                {
                    // The shared builder may still hold the previous caller's text, so it is
                    // emptied before anything is appended.
                    s_StringBuilder.Remove(0, s_StringBuilder.Length);
                }
                s_StringBuilder.Append(BracketSmallLeft);
                s_StringBuilder.Append(str);
                s_StringBuilder.Append(BracketSmallRight);
                // ToString copies the text while the lock is still held, before another caller can
                // clear the builder.
                return s_StringBuilder.ToString();
            }
        }

        /// <summary>
        /// Joins two strings with a single space, e.g. "a" and "b" give "a b".
        /// </summary>
        public static string GetBlankText(string str1, string str2)
        {
            lock (s_StringBuilderLock)
            {
                if (s_StringBuilder.Length > 0)
                {
                    s_StringBuilder.Remove(0, s_StringBuilder.Length);
                }
                s_StringBuilder.Append(str1);
                s_StringBuilder.Append(Blank);
                s_StringBuilder.Append(str2);
                return s_StringBuilder.ToString();
            }
        }

        /// <summary>
        /// Adds a percent sign and round brackets, e.g. "5" becomes "(5%)".
        /// </summary>
        public static string GetPerText(this string str)
        {
            lock (s_StringBuilderLock)
            {
                if (s_StringBuilder.Length > 0)
                {
                    s_StringBuilder.Remove(0, s_StringBuilder.Length);
                }
                s_StringBuilder.Append(BracketSmallLeft);
                s_StringBuilder.Append(str);
                s_StringBuilder.Append(Percent);
                s_StringBuilder.Append(BracketSmallRight);
                return s_StringBuilder.ToString();
            }
        }

        /// <summary>
        /// Builds a current/maximum pair in round brackets, e.g. "3" and "10" give "(3/10)".
        /// </summary>
        public static string GetBracketsText(string sCur, string sMax)
        {
            lock (s_StringBuilderLock)
            {
                if (s_StringBuilder.Length > 0)
                {
                    s_StringBuilder.Remove(0, s_StringBuilder.Length);
                }
                s_StringBuilder.Append(BracketSmallLeft);
                s_StringBuilder.Append(sCur);
                s_StringBuilder.Append(Divide);
                s_StringBuilder.Append(sMax);
                s_StringBuilder.Append(BracketSmallRight);
                return s_StringBuilder.ToString();
            }
        }

        public static string GetBracketsText(int iCur, int iMax)
        {
            return GetBracketsText(iCur.ToString(), iMax.ToString());
        }

        /// <summary>
        /// This overload uses square brackets, e.g. "x" becomes "[x]".
        /// </summary>
        public static string GetBracketsText(this string sStr)
        {
            lock (s_StringBuilderLock)
            {
                if (s_StringBuilder.Length > 0)
                {
                    s_StringBuilder.Remove(0, s_StringBuilder.Length);
                }
                s_StringBuilder.Append(BracketMiddleLeft);
                s_StringBuilder.Append(sStr);
                s_StringBuilder.Append(BracketMiddleRight);
                return s_StringBuilder.ToString();
            }
        }

        /// <summary>
        /// Builds current/maximum without brackets, e.g. 3 and 10 give "3/10".
        /// </summary>
        public static string GetDivideText(string sCur, string sMax)
        {
            lock (s_StringBuilderLock)
            {
                if (s_StringBuilder.Length > 0)
                {
                    s_StringBuilder.Remove(0, s_StringBuilder.Length);
                }
                s_StringBuilder.Append(sCur);
                s_StringBuilder.Append(Divide);
                s_StringBuilder.Append(sMax);
                return s_StringBuilder.ToString();
            }
        }

        public static string GetDivideText(int iCur, int iMax)
        {
            return GetDivideText(iCur.ToString(), iMax.ToString());
        }

        /// <summary>
        /// Joins two strings with ':' and no spaces, e.g. "HP" and "5" give "HP:5".
        /// </summary>
        public static string GetColonText(string sPre, string sStd)
        {
            lock (s_StringBuilderLock)
            {
                if (s_StringBuilder.Length > 0)
                {
                    s_StringBuilder.Remove(0, s_StringBuilder.Length);
                }
                s_StringBuilder.Append(sPre);
                s_StringBuilder.Append(Colon);
                s_StringBuilder.Append(sStd);
                return s_StringBuilder.ToString();
            }
        }

        /// <summary>
        /// Concatenates two strings.
        /// </summary>
        public static string AddText(string str1, string str2)
        {
            lock (s_StringBuilderLock)
            {
                if (s_StringBuilder.Length > 0)
                {
                    s_StringBuilder.Remove(0, s_StringBuilder.Length);
                }
                s_StringBuilder.Append(str1);
                s_StringBuilder.Append(str2);
                return s_StringBuilder.ToString();
            }
        }

		/// <summary>
		/// Calls with string arguments bind to this overload; mixed types fall to the object[]
		/// version below.
		/// </summary>
		public static string LinkText(params string[] strings)
		{
            lock (s_StringBuilderLock)
            {
                if (s_StringBuilder.Length > 0)
                {
                    s_StringBuilder.Remove(0, s_StringBuilder.Length);
                }
                for (int i = 0, length = strings.Length; i < length; ++i)
                {
                    s_StringBuilder.Append(strings[i]);
                }
                return s_StringBuilder.ToString();
            }
        }

		/// <summary>
		/// Puts the separator between items only, e.g. "," with a, b, c gives "a,b,c". No items
		/// give an empty string.
		/// </summary>
		public static string LinkTextWithSplitString(string splitString, params string[] strs)
		{
            lock (s_StringBuilderLock)
            {
                if (s_StringBuilder.Length > 0)
                {
                    s_StringBuilder.Remove(0, s_StringBuilder.Length);
                }

                for (int i = 0, count = strs.Length; i < count; ++i)
                {
                    if (i != 0)
                    {
                        s_StringBuilder.Append(splitString);
                    }
                    s_StringBuilder.Append(strs[i]);
                }
                return s_StringBuilder.ToString();
            }
        }

		public static string LinkTextWithSplitString(string splitString, System.Collections.Generic.List<string> strs)
		{
            lock (s_StringBuilderLock)
            {
                if (s_StringBuilder.Length > 0)
                {
                    s_StringBuilder.Remove(0, s_StringBuilder.Length);
                }
                for (int i = 0, count = strs.Count; i < count; ++i)
                {
                    if (i != 0)
                    {
                        s_StringBuilder.Append(splitString);
                    }
                    s_StringBuilder.Append(strs[i]);
                }
                return s_StringBuilder.ToString();
            }
        }

        /// <summary>
        /// Puts the ending after every item, including the last, e.g. "," with a, b, c gives
        /// "a,b,c,".
        /// </summary>
        public static string LinkTextWithEndString(string endString, params string[] strs)
        {
            lock (s_StringBuilderLock)
            {
                if (s_StringBuilder.Length > 0)
                {
                    s_StringBuilder.Remove(0, s_StringBuilder.Length);
                }
                for (int i = 0, count = strs.Length; i < count; ++i)
                {
                    s_StringBuilder.Append(strs[i]);
                    s_StringBuilder.Append(endString);
                }

                return s_StringBuilder.ToString();
            }
        }

		public static string LinkText(params object[] objects)
		{
            lock (s_StringBuilderLock)
            {
                if (s_StringBuilder.Length > 0)
                {
                    s_StringBuilder.Remove(0, s_StringBuilder.Length);
                }
                for (int i = 0, length = objects.Length; i < length; ++i)
                {
                    // Null items are skipped; any other object is added as its ToString text.
                    if (objects[i] != null)
                    {
                        s_StringBuilder.Append(objects[i]);
                    }
                }
                return s_StringBuilder.ToString();
            }
        }

		#region To

        /// <summary>
        /// Convert.ToBoolean accepts "True"/"False" in any case; anything else is logged and read
        /// as false. Null gives false without an exception.
        /// </summary>
        public static bool ToBool(this string str)
		{
			try
			{
                return Convert.ToBoolean(str);
			}
			catch (Exception e)
			{
				LogManager.LogError(e, " StringToBool error from ", str);
				return false;
			}
		}

        /// <summary>
        /// Reads decimal digits one at a time, with an optional '-' in the first position only. An
        /// empty string or a lone "-" gives 0. A '-' later in the string is logged and gives -1,
        /// and any other character (a space, '+', '.') gives -1 without a log, so a failure cannot
        /// be told apart from a real -1. For example, "-42" reads 4, then 42, and is negated to
        /// -42.
        /// </summary>
        public static int ToInt(this string str)
        {
			int result = 0;
			bool isPositive = true;
			for (int i = 0; i < str.Length; ++i)
			{
				if (str[i] == '-')
				{
					if (i == 0)
					{
						isPositive = false;
					}
					else
					{
						LogManager.LogError (" StringToInt error from ", str);
						return -1;
					}
				}
				else
				{
					int difference = (str [i] - '0');
					if (difference < 0 || difference > 9)
					{
						return -1;
					}

					// No overflow check is made while the value is built up.
					result = result * 10 + difference;
				}
			}
			if(!isPositive)
			{
				result = -result;
			}
			return result;
		}

        /// <summary>
        /// 尝试将字符串转为整数，成功返回true，否则返回false
        /// </summary>
        /// <param name="str"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public static bool TryToInt(this string str, out int value)
        {
            value = 0;
            bool isPositive = true;
            for (int i = 0; i < str.Length; ++i)
            {
                if (str[i] == '-')
                {
                    if (i == 0)
                    {
                        isPositive = false;
                    }
                    else
                    {
                        LogManager.LogError(" StringTryToInt error from ", str);
                        return false;
                    }
                }
                else
                {
                    int difference = (str[i] - '0');
                    if (difference < 0 || difference > 9)
                    {
                        return false;
                    }

                    value = value * 10 + difference;
                }
            }
            if (!isPositive)
            {
                value = -value;
            }
            return true;
        }

        /// <summary>
        /// Splits on the whole separator string, keeping empty pieces. Each empty piece is logged
        /// and becomes 0, and a piece that is not a number becomes -1, e.g. "1,,x" with "," gives
        /// [1, 0, -1]. An empty input or an empty separator gives an empty array.
        /// </summary>
        public static int[] ToIntArray(this string str, string splitString)
        {
            try
            {
                if (string.IsNullOrEmpty(str) || string.IsNullOrEmpty(splitString))
                {
                    return new int[0];
                }
                else
                {
                    string[] strings = str.Split(new string[] { splitString }, StringSplitOptions.None);
                    int[] result = new int[strings.Length];
                    for (int i = 0; i < strings.Length; ++i)
                    {
                        if (string.IsNullOrEmpty(strings[i]))
                        {
                            LogManager.LogError("Can't convert [", str, "] to int array");
                        }
                        result[i] = strings[i].ToInt();
                    }
                    return result;
                }
            }
            catch (Exception e)
            {
                LogManager.LogError("Can't convert [", str, "] to int array ", e);
                return new int[0];
            }
        }

        /// <summary>
        /// Unsigned version: any '-' or other non-digit gives uint.MaxValue as the failure value,
        /// and an empty string gives 0.
        /// </summary>
        public static uint ToUInt(this string str)
        {
			uint result = 0;
			for (int i = 0; i < str.Length; ++i)
			{
				if (str[i] == '-')
				{
					LogManager.LogError (" ToUInt error from ", str);
					return uint.MaxValue;
				}

				int difference = (str [i] - '0');
				if (difference < 0 || difference > 9)
				{
					return uint.MaxValue;
				}

				result = result * 10 + (uint)difference;
			}
			return result;
		}

        /// <summary>
        /// Same digit rules as ToInt, giving a long; -1 marks failure.
        /// </summary>
        public static long ToLong(this string str)
		{
			long result = 0;
			bool isPositive = true;
			for (int i = 0; i < str.Length; ++i)
			{
				if (str[i] == '-')
				{
					if (i == 0)
					{
						isPositive = false;
					}
					else
					{
						LogManager.LogError (" ToLong error from ", str);
						return -1;
					}
				}
				else
				{
					int difference = (str [i] - '0');
					if (difference < 0 || difference > 9)
					{
						return -1;
					}

					result = result * 10 + difference;
				}
			}
			if(!isPositive)
			{
				result = -result;
			}
			return result;
		}

        /// <summary>
        /// Same rules as ToUInt, with ulong.MaxValue marking failure.
        /// </summary>
        public static ulong ToULong(this string str)
		{
			ulong result = 0;
			for (int i = 0; i < str.Length; ++i)
			{
				if (str[i] == '-')
				{
					LogManager.LogError (" ToULong error from ", str);
					return ulong.MaxValue;
				}

				int difference = (str [i] - '0');
				if (difference < 0 || difference > 9)
				{
					return ulong.MaxValue;
				}

				result = result * 10 + (ulong)difference;
			}
			return result;
		}

		public const string MAX = "MAX";

        public static float ToFloat(this string str)
		{
			// Digits after '.' are added with weights 0.1, 0.01, and so on. Parsing stops once the
			// weight falls below 1e-6, so only six decimals are read. For example, "-2.5"
			// gives -2.5.
			float result = 0.0f;
			bool isPositive = true;
			float fractionWeight = 0.0f;
			for (int i = 0; i < str.Length; ++i)
			{
				if (str[i] == '-')
				{
					if (i == 0)
					{
						isPositive = false;
					}
					else
					{
						LogManager.LogError(" ToFloat error from ", str);
						return -1.0f;
					}
				}
				else if (str[i] == '.')
				{
					// Every '.' resets the weight to 0.1. For example, "1.2.3" reads 1, adds 0.2,
					// then resets and adds 0.3, giving 1.5 with no error.
					fractionWeight = 0.1f;
				}
				else
				{
					int difference = (str[i] - '0');
					if (difference < 0 || difference > 9)
					{
						return -1.0f;
					}
					// The weight stays zero until a '.' is seen, so digits before the point build
					// up the integer part.
					if (MathUtils.IsEqual(fractionWeight, 0.0f))
					{
						result = result * 10.0f + difference;
					}
					else
					{
						result += difference * fractionWeight;
						fractionWeight = fractionWeight * 0.1f;
						if (fractionWeight < 0.000001f)
						{
							// Stopping here also skips any characters after the sixth decimal, so
							// they are not checked for '-' or non-digits.
							break;
						}
					}
				}
			}

			if (!isPositive)
			{
				result = -result;
			}
			return result;
		}


        /// <summary>
        /// Accepts digits, any number of '.' in any position, and a '-' only at index 0. An empty
        /// string, "-" and "." all return true. A '-' later in the string is logged as a warning;
        /// other bad characters return false without a log.
        /// </summary>
        public static bool IsNumeric(this string str)
        {
            for (int i = 0; i < str.Length; ++i)
            {
                if (str[i] == '-')
                {
                    if (i != 0)
                    {
                        LogManager.LogWarning("IsNumeric StringToInt error from ", str);
                        return false;
                    }
                }
                else if (str[i] == '.')
                {

                }
                else
                {
                    int difference = (str[i] - '0');
                    if (difference < 0 || difference > 9)
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// ReadFloat->StringToFloat->FloatToDecimal
        /// 将字符串转成固定精度小数（ scriptable object中的float的小数位数不一），也可用于控制float小数点位数
        /// </summary>
        /// <param name="str"></param>
        /// <param name="isFloatHighPrecision">浮点类型的数据的精度：7位，否则2位</param>
        /// <returns></returns>
        public static string ToLimitedPrecisionDecimalString(this string str, bool isFloatHighPrecision)
        {
            // ToFloat does not throw and returns -1 for bad input, so text that is not a number
            // gives "-1" here rather than an empty string. The catch only covers the decimal
            // conversion and the formatting.
            try
            {
                float value = str.ToFloat();
                // "#0.##" keeps at most two decimals, rounded, and drops trailing zeros; e.g.
                // "3.14159" gives "3.14". The separator follows the current culture because no
                // culture is passed.
                return isFloatHighPrecision ? Convert.ToDecimal(value).ToString("#0.#######") : Convert.ToDecimal(value).ToString("#0.##");
            }
            catch (Exception exception)
            {
                LogManager.LogError(exception, " StringToLimitedPrecisionDecimalString error from ", str);
                return string.Empty;
            }
        }
        #endregion

        #region string->Struct/Class
        public static Vector3 ToVector3(this string str)
		{
			// "1,2,3" gives (1, 2, 3). Empty input is logged and gives Vector3.zero; a part count
			// other than three gives zero without a log. Each part is parsed with ToFloat, so a
			// bad part becomes -1.
			if (string.IsNullOrEmpty(str))
			{
				LogManager.LogError ("StringToVector3 error from ", str);
				return Vector3.zero;
			}
			string[] strF = str.Split(',');
			if (strF.Length != 3)
			{
				return Vector3.zero;
			}
			return new Vector3 (strF [0].ToFloat (), strF [1].ToFloat (), strF [2].ToFloat ());
		}
		#endregion

		#region string->Enum
		/// <summary>
		/// 字符串转枚举，失败时返回默认值
		/// </summary>
        public static T ToEnum<T>(this string str, T defaultEnum)
        {
            // Empty input is logged and gives the default. A name missing from the map gives the
            // default without a log.
            if (string.IsNullOrEmpty(str))
            {
                LogManager.LogError(" StringToEnum error from ", str);
                return defaultEnum;
            }
            try
            {
                // Maps are cached per enum in _enumMaps, keyed by the type name without its
                // namespace, and built on first use from TypeUtils.
                string keyName = TypeUtils.GetTypeNameWithoutNamespace<T>();
                SortedDictionary<string, object> enumMap;
                if (!_enumMaps.TryGetValue(keyName, out enumMap))
                {
                    enumMap = TypeUtils.GetEnumSortedDictionary<T>();
                    _enumMaps.Add(keyName, enumMap);
                }

                object enumObject;
                if (!enumMap.TryGetValue(str, out enumObject))
                {
                    return defaultEnum;
                }
                return (T)enumObject;
            }
            catch (Exception exception)
            {
                LogManager.LogError(exception, " StringToEnum error from ", str);
                return defaultEnum;
            }
        }
        #endregion

        #region EnumHelper
        // 想通过string得到Enum的话，最好传入一个Enum 所有的值 SortedDictionary<string, object>
        private static readonly SortedDictionary<string, SortedDictionary<string, object>> _enumMaps = new SortedDictionary<string, SortedDictionary<string, object>>();
        #endregion #EnumHelper

        /// <summary>
        /// Turns the "&amp;n" markers into real newlines and "&amp;r" into a space.
        /// </summary>
        public static string TransformString(this string str)
        {
            return str.Replace(NewLine,LineEnding).Replace("&r"," ");
        }
        
        #endregion

        #endregion

        public const char StarChar = '*';       //星号的char类型。
        public const char CommnetLineKeywordChar = '#';     //注释关键字，一般在策划表格里，前面加上注释关键字的话，那行会被程序忽略的

        public const string CommnetLineKeywordString = "#";     //注释关键字，一般在策划表格里，前面加上注释关键字的话，那行会被程序忽略的

        public const char TabChar = '\t';           //Tab的char类型。

        public static readonly string[] Diagonals = { "/", "\\" };

        public static readonly string[] LineEndings = { "\n", "\r\n" };

        public const char VerticalLineChar = '|';

        public const char PercentChar = '%';

        public const char CommaChar = ',';

        public const char UnderLineChar = '_';

        public const char PointChar = '.';

        public const char WhiteSpaceChar = ' ';

        public const char DivideChar = '/';

        public const char RightDiagonalChar = '\\';

        /// <summary>
        /// A null or empty cell, or one holding the "-1" marker, counts as invalid.
        /// </summary>
        public static bool IsValidTabString(this string str)
        {
            return !string.IsNullOrEmpty(str) && !(str.Equals("-1"));
        }
        
        public const char SemicolonChar = ';';

        /// <summary>
        /// Counts the occurrences of value at or after startIndex, e.g. "a|b|c" with '|' gives 2.
        /// </summary>
        public static int CalcIndexCount (this string str, char value, int startIndex = 0)
        {
	        int index = str.IndexOf (value, startIndex);
	        int count = 0;
	        while (-1 != index)
	        {
		        ++count;
		        // Moving one past the hit before the next search stops IndexOf from finding the
		        // same character again, which would loop forever.
		        ++index;
		        index = str.IndexOf (value, index);
	        }
	        return count;
        }

        /// <summary>
        /// Returns the text after the last separator. "a/b/c" with '/' gives "c", "a/" gives "",
        /// and text with no separator is returned whole.
        /// </summary>
        public static string GetLastSplitString (this string str, char splitChar)
        {
	        if (string.IsNullOrEmpty(str))
	        {
		        return string.Empty;
	        }

	        int index = str.LastIndexOf (splitChar);
	        if (index < 0 || index > str.Length)
	        {
		        return str;
	        }
	        if (index != str.Length)
	        {
		        return str.Substring (index + 1, str.Length - index - 1);
	        }
	        return string.Empty;
        }

        /// <summary>
        /// Drops everything up to and including the first separator, e.g. "a.b.c" with '.' gives
        /// "b.c". Text with no separator is returned whole.
        /// </summary>
        public static string GetSplitStringExceptFirst (this string str, char splitChar)
        {
            if (string.IsNullOrEmpty(str))
            {
                return string.Empty;
            }
            int index = str.IndexOf (splitChar);
            if (index >= 0)
            {
                return str.Substring (index + 1);
            }
            return str;
        }
        
        /// <summary>
        /// The UI line-break marker is replaced after formatting, so a "#n" that comes from an
        /// argument also becomes a newline. A bad format string makes AppendFormat throw a
        /// FormatException.
        /// </summary>
        public static string FormatUIString(this string format, params object[] args)
        {
            if (string.IsNullOrEmpty(format))
            {
                return string.Empty;
            }
            lock (s_StringBuilderLock)
            {
                s_StringBuilder.Remove(0, s_StringBuilder.Length);
                s_StringBuilder.AppendFormat(format, args);
                s_StringBuilder.Replace(LineBreakInUI, LineEnding);
                return s_StringBuilder.ToString();
            }
        }

        /// <summary>
        /// Lower-cases the name, splits it on '_', upper-cases the first frontUpperCharCount
        /// characters of the first piece and the first character of each later piece, then joins
        /// them. For example, "HELLO_big_world" gives "HelloBigWorld", and with a count of 2 it
        /// gives "HElloBigWorld". Empty pieces (as in "a__b") add nothing. A first piece shorter
        /// than the count makes Substring throw.
        /// </summary>
        public static string UndleLineToPascalName (string underLineName, int frontUpperCharCount = 1)
        {
	        lock (s_StringBuilderLock)
	        {
		        if (string.IsNullOrEmpty (underLineName))
		        {
			        return string.Empty;
		        }

				string[] splitStrings = underLineName.Trim().ToLowerInvariant().Split ('_');
		        for (int i = 0; i < splitStrings.Length; ++i)
		        {
			        if (!string.IsNullOrEmpty (splitStrings[i]))
			        {
				        if (i == 0)
				        {
					        string first = splitStrings[i].Substring (0, frontUpperCharCount);
							// Replace limits the swap to the first characters, so a later repeat
							// of the same letters is not upper-cased.
							splitStrings[i] = StringUtils.Replace (splitStrings[i], first, first.ToUpperInvariant (), 0, first.Length);
				        }
				        else
				        {
							splitStrings[i] = StringUtils.Replace (splitStrings[i], splitStrings[i][0].ToString (), splitStrings[i][0].ToString().ToUpperInvariant (), 0, 1);
				        }
			        }
		        }
		        // Replace reuses the shared builder under the same reentrant lock, so it is
		        // cleared only after the loop, right before the pieces are joined.
		        s_StringBuilder.Remove (0, s_StringBuilder.Length);
		        foreach (string str in splitStrings)
		        {
			        s_StringBuilder.Append(str);
		        }
				return s_StringBuilder.ToString();
	        }
        }

        /// <summary>
        /// StringBuilder.Replace changes every occurrence that lies fully inside the range
        /// index..index+count, e.g. "abab" with "a" to "X", 0, 1 gives "Xbab".
        /// </summary>
        public static string Replace(this string str, string oldStr, string newStr, int index, int count)
        {
            lock (s_StringBuilderLock)
            {
                s_StringBuilder.Remove(0, s_StringBuilder.Length);
                s_StringBuilder.Append(str);
                s_StringBuilder.Replace(oldStr, newStr, index, count);
                return s_StringBuilder.ToString();
            }
        }

        #region MD5
        /// <summary>
        /// Hashes the UTF-8 bytes of the string and returns the 16-byte digest as 32 lowercase hex
        /// characters.
        /// </summary>
        public static string GetMD5(string str)
        {
            return GetMD5(Encoding.UTF8.GetBytes(str));
        }

        public static string GetMD5(byte[] bytes)
        {
            // The using block disposes the hash provider after each call.
            using (var md5 = new MD5CryptoServiceProvider())
            {
                return GetMD5FromHash(md5.ComputeHash(bytes));
            }
        }

        public static string GetMD5FromHash(byte[] hashData)
        {
            lock (s_StringBuilderLock)
            {
                if (s_StringBuilder.Length > 0)
                {
                    s_StringBuilder.Remove(0, s_StringBuilder.Length);
                }
                for (int i = 0; i < hashData.Length; ++i)
                {
                    // "x2" writes each byte as two lowercase hex digits, so 0x0A becomes "0a".
                    s_StringBuilder.Append(hashData[i].ToString("x2"));
                }
                return s_StringBuilder.ToString();
            }
        }
        #endregion

        #region private
        /// <summary>
        /// Shared scratch builder for the text helpers in this class. It must only be used while
        /// s_StringBuilderLock is held, and each user clears it first.
        /// </summary>
        private static readonly StringBuilder s_StringBuilder = new StringBuilder();

        private static readonly object s_StringBuilderLock = new object();

        /// <summary>
        /// UTF-16 little-endian encoder, used only by GetEncoderLength.
        /// </summary>
        private static readonly System.Text.Encoder s_Encoder = Encoding.Unicode.GetEncoder();
        #endregion

        /// <summary>
        /// 将浮点计数转成中文大写字符串
        /// </summary>
        /// <param name="arab"></param>
        public static string ArabNumberToChn(decimal arab)
        {
	        // The custom format puts the unit letters of the character table between the digits
	        // (C..E = 十百千 in each group of four, F..L = 万..穰 between groups, B/A = 角/分 after
	        // the point); the inner regex drops the zeros and units that are not read, and the
	        // outer pass maps each remaining character through the table by its offset from '-'.
	        return Regex.Replace(Regex.Replace(arab.ToString("#L#E#D#C#K#E#D#C#J#E#D#C#I#E#D#C#H#E#D#C#G#E#D#C#F#E#D#C#.0B0A", CultureInfo.InvariantCulture), "((?<=-|^)[^1-9-]*)|((?'z'0)[0A-E]*((?=[1-9])|(?'-z'(?=[F-L\\.]|$))))|((?'b'[F-L])(?'z'0)[0A-L]*((?=[1-9])|(?'-z'(?=[\\.]|$))))", "${b}${z}"), ".", m => "负 空零一二三四五六七八九空空空空空空空分角十百千万亿兆京垓秭穰"[m.Value[0] - '-'].ToString());
        }

        /// <summary>
        /// Returns the UTF-16 byte count, two bytes per char, e.g. "abc" gives 6. A null or empty
        /// string gives 0. Flushing at the end resets the encoder state between calls.
        /// </summary>
        public static int GetEncoderLength(this string str)
        {
	        if (string.IsNullOrEmpty(str))
	        {
		        return 0;
	        }
	        return s_Encoder.GetByteCount(str.ToCharArray(), 0, str.Length, true);
        }
    }

}
