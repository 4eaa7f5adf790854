/*
 * Row template for the phone draw display table. After the base fields it reads a name, an icon
 * string and an item type, and its post-import step does nothing.
 */
namespace com.bribevex.Common
{
    public class TableTemplatePhoneDrawShow : TableTemplateBase
    {
        public TableTemplatePhoneDrawShow(int lineIndex) : base(lineIndex) { }

        public override void MapData(ITableSerializer s)
        {
            base.MapData(s);
            s.Parse(LineIndex, ref Name);
            s.Parse(LineIndex, ref Icon);
            s.Parse(LineIndex, ref ItemType, TypeUtils.GetEnumInvalid<ItemType>());
        }

        public override void PostImportData()
        {
        }

        public string Name;
        public string Icon;
        public ItemType ItemType;
    }
}
