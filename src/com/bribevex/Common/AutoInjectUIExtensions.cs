using UnityEngine;

namespace com.bribevex.Common
{
    /// <summary>
    /// AutoInjectUI 的扩展方法
    /// </summary>
    public static class AutoInjectUIExtensions
    {
        /// <summary>
        /// 获取 T 组件（没有则添加），并注入它的 [AutoUIInject] 字段
        /// </summary>
        public static T TouchAutoInjectUI<T>(this GameObject go) where T : AutoInjectUI
        {
            return (T)AutoInjectUI.TouchAutoInjectUI(go, typeof(T));
        }
    }
}
