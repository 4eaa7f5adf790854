/*
 * Holds one broadcast notice as a table row id plus two read-only flags. No text is stored: every
 * read of Content looks the row up again through ManagerMediator.DataManager and returns that
 * row's Content.
 */
using com.bribevex.Common;

namespace com.bribevex.Context.Game.GuangBo
{
    /// <summary>
    /// 一条广播公告，文字取client_guangbo表对应行（跟随当前语言）
    /// </summary>
    public class GuangBoInfo
    {
        private readonly int _templateId;

        /// <summary>
        /// 是否为本地系统广播
        /// </summary>
        public readonly bool IsClientGuangBo;

        /// <summary>
        /// 是否能点击交互
        /// </summary>
        public readonly bool IsCanControl;

        public GuangBoInfo(bool isClient, int templateId, bool isCanControl)
        {
            IsClientGuangBo = isClient;
            _templateId = templateId;
            IsCanControl = isCanControl;
        }

        public string Content => ManagerMediator.DataManager.GetTableData<TableTemplateClientGuangbo>(_templateId).Content;
    }
}
