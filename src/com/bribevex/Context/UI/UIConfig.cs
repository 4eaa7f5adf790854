/*
 * Serializable list of per-UI settings. Find searches UIDatas in order and returns the first entry
 * whose Name matches, so if a name appears twice, the earlier entry wins.
 */
using System;
using System.Collections.Generic;
using com.bribevex.Common;

namespace com.bribevex.Context.UI
{
    /// <summary>
    /// 界面配置（Configs/UIs/UIConfig.json），每个界面一条UIData
    /// </summary>
    [Serializable]
    public class UIConfig : JsonData
    {
        /// <summary>
        /// Starts as an empty list, so Find on a new instance returns null instead of throwing.
        /// </summary>
        public List<UIData> UIDatas = new List<UIData>();

        /// <summary>
        /// 没有配置的界面返回null
        /// </summary>
        public UIData Find(UIDefine.Name name)
        {
            return UIDatas.Find(uiData => uiData.Name == name);
        }

        /// <summary>
        /// One entry per UI name. The UI commands read its Type through the load state to tell
        /// full-screen views from popups.
        /// </summary>
        [Serializable]
        public class UIData
        {
            public UIDefine.Name Name;

            /// <summary>
            /// 全屏或弹出
            /// </summary>
            public UIDefine.OpenType Type;

            /// <summary>
            /// 界面所在Canvas层；弹出界面显示时会移到下面界面的上一层
            /// </summary>
            public SortingLayerType SortingLayerType;

            /// <summary>
            /// Resources下的预设路径
            /// </summary>
            public string PrefabPath;

            /// <summary>
            /// 关闭后缓存的秒数
            /// </summary>
            public UIDefine.ChacheType CacheType;

            /// <summary>
            /// 每次显示加30秒缓存时间，销毁时清零
            /// </summary>
            public float ExtraCacheTime;

            /// <summary>
            /// 大于0时显示后自动关闭的秒数
            /// </summary>
            public float AutoHideTime;

            public float UI3DCameraFieldOfView;

            /// <summary>
            /// 切换场景时是否立即销毁缓存
            /// </summary>
            public bool IsRecyleImmediatelyOnChangeScene;
        }
    }
}
