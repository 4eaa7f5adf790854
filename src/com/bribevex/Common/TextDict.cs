/*
 * Caches the text_dict table for the current language, keyed by template id, and formats entries
 * with arguments on request. The cache holds already-resolved strings, so ReInit must run after
 * the tables load and again whenever LanguageType changes.
 */
using System.Collections.Generic;

namespace com.bribevex.Common
{
    /// <summary>
    /// text_dict 表的当前语言文本，带参数时按 string.Format 填充。
    /// </summary>
    public class TextDict
    {
        private readonly Dictionary<int, string> _texts = new Dictionary<int, string>();

        /// <summary>
        /// 表格加载后或切换语言后重新读取文本。
        /// </summary>
        public void ReInit()
        {
            _texts.Clear();
            // Indexer assignment means a repeated id keeps the text of the later row.
            ManagerMediator.DataManager.TableTemplatesForeach<TableTemplateTextDict>(row => _texts[row.TemplateId] = row.GetText());
        }

        public string GetString(TextDictType type, params object[] args)
        {
            string text;
            if (!_texts.TryGetValue((int)type, out text))
            {
                LogManager.LogError("text_dict 缺少文本 ", type);
                return string.Empty;
            }
            if (args == null || args.Length == 0)
            {
                return text;
            }
            // Text "{0} gold" with argument 5 gives "5 gold"; a placeholder index beyond the
            // arguments throws FormatException.
            return string.Format(text, args);
        }
    }
}
