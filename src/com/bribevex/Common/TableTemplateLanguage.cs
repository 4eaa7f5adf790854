/*
 * Language table row: after the id it reads one text per language into Contents, and GetText
 * returns the column for the current LanguageType.
 */
namespace com.bribevex.Common
{
    /// <summary>
    /// 多语言表的行：id 之后每种语言一列，列序与 LanguageType 一致。
    /// </summary>
    public class TableTemplateLanguage : TableTemplateBase
    {
        public TableTemplateLanguage(int lineIndex) : base(lineIndex) { }

        public override void MapData(ITableSerializer s)
        {
            base.MapData(s);
            // The loop reads exactly LanguageTypeCount cells, so a new enum value needs a matching
            // table column.
            for (int i = 0; i < Contents.Length; i++)
                s.Parse(LineIndex, ref Contents[i]);
        }

        public string[] Contents = new string[LanguageManager.LanguageTypeCount];

        public string GetText()
        {
            // The enum's integer value is used directly as the array index.
            return Contents[(int) LanguageManager.LanguageType];
        }
    }
}
