/*
 * Loads a prefab from Resources and instantiates it under a parent entirely inside Load, reports
 * the outcome to the optional callback, and returns the loader. OnRelease later destroys the
 * instance.
 */
using System;
using System.Collections;
using UnityEngine;

namespace com.bribevex.SDK
{
    /// <summary>
    /// 加载预设并实例化到父节点下。Resources 加载是同步的，所以 sync 为 false 时也在返回前完成，
    /// 回调在返回前调用。
    /// </summary>
    public class RInstancePrefabLoader : AbstractResourceLoader
    {
        /// <summary>
        /// 实例化出来的对象，失败时为空
        /// </summary>
        public GameObject InstanceAsset { get; private set; }

        public static RInstancePrefabLoader Load(string path, bool sync, Transform parent)
        {
            return Load(path, sync, parent, null);
        }

        public static RInstancePrefabLoader Load(string path, bool sync, Transform parent, Action<bool, object> callback)
        {
            var loader = new RInstancePrefabLoader();
            var prefab = Resources.Load<GameObject>(Common.PathUtils.GetPathWithoutExtension(path));
            if (null == prefab)
            {
                Common.LogManager.LogError("无法加载预设", path);
            }
            else
            {
                // IsSuccess is set only here; after a failed load InstanceAsset stays null.
                loader.InstanceAsset = UnityEngine.Object.Instantiate(prefab, parent);
                loader.IsSuccess = true;
            }
            if (null != callback)
            {
                // The callback runs before Load returns, so inside it the caller's variable for
                // the returned loader is not yet assigned.
                callback(loader.IsSuccess, loader.InstanceAsset);
            }
            return loader;
        }

        /// <summary>
        /// 等待加载完成（加载在 Load 返回前已完成）
        /// </summary>
        public IEnumerator WaitForCompleteAsync()
        {
            yield break;
        }

        protected override void OnRelease()
        {
            if (null != InstanceAsset)
            {
                // Destroy takes effect at the end of the frame; clearing the property makes a
                // second release do nothing.
                UnityEngine.Object.Destroy(InstanceAsset);
            }
            InstanceAsset = null;
        }
    }
}
