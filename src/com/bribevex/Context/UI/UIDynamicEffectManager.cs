/*
 * Creates timed UI effects. Open looks up the prefab path for an effect name and returns a
 * controller that has not started. Play instantiates the prefab under the parent, passes it to
 * onShow at once, and schedules onEnd and destruction on TaskQueueManager after
 * EffectShowTimeInSeconds.
 */
using System;
using System.Collections.Generic;
using com.bribevex.Common;
using com.bribevex.SDK;
using UnityEngine;

namespace com.bribevex.Context.UI
{
    /// <summary>
    /// 界面动态特效（气泡等）：在指定节点下创建特效预设，显示一段时间后销毁
    /// </summary>
    public class UIDynamicEffectManager
    {
        private const float EffectShowTimeInSeconds = 2f;

        private static readonly Dictionary<UIDynamicEffectName, string> ResourcePaths = new Dictionary<UIDynamicEffectName, string>
        {
            { UIDynamicEffectName.QiPao, PathUtils.QiPaoResourcePath },
        };

        public IUIDynamicEffectController Open(UIDynamicEffectName name, Transform parent)
        {
            // The dictionary indexer throws KeyNotFoundException for a name that has no path; only
            // QiPao is registered.
            return new UIDynamicEffectController(ResourcePaths[name], parent);
        }

        public void Destroy(IUIDynamicEffectController controller)
        {
            ((UIDynamicEffectController)controller).Destroy();
        }

        private class UIDynamicEffectController : IUIDynamicEffectController
        {
            private readonly string _resourcePath;
            private readonly Transform _parent;
            private GameObject _effectGo;

            public UIDynamicEffectController(string resourcePath, Transform parent)
            {
                _resourcePath = resourcePath;
                _parent = parent;
            }

            /// <summary>
            /// True between Play and Destroy. Destroy sets the field to null, so Active turns false
            /// even before Unity frees the object.
            /// </summary>
            public bool Active => null != _effectGo;

            public void Play(Action<GameObject> onShow, Action<GameObject> onEnd)
            {
                _effectGo = RInstancePrefabLoader.Load(_resourcePath, true, _parent).InstanceAsset;
                if (null != onShow)
                {
                    onShow(_effectGo);
                }
                // The delayed callback still runs after an early Destroy. In that case onEnd
                // receives null, and the second Destroy only sets the field to null again.
                ManagerMediator.TaskQueueManager.DelayAction(() =>
                {
                    if (null != onEnd)
                    {
                        onEnd(_effectGo);
                    }
                    Destroy();
                }, EffectShowTimeInSeconds);
            }

            public void Destroy()
            {
                if (null != _effectGo)
                {
                    GameObjectHelper.Destroy(_effectGo);
                }
                _effectGo = null;
            }
        }
    }
}
