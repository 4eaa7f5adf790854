/*
 * Thin wrappers over Unity GameObject calls; the non-trivial ones skip redundant state changes,
 * reuse existing components or walk the whole hierarchy.
 */
using UnityEngine;

namespace com.bribevex.SDK
{
    /// <summary>
    /// GameObject 常用操作
    /// </summary>
    public static class GameObjectHelper
    {
        /// <summary>
        /// 状态不同时才设置激活状态，避免重复触发 OnEnable/OnDisable。
        /// </summary>
        public static void SetActiveSilent(this GameObject go, bool active)
        {
            // Compares activeSelf, not activeInHierarchy, so an object under an inactive parent
            // still counts as active here.
            if (go.activeSelf != active)
            {
                go.SetActive(active);
            }
        }

        /// <summary>
        /// 获取组件，没有则添加
        /// </summary>
        public static T TouchComponent<T>(GameObject go) where T : Component
        {
            var component = go.GetComponent<T>();
            // An existing T is reused, so repeated calls add at most one.
            if (null == component)
            {
                component = go.AddComponent<T>();
            }
            return component;
        }

        public static GameObject Instantiate(GameObject original, Transform parent)
        {
            return Object.Instantiate(original, parent);
        }

        /// <summary>
        /// 实例化到父节点下；name 不为空时改名。
        /// </summary>
        public static GameObject Instantiate(GameObject original, Transform parent, string name)
        {
            var go = Object.Instantiate(original, parent);
            // Only null keeps the clone's default name.
            if (null != name)
            {
                go.name = name;
            }
            return go;
        }

        public static GameObject Instantiate(GameObject original, Transform parent, Vector3 position, Quaternion rotation)
        {
            // Position and rotation are in world space; Unity's overload takes the parent last.
            return Object.Instantiate(original, position, rotation, parent);
        }

        public static void Destroy(GameObject go)
        {
            // Takes effect after the current frame's update; DestroyImmediate below removes the
            // object at once.
            Object.Destroy(go);
        }

        public static void DestroyImmediate(GameObject go)
        {
            Object.DestroyImmediate(go);
        }

        /// <summary>
        /// 递归设置自身和所有子节点的层
        /// </summary>
        public static void SetLayer(this GameObject go, int layer)
        {
            go.layer = layer;
            // Iterating a Transform yields direct children only; the recursive call reaches deeper
            // levels.
            foreach (Transform child in go.transform)
            {
                child.gameObject.SetLayer(layer);
            }
        }
    }
}
