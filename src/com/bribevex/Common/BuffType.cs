using UnityEngine;
using DataPacker;
using com.bribevex.Common;

namespace com.bribevex.Common
{
    /// <summary>
    /// Buff kinds with explicit values 0 to 7, plus CONFIG = 8. A new kind needs its own explicit
    /// number so existing values do not move.
    /// </summary>
    public enum BuffType
    {
        /// <summary>
        /// 绿袋谷仗
        /// </summary>
        LV_DAI_GU_ZHANG = 0,
        
        /// <summary>
        /// 装甲损坏
        /// </summary>
        ZHUANG_JIA_SUN_HUAI = 1,
        
        /// <summary>
        /// 炮管谷仗
        /// </summary>
        PAO_GUAN_GU_ZHANG = 2,
        
        /// <summary>
        /// 呆药夹谷仗
        /// </summary>
        DAI_YAO_JIA_GU_ZHANG = 3,
        
        /// <summary>
        /// 发动机谷仗
        /// </summary>
        FA_DONG_JI_GU_ZHANG = 4,
        
        /// <summary>
        /// 炮塔谷仗
        /// </summary>
        PAO_TA_GU_ZHUANG = 5,
        
        /// <summary>
        /// 砲控谷仗
        /// </summary>
        HUO_KONG_GU_ZHUANG = 6,
        
        /// <summary>
        /// 有相损毁
        /// </summary>
        YOU_XIANG_SUN_HUI = 7,
        
        /// <summary>
        /// CONFIG has no summary and takes 8, the value after the last buff.
        /// </summary>
        CONFIG = 8,
    }
}
