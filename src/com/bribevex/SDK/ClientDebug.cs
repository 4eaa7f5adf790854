using UnityEngine;

namespace com.bribevex.SDK
{
    /// <summary>
    /// 客户端调试组件，挂在 GameRoot 上；发布包不显示调试内容。
    /// </summary>
    public class ClientDebug : MonoBehaviour
    {
    }
}
