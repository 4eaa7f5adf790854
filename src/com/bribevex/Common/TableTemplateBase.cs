/*
 * Base for table rows: each row keeps its line index, and MapData reads its cells through an
 * ITableSerializer, template id first. Subclasses call base.MapData and then read their own
 * columns; PostImportData is an empty hook here.
 */
namespace com.bribevex.Common
{
    /// <summary>
    /// 表格行的基类：第 0 列是 TemplateId，子类在 base.MapData 之后按列序读取其余列。
    /// </summary>
    public abstract class TableTemplateBase : ITableTemplateBase
    {
        private int _templateId;

        protected TableTemplateBase(int lineIndex)
        {
            LineIndex = lineIndex;
        }

        public int TemplateId => _templateId;

        public int LineIndex { get; private set; }

        public virtual void MapData(ITableSerializer s)
        {
            // Passed by ref so the serializer writes straight into the private field behind
            // TemplateId.
            s.Parse(LineIndex, ref _templateId);
        }

        public virtual void PostImportData()
        {
        }
    }
}
