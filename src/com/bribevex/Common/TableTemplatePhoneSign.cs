/*
 * Row type that holds only the template id read by the base MapData.
 */
namespace com.bribevex.Common
{
    /// <summary>
    /// 手机签到表的行（没有读取其它列的代码，只有 id）。
    /// </summary>
    public class TableTemplatePhoneSign : TableTemplateBase
    {
        public TableTemplatePhoneSign(int lineIndex) : base(lineIndex) { }
    }
}
