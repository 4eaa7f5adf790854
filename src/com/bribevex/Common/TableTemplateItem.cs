/*
 * Row type that reads only its template id, through the base MapData.
 */
namespace com.bribevex.Common
{
    /// <summary>
    /// 道具表的行（没有读取其它列的代码，只有 id）。
    /// </summary>
    public class TableTemplateItem : TableTemplateBase
    {
        public TableTemplateItem(int lineIndex) : base(lineIndex) { }
    }
}
