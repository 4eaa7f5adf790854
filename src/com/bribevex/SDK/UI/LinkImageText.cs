using UnityEngine.UI;

namespace com.bribevex.SDK.UI
{
    /// <summary>
    /// 可内嵌图片和链接的文本；这里只显示文字。
    /// </summary>
    public class LinkImageText : Text
    {
    }
}
