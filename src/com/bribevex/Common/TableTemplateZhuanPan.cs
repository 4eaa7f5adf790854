/*
 * Row type with just the template id, read through the base MapData.
 */
namespace com.bribevex.Common
{
    /// <summary>
    /// 转盘表的行（没有读取其它列的代码，只有 id）。
    /// </summary>
    public class TableTemplateZhuanPan : TableTemplateBase
    {
        public TableTemplateZhuanPan(int lineIndex) : base(lineIndex) { }
    }
}
