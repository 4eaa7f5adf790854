/*
 * Turns an Image into a dimming overlay by clearing its sprite, so it renders as flat black at 60%
 * opacity, and then activates it.
 */
using UnityEngine;
using UnityEngine.UI;

namespace com.bribevex.SDK.UI
{
    /// <summary>
    /// 图片工具
    /// </summary>
    public static class ImageHelper
    {
        /// <summary>
        /// 把图片设为界面背后的模糊遮罩。没有屏幕像素可截，用半透明黑色代替模糊截图。
        /// </summary>
        public static void SetBlurScreenShot(Image image, RectTransform rectTransform)
        {
            image.sprite = null;
            image.color = new Color(0f, 0f, 0f, 0.6f);
            image.gameObject.SetActiveSilent(true);
        }
    }
}
