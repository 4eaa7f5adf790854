/*
 * Row type whose only column is the template id read in the base class.
 */
namespace com.bribevex.Common
{
    /// <summary>
    /// 星级表的行（没有读取其它列的代码，只有 id）。
    /// </summary>
    public class TableTemplateStar : TableTemplateBase
    {
        public TableTemplateStar(int lineIndex) : base(lineIndex) { }
    }
}
