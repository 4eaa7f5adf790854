using UnityEngine;

namespace com.bribevex.SDK.UI
{
    /// <summary>
    /// 界面节点上的动效标记组件（BrickMainUIView 的 Panel 注入它，未使用）
    /// </summary>
    public class Tween : MonoBehaviour
    {
    }
}
