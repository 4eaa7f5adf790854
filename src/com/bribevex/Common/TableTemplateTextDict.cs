/*
 * Row template for the text dictionary. After the base fields it reads an enum string, then one
 * text column per language.
 */
namespace com.bribevex.Common
{
    public class TableTemplateTextDict : TableTemplateBase, ITableTemplateEnum
    {
        public TableTemplateTextDict(int lineIndex) : base(lineIndex) { }
        public override void MapData(ITableSerializer s)
        {
            base.MapData(s);
            s.Parse(LineIndex, ref Enum);
            for (int i = 0; i < Contents.Length; i++)
                s.Parse(LineIndex, ref Contents[i]);
        }

        public string Enum;
        /// <summary>
        /// The array is sized from LanguageTypeCount when the object is created, before MapData
        /// runs. That count therefore fixes how many language columns are read.
        /// </summary>
        public string[] Contents = new string[LanguageManager.LanguageTypeCount];

        public string GetText()
        {
            // Indexes by the current LanguageType cast to int, which must fall below
            // LanguageTypeCount.
            return Contents[(int) LanguageManager.LanguageType];
        }

        public string EnumString => Enum;
        public string Comment => Contents[0];
    }
}
