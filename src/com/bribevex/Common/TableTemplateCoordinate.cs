/*
 * Row template for the coordinate table. After the base fields it reads three floats in the order
 * contentY, itemX, itemY, and it does no post-import work.
 */
namespace com.bribevex.Common
{
    public class TableTemplateCoordinate : TableTemplateBase
    {
        public TableTemplateCoordinate(int lineIndex) : base(lineIndex) { }
        public override void MapData(ITableSerializer s)
        {
            base.MapData(s);
            s.Parse(LineIndex, ref contentY);
            s.Parse(LineIndex, ref itemX);
            s.Parse(LineIndex, ref itemY);
        }

        public override void PostImportData()
        {
        }

        public float contentY;
        public float itemX;
        public float itemY;
    }
}
