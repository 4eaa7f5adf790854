/*
 * Row template for the client broadcast table, plus a static index by TemplateId. InitData fills
 * that index from the DataManager's rows and appends a GuangBoInfo to GuangBoModel for every row
 * on the Default channel. ClearData empties only the index. IsInitedData reports whether the index
 * has any entries.
 */
using System.Collections.Generic;
using com.bribevex.Context.Game.GuangBo;

namespace com.bribevex.Common
{
    public class TableTemplateClientGuangbo : TableTemplateBase
    {
        //系统公告文字Id
        public int ContentId;
        //广播发布频道
        public GuangBoDefine.GuangBoChannelType GuangBoChannelType;
        //优先级
        public int Priority;
        //是否为本地系统广播（true:使用本地系统广播，false:使用服务器系统广播）
        public bool IsClientGuangBo;
        //广播时间
        public string[] GuangBoTimes;
        //是否能点击交互
        public bool IsCanControl;

        public TableTemplateClientGuangbo(int lineIndex) : base(lineIndex)
        {
        }

        public override void MapData(ITableSerializer s)
        {
            base.MapData(s);
            // The first column after the base fields is discarded, not stored.
            s.SkipField(LineIndex);
            s.Parse(LineIndex, ref this.ContentId);
            s.Parse(LineIndex, ref this.GuangBoChannelType, TypeUtils.GetEnumInvalid<GuangBoDefine.GuangBoChannelType>());
            s.Parse(LineIndex, ref this.Priority);
            s.Parse(LineIndex, ref this.IsClientGuangBo);
            s.Parse(LineIndex, ref this.GuangBoTimes);
            s.Parse(LineIndex, ref IsCanControl);
        }

        public override void PostImportData()
        {
        }

        /// <summary>
        /// The text is looked up through LanguageManager on every access and is not cached.
        /// </summary>
        public string Content => LanguageManager.ToContent(ContentId);

        //广播id->广播配置数据，广播控件获取数据
        public static readonly Dictionary<int, TableTemplateClientGuangbo> sClientGuangBoDic = new Dictionary<int, TableTemplateClientGuangbo>();

        public static void InitData()
        {
            // Clearing first keeps a repeated InitData from throwing on Add with an id that is
            // already present. Only this index is cleared; DefaultChannelGuangBoInfos is appended
            // to as it stands on each call.
            sClientGuangBoDic.Clear();
            ManagerMediator.DataManager.TableTemplatesForeach<TableTemplateClientGuangbo>(tableRow =>
              {
                  sClientGuangBoDic.Add(tableRow.TemplateId, tableRow);

                  //添加默认频道的广播数据
                  if (tableRow.GuangBoChannelType == GuangBoDefine.GuangBoChannelType.Default)
                  {
                      Singleton<GuangBoModel>.Instance.DefaultChannelGuangBoInfos.Add(new GuangBoInfo(true, tableRow.TemplateId, tableRow.IsCanControl));
                  }
              });
        }

        public static void ClearData()
        {
            // The entries added to GuangBoModel by InitData are left in place.
            sClientGuangBoDic.Clear();
        }
        /// <summary>
        /// 检查广播是否已经初始化了
        /// </summary>
        public static bool IsInitedData 
        {
            get 
            {
                // An empty broadcast table also reads as not initialised, even after InitData has
                // run.
                return sClientGuangBoDic.Count > 0;
            }
        }
    }
}
