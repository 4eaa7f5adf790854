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
            if (transform.parent != parent)
            {
                transform.SetParent(parent, worldPositionStays);
            }
        }

        /// <summary>
        /// 记录一个 Transform 的世界位置、旋转和本地缩放
        /// </summary>
        public class TransformData
        {
            public Vector3 Position;
            public Quaternion Rotation;
            public Vector3 Scale;

            public TransformData(Transform transform)
            {
                Position = transform.position;
                Rotation = transform.rotation;
                Scale = transform.localScale;
            }
        }
    }
}
