using UnityEngine;
using DataPacker;
using com.bribevex.Common;

namespace com.bribevex.Common
{
    /// <summary>
    /// Message box keys with explicit values 1 to 14. Each number selects its text entry, so
    /// existing values must not change. Zero is not used.
    /// </summary>
    public enum MessageBoxDictType
    {
        /// <summary>
        /// 登录出错
        /// </summary>
        LoginError = 1, 

        /// <summary>
        /// 你已经掉线，是否要重新连接
        /// </summary>
        Reconnect = 2,
        
        /// <summary>
        /// 游戏服务器已经关闭 
        /// </summary>
        SeverClose = 3,
        
        /// <summary>
        /// 游戏服务器正在关闭
        /// </summary>
        SeverClosing = 4,
        
        /// <summary>
        /// 正在维护,功能暂不开放
        /// </summary>
        FunctionUnavailable = 5,
        
        /// <summary>
        /// 您确认退出游戏吗?
        /// </summary>
        LogOut = 6,
        
        /// <summary>
        /// 获取游戏数据出错，请重启获取。
        /// </summary>
        DataLoadingError = 7,
        
        /// <summary>
        /// 新手入门 
        /// </summary>
        GoodLuckBoxBuy = 8,

        /// <summary>
        /// 新手引导 跳过
        /// </summary>
        BeginnerSkip = 9,

        /// <summary>
        /// 防沉迷 剩余3分钟提示
        /// </summary>
        FangChenMi1 = 10,

        /// <summary>
        /// 防沉迷 资源归零，退回主界面
        /// </summary>
        FangChenMi2 = 11,
        /// <summary>
        /// 强制更新
        /// </summary>
        ForceUpdate = 12,
        /// <summary>
        /// 公共弹窗信息
        /// </summary>
        MessageBox3 = 13,

        /// <summary>
        /// 弹窗提示退出游戏
        /// </summary>
        ExitTishi = 14,
    }
}
