/*
 * Derives the screen's shape from Screen.width and Screen.height on every read, whatever the
 * orientation.
 */
using UnityEngine;

namespace com.bribevex.SDK
{
    /// <summary>
    /// 屏幕信息。长短边比超过 2 视为刘海屏；比例差以 16:9 为基准。
    /// </summary>
    public class ScreenDevice
    {
        private const float NotchScreenRatio = 2f;
        private const float DatumScreenRatio = 16f / 9f;

        /// <summary>
        /// 是否刘海屏
        /// </summary>
        public bool IsNotchInScreen
        {
            // The comparison is strict: 1080x2160 gives exactly 2 and is not a notch screen, while
            // 1080x2340 gives about 2.17 and is.
            get { return ScreenRatio > NotchScreenRatio; }
        }

        /// <summary>
        /// 是否横屏
        /// </summary>
        public bool IsLandscape
        {
            get { return Screen.width > Screen.height; }
        }

        /// <summary>
        /// 当前长短边比与 16:9 的差，屏幕越长越大
        /// </summary>
        public float ScreenRatioDiff
        {
            // For example, 1920x1080 gives 0, and 1080x2340 gives about 2.17 − 1.78 = 0.39.
            get { return ScreenRatio - DatumScreenRatio; }
        }

        /// <summary>
        /// 长边除以短边
        /// </summary>
        private static float ScreenRatio
        {
            get
            {
                float width = Screen.width;
                float height = Screen.height;
                // Float division never throws; a 0x0 screen gives NaN, which fails every
                // comparison.
                return width > height ? width / height : height / width;
            }
        }
    }
}
