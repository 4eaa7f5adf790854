/*
 * Generic loader base in which TLoader names the concrete subclass, so Load returns that type.
 * Load fetches the asset from Resources synchronously, records success as a non-null asset, and
 * calls back before returning.
 */
using System;
using UnityEngine;

namespace com.bribevex.SDK
{
    /// <summary>
    /// 加载单个资源（材质、渲染纹理等），加载完成后回调 (是否成功, 资源)。
    /// </summary>
    public abstract class RSimpleResourceLoader<TLoader, TAsset> : AbstractResourceLoader
        where TLoader : RSimpleResourceLoader<TLoader, TAsset>, new()
        where TAsset : UnityEngine.Object
    {
        public TAsset Asset { get; private set; }

        public static TLoader Load(string path, Action<bool, TAsset> callback)
        {
            var loader = new TLoader();
            loader.Asset = Resources.Load<TAsset>(Common.PathUtils.GetPathWithoutExtension(path));
            loader.IsSuccess = null != loader.Asset;
            if (!loader.IsSuccess)
            {
                Common.LogManager.LogError("无法加载资源", path);
            }
            if (null != callback)
            {
                callback(loader.IsSuccess, loader.Asset);
            }
            return loader;
        }

        protected override void OnRelease()
        {
            // Only drops this loader's reference; the asset itself is not unloaded here.
            Asset = null;
        }
    }
}
