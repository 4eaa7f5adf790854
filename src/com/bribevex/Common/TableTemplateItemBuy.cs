/*
 * Row type with no columns beyond the template id read by the base class.
 */
namespace com.bribevex.Common
{
    /// <summary>
    /// 道具购买表的行（没有读取其它列的代码，只有 id）。
    /// </summary>
    public class TableTemplateItemBuy : TableTemplateBase
    {
        public TableTemplateItemBuy(int lineIndex) : base(lineIndex) { }
    }
}
