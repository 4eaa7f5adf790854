/*
 * Base contract for table-row templates: an id, the source line index and MapData from a
 * serializer, plus the post-import hook inherited from IData. A separate interface supplies an
 * enum string and comment text.
 */
using UnityEngine;

namespace com.bribevex.Common
{
    public interface ITableTemplateBase : IData
    {
        int TemplateId { get; }

        int LineIndex { get; }

        void MapData(ITableSerializer s);
    }

    public interface ITableTemplateEnum
    {
        string EnumString { get; }

        string Comment { get; }
    }
}
