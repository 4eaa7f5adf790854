/*
 * Copies the direct parent's Canvas sorting layer onto every Canvas on and under this node,
 * inactive ones included; the direct parent must have a Canvas.
 */
using UnityEngine;

namespace com.bribevex.SDK.UI
{
    /// <summary>
    /// 让节点下的所有 Canvas 使用父节点 Canvas 的渲染层
    /// </summary>
    public class AutoSetSortingLayerComponent : MonoBehaviour
    {
        public void AutoReset()
        {
            var parentCanvas = transform.parent.GetComponent<Canvas>();
            foreach (var canvas in GetComponentsInChildren<Canvas>(true))
            {
                canvas.sortingLayerName = parentCanvas.sortingLayerName;
            }
        }
    }
}
