/*
 * Holds the current language and reads the matching text from the language table, where the
 * language value selects one text column of each row.
 */
using System;
using UnityEngine.UI;

namespace com.bribevex.Common
{
    /// <summary>
    /// 多语言：当前语言和 language 表的文本。
    /// </summary>
    public static class LanguageManager
    {
        /// <summary>
        /// This count decides how many text columns each language row reads, so the enum's order
        /// must match the table's column order.
        /// </summary>
        public static readonly int LanguageTypeCount = Enum.GetValues(typeof(LanguageType)).Length;

        public static LanguageType LanguageType = LanguageType.SimplifiedChinese;

        /// <summary>
        /// 按 language 表 id 取当前语言文本，没有该行时返回空字符串。
        /// </summary>
        public static string ToContent(int id)
        {
            var row = ManagerMediator.DataManager.GetTableData<TableTemplateLanguage>(id);
            return row == null ? string.Empty : row.GetText();
        }

        public static void SetText(Text text, string content)
        {
            text.text = content;
        }
    }
}
