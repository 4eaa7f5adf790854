using System;
using com.bribevex.Common;
using UnityEngine;

namespace com.bribevex.SDK
{
    /// <summary>
    /// 字体加载器
    /// </summary>
    public static class RFontLoader
    {
        /// <summary>
        /// 加载字体并回调 (是否成功, 字体)。Resources 加载是同步的，isSync 不影响结果。
        /// </summary>
        public static void Load(string path, Action<bool, Font> callback, bool isSync)
        {
            var font = Resources.Load<Font>(PathUtils.GetPathWithoutExtension(path));
            callback(null != font, font);
        }

        /// <summary>
        /// 释放节点下文字引用的字体。字体来自 Resources 的共享资源，不需要单独卸载。
        /// </summary>
        public static void ReleaseAllFonts(Transform transform)
        {
        }
    }
}
