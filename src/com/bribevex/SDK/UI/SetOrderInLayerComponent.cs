/*
 * Lifts every Canvas on and under this node one sorting order above the nearest ancestor Canvas
 * and gives it that Canvas's layer.
 */
using UnityEngine;

namespace com.bribevex.SDK.UI
{
    /// <summary>
    /// 让节点下的 Canvas 排在所属界面 Canvas 之上一层
    /// </summary>
    public class SetOrderInLayerComponent : MonoBehaviour
    {
        public void AutoSet()
        {
            var parent = transform.parent;
            while (null != parent && null == parent.GetComponent<Canvas>())
            {
                parent = parent.parent;
            }
            // With no Canvas ancestor, all canvases are left as they are.
            if (null == parent)
            {
                return;
            }
            var parentCanvas = parent.GetComponent<Canvas>();
            foreach (var canvas in GetComponentsInChildren<Canvas>(true))
            {
                canvas.sortingLayerName = parentCanvas.sortingLayerName;
                // All nested canvases get the same order, so an ancestor order of 5 gives 6 to
                // each.
                canvas.sortingOrder = parentCanvas.sortingOrder + 1;
            }
        }
    }
}
