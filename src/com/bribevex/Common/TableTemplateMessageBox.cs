/*
 * Row template for the message box table. It reads an enum string and a target UI name. The
 * remaining columns are mostly a discarded column followed by a text id. The display strings are
 * resolved from those ids through LanguageManager each time they are read.
 */
using com.bribevex.Context.UI;

namespace com.bribevex.Common
{
    public class TableTemplateMessageBox : TableTemplateBase, ITableTemplateEnum
    {
        public TableTemplateMessageBox(int lineIndex) : base(lineIndex) { }
        public override void MapData(ITableSerializer s)
        {
            base.MapData(s);
            s.Parse(LineIndex, ref _enumString);
            s.Parse(LineIndex, ref this.UIName, TypeUtils.GetEnumInvalid<UIDefine.Name>());
            // Each SkipField discards the column just before the id it precedes. Content2Id has
            // two discarded columns in front of it, so removing either call would shift every
            // later id.
            s.SkipField(LineIndex);
            s.Parse(LineIndex, ref TitleId);
            s.SkipField(LineIndex);
            s.Parse(LineIndex, ref Content1Id);
            s.SkipField(LineIndex);
            s.SkipField(LineIndex);
            s.Parse(LineIndex, ref Content2Id);

            s.SkipField(LineIndex);
            s.Parse(LineIndex, ref WarningContentId);

            s.SkipField(LineIndex);
            s.Parse(LineIndex, ref ConfirmTextId);

            s.SkipField(LineIndex);
            s.Parse(LineIndex, ref CancelTextId);

            // IsClose is the last column read, with no discarded column before it.
            s.Parse(LineIndex, ref IsClose);
        }
        public UIDefine.Name UIName;
        public int TitleId;
        public string Title => LanguageManager.ToContent(TitleId);
        public int Content1Id;
        public string Content1 => LanguageManager.ToContent(Content1Id);
        public int Content2Id;
        public string Content2 => LanguageManager.ToContent(Content2Id);
        public int WarningContentId;
        public string WarningContent => LanguageManager.ToContent(WarningContentId);
        public int ConfirmTextId;
        public string ConfirmText => LanguageManager.ToContent(ConfirmTextId);
        public int CancelTextId;
        public string CancelText => LanguageManager.ToContent(CancelTextId);
        public bool IsClose;

        private string _enumString;
        public string EnumString => _enumString;
        /// <summary>
        /// Comment resolves Content1 at access time, so its text depends on LanguageManager's state
        /// when it is read.
        /// </summary>
        public string Comment => Content1;
    }
}
