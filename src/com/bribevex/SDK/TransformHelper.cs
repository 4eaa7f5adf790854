/*
 * Static Transform helpers that re-parent a transform only when its parent actually changes.
 */
using UnityEngine;

namespace com.bribevex.SDK
{
    /// <summary>
    /// Transform 常用操作
    /// </summary>
    public static class TransformHelper
    {
        /// <summary>
        /// 父节点不同时才重新设置父节点
        /// </summary>
        public static void SetParentSilent(Transform transform, Transform parent, bool worldPositionStays)
        {
            // When the current parent is passed, this returns without applying worldPositionStays
            // or moving anything. Passing null moves a parented transform to the scene root.
            if (transform.parent != parent)
            {
                transform.SetParent(parent, worldPositionStays);
            }
        }

        /// <summary>
        /// 3D 模型预览的摆放位置（3D 模型预览遗留，砖块游戏不使用）
        /// </summary>
        public class TransformData
        {
            public TransformData(Transform transform)
            {
            }
        }
    }
}
