/*
 * Holds shared UI state as a singleton: open screens, full-screen and popup names, canvases,
 * cameras, and a cache of closed screens waiting to be destroyed. CreateUIView is a coroutine that
 * either reuses a cached screen or clones the configured canvas, loads the prefab into it,
 * attaches the view component and passes the UILoadState to a callback. Tick is meant to run once
 * per frame: it forwards the frame time to the loading screen and each open view, then runs
 * TickCached, which disposes cached screens that have expired or were marked for destruction. A 3D
 * actor camera is made on demand for each screen name and kept until RemoveUI3DActorCamera.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using com.bribevex.Common;
using UnityEngine;
using UnityEngine.UI;
using com.bribevex.SDK;
using com.bribevex.SDK.UI;

namespace com.bribevex.Context.UI
{
    public class UIModel : Singleton<UIModel>
    {
        /// <summary>
        /// Vertical spacing between cloned actor cameras. Each camera is placed this many units
        /// above the base 3D camera for every step of the screen's enum value, so screens with
        /// different names do not render into each other.
        /// </summary>
        public const float UI3DActorCameraDistance = 20f;

        public const float ShowWaitTime = 0.1f;
        public bool  IsShowWait
        {
            // A value of -1 in OpenUIStartTime means no open is pending, so the getter reports
            // false. Otherwise it compares elapsed server time against the threshold in the next
            // lines.
            get
            {
                if (OpenUIStartTime == -1)
                {
                    return false;
                }

                bool result = ManagerMediator.SystemTimeManager.ServerTime - OpenUIStartTime >= 100f;
                LogManager.LogError(ManagerMediator.SystemTimeManager.ServerTime - OpenUIStartTime);
                return result;
            }
        }

        /// <summary>
        /// Server time at which a screen open started, or -1 when none is pending. This is the
        /// sentinel that IsShowWait checks.
        /// </summary>
        public long OpenUIStartTime;

        public UILoadState SceneLoadingUILoadState {get;set;}
        /// <summary>
        /// Ordered list of open screens. GetTopActiveUI treats the last entry as the topmost one.
        /// </summary>
        public readonly List<UILoadState> ActiveUIViews = new List<UILoadState>();
        public readonly List<UIDefine.Name> FullScreenUINames = new List<UIDefine.Name>();
        public readonly Dictionary<UIDefine.Name, List<UIDefine.Name>> PopupUINames = new Dictionary<UIDefine.Name, List<UIDefine.Name>>();

        public readonly Dictionary<UIDefine.Name, Camera> UI3DActorCameras = new Dictionary<UIDefine.Name, Camera>();

        /// <summary>
        /// Show parameters kept per screen so a screen can be reopened in the same state. Entries
        /// are created lazily by GetStateKeepParam, and Clear does not reset them.
        /// </summary>
        private readonly Dictionary<UIDefine.Name, UIView.ShowParam> _stateKeepParams =
            new Dictionary<UIDefine.Name, UIView.ShowParam>();

        /// <summary>
        /// Closed screens kept for reuse, keyed by name. CreateUIView takes an entry out of this
        /// cache instead of loading the prefab again, and TickCached disposes entries once they
        /// expire.
        /// </summary>
        public readonly Dictionary<UIDefine.Name, CachedUIView> CachedUIViewDict = new Dictionary<UIDefine.Name, CachedUIView>();
        private float _lastCheckCachedUIViewTimeInSeconds;
        private const float _checkCachedUIViewIntervalInSeconds = 10f;
        /// <summary>
        /// Names queued for disposal. TickCached drains this set on its next call and then empties
        /// it.
        /// </summary>
        public Wintellect.PowerCollections.Set<UIDefine.Name> NextCheckDestroyedCachedUIViews = new Wintellect.PowerCollections.Set<UIDefine.Name>();

        /// <summary>
        /// Canvas templates keyed by the string name of a SortingLayerType value, as looked up in
        /// GetCanvas.
        /// </summary>
        public readonly Dictionary<string, Canvas> Canvases = new Dictionary<string, Canvas>();
        public GameObject UICanvasGo{get;set;}
        public Camera UI2DCamera{get;set;}
        public Camera UI2DHighlightCamera{get;set;}
        public Camera UI3DCamera{get;set;}

        public Canvas SceneCanvas {get;set;}
        public Canvas BattleCanvas {get;set;}

        public SceneTankActorController SceneTankActorController;
        public Transform RootTransform;
        public  SceneBackgroundElementView SceneBackgroundElementView {get;set;}

        /// <summary>
        /// These three objects can only be set from outside. The bool properties below read and
        /// toggle them, and each setter does nothing while its object is unassigned.
        /// </summary>
        public GameObject UIMask { private get; set; }
        public GameObject UIBlockRaycast { private get; set; }
        public GameObject WaitServerResponse { private get; set; }
        public GameObject GuangBoColumn { get; set; }
        public TopNoticeElementView TopNotice { get; set; }

        public Transform UIPrefabRoot { get; set; }

        public bool IsUIMaskShow
        {
            // Reports false when no mask object is assigned. Otherwise it reports whether the mask
            // is active in the hierarchy, which also depends on its parents.
            get => null != UIMask && UIMask.activeInHierarchy;
            set
            {
                if (null == UIMask)
                {
                    return;
                }
                UIMask.SetActiveSilent(value);
            }
        }

        public bool UIBlockRaycastShow
        {
            get => null != UIBlockRaycast && UIBlockRaycast.activeInHierarchy;
            set
            {
                if (null == UIBlockRaycast)
                {
                    return;
                }
                UIBlockRaycast.SetActiveSilent(value);
            }
        }

        public bool IsShowWaitServerResponse
        {
            get => null != WaitServerResponse && WaitServerResponse.activeInHierarchy;
            set
            {
                if (null == WaitServerResponse)
                {
                    return;
                }
                WaitServerResponse.SetActiveSilent(value);
            }
        }
        /// <summary>
        /// Disposes every cached screen and the loading screen, then empties the open, popup and
        /// full-screen lists. Views in ActiveUIViews are dropped from the list but are not disposed
        /// here, and actor cameras and kept show params are left as they are.
        /// </summary>
        public void Clear()
        {
            foreach (var cachedUIView in CachedUIViewDict.Values)
            {
                cachedUIView.UILoadState?.DoDispose();
            }

            if (null != SceneLoadingUILoadState)
            {
                SceneLoadingUILoadState.DoDispose();
            }

            SceneLoadingUILoadState = null;
            CachedUIViewDict.Clear();

            ActiveUIViews.Clear();
            PopupUINames.Clear();
            FullScreenUINames.Clear();
        }

        public Canvas GetCanvas(SortingLayerType sortingLayerType)
        {
            // An undefined enum value returns null without logging. A defined value with no
            // registered canvas is logged as an error.
            if (!sortingLayerType.IsEnumDefined())
            {
                return null;
            }

            string canvasName = sortingLayerType.ToString();
            if (!Canvases.ContainsKey(canvasName))
            {
                LogManager.LogError("Can't find canvas of ", canvasName);
                return null;
            }

            return Canvases[canvasName];
        }

        public bool IsUIActive(UIDefine.Name id)
        {
            return null != GetActiveUI(id);
        }

        public UILoadState GetActiveUILoadState(UIDefine.Name id)
        {
            return ActiveUIViews.Find(uiLoadState => uiLoadState.UIName == id);
        }

        public UIView GetActiveUI(UIDefine.Name id)
        {
            var result = GetActiveUILoadState(id);

            if (null == result)
            {
                return null;
            }
            return result.UIView;
        }

        /// <summary>
        /// The loop takes the last entry and stops at once, so the result is the most recently
        /// added open screen. An empty list gives null.
        /// </summary>
        public UIView GetTopActiveUI()
        {
            UILoadState uiLoadState = null;
            for (int i = ActiveUIViews.Count - 1; i >= 0; i--)
            {
                uiLoadState = ActiveUIViews[i];
                break;
            }

            if (null == uiLoadState)
            {
                return null;
            }
            return uiLoadState.UIView;
        }



        public UIDefine.OpenType GetUIType(UIDefine.Name id)
        {
            // A screen with no config entry is treated as full-screen rather than rejected.
            UIConfig.UIData uiData = ManagerMediator.ConfigManager.UIConfig.Find(id);
            if (null == uiData)
            {
                return UIDefine.OpenType.FullScreen;
            }
            return uiData.Type;
        }

        /// <summary>
        /// 每帧跑一次
        /// </summary>
        public void Tick(float deltaTimeInSecond)
        {
            if (null != SceneLoadingUILoadState)
            {
                if (null != SceneLoadingUILoadState.UIView)
                {
                    SceneLoadingUILoadState.UIView.OnTickSignal.Dispatch(deltaTimeInSecond);
                }
            }

            // A null entry or view (a screen still loading) is skipped; later screens still tick.
            foreach (var activeUIView in ActiveUIViews)
            {
                if (null == activeUIView || null == activeUIView.UIView)
                {
                    continue;
                }
                activeUIView.UIView.OnTickSignal.Dispatch(deltaTimeInSecond);
            }

            TickCached();
        }

        public IEnumerator CreateUIView(UIDefine.Name uiName, Action<UILoadState> action)
        {
            LogManager.Instance.StartWatch(LogManager.StopWatchType.UI);
            LogManager.Instance.ResetWatch(LogManager.StopWatchType.Monitoring);
            // On a cache hit, the entry is removed from the cache before the callback runs, so the
            // same view cannot be handed out twice. No new load happens in this case.
            if (CachedUIViewDict.TryGetValue(uiName, out var cachedUIView))
            {
                CachedUIViewDict.Remove(uiName);
                action(cachedUIView.UILoadState);
                yield break;
            }

            var uiData = ManagerMediator.DataManager.ConfigManager.UIConfig.Find(uiName);
            // On every failure path the coroutine ends without invoking the action. Callers
            // therefore get no callback when creation fails.
            if (null == uiData)
            {
                LogManager.LogError("没有配置", uiName);
                yield break;
            }

            if (!UIDefine.NameDefineDict.TryGetValue(uiName, out var kv))
            {
                LogManager.LogError(uiName, "没有定义类型");
                yield break;
            }

            var canvas = GetCanvas(uiData.SortingLayerType);
            if (null == canvas)
            {
                LogManager.LogError("找不到UI对应的Canvas");
                yield break;
            }

            // The screen's canvas is cloned from the sorting-layer template, so each screen gets
            // its own Canvas with the template's settings and a sibling parent. The template's
            // children are then removed so only the new prefab lives under the clone.
            var instantiateGo = GameObjectHelper.Instantiate(canvas.gameObject, canvas.transform.parent);
            if (null == instantiateGo)
            {
                LogManager.LogError(uiName, "无法得到Canvas");
                yield break;
            }
            var instantiateGoTransform = instantiateGo.transform;

            // Children are collected into a list first because destroying them while enumerating
            // the transform would change the collection being walked.
            var childrenList = new List<Transform>();
            foreach (Transform child in instantiateGoTransform)
            {
                childrenList.Add(child);
            }

            for (var i = 0; i < childrenList.Count; i++)
            {
                GameObjectHelper.DestroyImmediate(childrenList[i].gameObject);
            }
            
            var resourceLoader = RInstancePrefabLoader.Load(uiData.PrefabPath, false, instantiateGoTransform);
            if (null == resourceLoader)
            {
                LogManager.LogError("Can not load ui ", uiName, " of ", uiData.PrefabPath);
                yield break;
            }

            var uiLoadState = new UILoadState{ UIName = uiName,  UIData = uiData,  UIResourceLoader = resourceLoader};
            yield return resourceLoader.WaitForCompleteAsync();
            if (!resourceLoader.IsSuccess)
            {
                LogManager.LogError("无法加载预设", uiData.PrefabPath);
                GameObjectHelper.Destroy(instantiateGo);
                yield break;
            }

            // The instance is kept inactive so the screen stays hidden until it is shown. It is
            // also moved onto the clone's layer so the same camera renders it.
            resourceLoader.InstanceAsset.SetActive(false);
            resourceLoader.InstanceAsset.SetLayer(instantiateGo.layer);
            
            
            // The view type comes from NameDefineDict and is added to the prefab at runtime. If
            // the added component is not a UIView, the loader is released and the canvas clone
            // destroyed.
            var uiView = resourceLoader.InstanceAsset.AddComponent(kv.Key) as UIView;

            if (null == uiView)
            {
                LogManager.LogError("Can not get uiView of ui ", uiName, " of ", uiData.PrefabPath);
                AbstractResourceLoader.Release(ref resourceLoader);
                GameObjectHelper.Destroy(instantiateGo);
                yield break;
            }
            uiLoadState.UIView = uiView;
            uiView.UILoadState = uiLoadState;
            uiView.UIData = uiData;
            uiView.SortingLayerType = uiData.SortingLayerType;
            uiView.UIName = uiName;
            uiView.Canvas = instantiateGo.GetComponent<Canvas>();

            var quitTransform = uiView.RectTransform.transform.Find("Quit");
            // Notch insets are applied when the screen has no "Quit" child, or when that child
            // carries a Button. Insets are also skipped for screens anchored at the centre point.
            if (null == quitTransform || null != quitTransform.GetComponent<Button>())
            {
                if (ManagerMediator.ScreenDevice.IsNotchInScreen && uiView.RectTransform.anchorMax != Vector2.one * 0.5f && uiView.RectTransform.anchorMin != Vector2.one * 0.5f)
                {
                    // For example, with a distance of 40 in landscape, offsetMin becomes (40,0)
                    // and offsetMax becomes (-40,0), so the stretched view shrinks by 40 on both
                    // left and right. In portrait the same inset applies to top and bottom.
                    var liuHaiScreenEdgeDistance = ManagerMediator.ConfigManager.ClientConfig.LiuHaiScreenEdgeDistance;
                    if (ManagerMediator.ScreenDevice.IsLandscape)
                    {
                        uiView.RectTransform.offsetMax = new Vector2(-liuHaiScreenEdgeDistance, 0);
                        uiView.RectTransform.offsetMin = new Vector2(liuHaiScreenEdgeDistance,0);
                    }
                    else
                    {
                        uiView.RectTransform.offsetMax = new Vector2(0, -liuHaiScreenEdgeDistance);
                        uiView.RectTransform.offsetMin = new Vector2(0, liuHaiScreenEdgeDistance);
                    }
                }
            }

            LogManager.Instance.PrintWatch(LogManager.StopWatchType.UI, "instantiate:"+uiName);
            LogManager.Instance.StartWatch(LogManager.StopWatchType.Monitoring);
            AutoUIInjectFactory.Instance.GetUIInject(uiView);
            LogManager.Instance.PrintWatch(LogManager.StopWatchType.Monitoring, "GetUIInject:" + uiName);

            LogManager.Instance.PrintWatch(LogManager.StopWatchType.UI, "CreateUIView:"+uiName);
            LogManager.Instance.AddatlasObjList(resourceLoader.InstanceAsset,uiName);
            // The callback receives the fully wired state only after injection has finished.
            action(uiLoadState);

        }
        
        public Camera GetUI3DActorCamera(UIDefine.Name id)
        {
            // Screens without config return null before the cache is checked, even if a camera
            // already exists.
            var data = ManagerMediator.DataManager.ConfigManager.UIConfig.Find(id);
            if (null == data)
            {
                LogManager.LogError("没有配置", id);
                return null;
            }

            if (UI3DActorCameras.TryGetValue(id, out var cachedUI3DActorCamera))
            {
                return cachedUI3DActorCamera;
            }

            // For example, a screen whose enum value is 3 gets a camera 60 units above the base
            // UI3DCamera, with the same rotation and no parent.
            var instantiateGo = GameObjectHelper.Instantiate(UI3DCamera.gameObject, null,UI3DCamera.transform.position + Vector3.up * (float)id * UI3DActorCameraDistance, UI3DCamera.transform.rotation);
            var camera = instantiateGo.GetComponent<Camera>();
            

            if (null == camera)
            {
                LogManager.LogError("不能创建UI3DActor的摄像机", id);
                return null;
            }
            camera.name += id;
            // The render texture loads through a callback, so targetTexture may still be unset
            // when this method returns. The light prefab is attached only if the screen is already
            // active when the callback runs.
            RSimpleResourceLoader<RRenderTextureLoader, RenderTexture>.Load(PathUtils.UI3DActorRenderTextureResourcePath
                , (isOk, renderTexture) =>
                {
                    if (!isOk || null == renderTexture)
                    {
                        LogManager.LogError("无法加载", PathUtils.UI3DActorRenderTextureResourcePath);
                        return;
                    }

                    camera.targetTexture = UnityEngine.Object.Instantiate(renderTexture);
                    var uiView = GetActiveUI(id);
                    if (uiView == null)
                    {
                        LogManager.LogError(id, " don`t actiove!");
                        return;
                    }
                    RInstancePrefabLoader.Load(uiView.GetLightPath(), true, camera.transform);
                });
            // The camera is registered before the texture arrives, so later calls return this same
            // camera instead of creating another.
            UI3DActorCameras.Add(id, camera);

            camera.fieldOfView = data.UI3DCameraFieldOfView;
            camera.gameObject.SetActiveSilent(true);
            return camera;
        }

        public void RemoveUI3DActorCamera(UIDefine.Name id)
        {
            if (!UI3DActorCameras.TryGetValue(id, out var camera))
            {
                return;
            }

            // The texture is detached from the camera before it is destroyed. The texture was
            // instantiated as a copy in GetUI3DActorCamera, so it is owned and freed here.
            var renderTexture = camera.targetTexture;
            camera.targetTexture = null;
            if (null != renderTexture)
            {
                UnityEngine.Object.DestroyImmediate(renderTexture);
            }

            GameObjectHelper.Destroy(camera.gameObject);
            UI3DActorCameras.Remove(id);
        }

        /// <summary>
        /// Returns the same instance on every call for a name, so changes a caller makes persist
        /// across later calls.
        /// </summary>
        public UIView.ShowParam GetStateKeepParam(UIDefine.Name id)
        {
            if (_stateKeepParams.TryGetValue(id, out var showParam))
            {
                return showParam;
            }

            showParam = new UIView.ShowParam();
            _stateKeepParams.Add(id, showParam);
            return showParam;
        }

        /// <summary>
        /// Marks cached screens whose state or view is missing, or whose config asks for recycling
        /// on scene change. TickCached then runs immediately, so those entries are disposed in this
        /// call rather than on a later frame.
        /// </summary>
        public void DestroyAllCachedUIViews()
        {
            NextCheckDestroyedCachedUIViews.Clear();
            foreach (var keyValuePair in CachedUIViewDict)
            {
                if (null == keyValuePair.Value.UILoadState || null == keyValuePair.Value.UILoadState.UIView || keyValuePair.Value.UILoadState.UIView.UIData.IsRecyleImmediatelyOnChangeScene)
                {
                    NextCheckDestroyedCachedUIViews.Add(keyValuePair.Key);
                }
            }
            TickCached();
        }

        private void TickCached()
        {
            // The scan for expired entries runs at most once every 10 seconds of run time. For
            // example, with the last check at 5 and now at 15, it scans; at 14 it skips. Disposal
            // of already queued names still happens on every call.
            var currentTime = ManagerMediator.SystemTimeManager.GetCurrentRunTimeBySeconds();
            if (currentTime - _lastCheckCachedUIViewTimeInSeconds >= _checkCachedUIViewIntervalInSeconds)
            {
                foreach (var keyValuePair in CachedUIViewDict)
                {
                    if (null == keyValuePair.Value.UILoadState || keyValuePair.Value.DestroyTimeInSeconds <= currentTime)
                    {
                        NextCheckDestroyedCachedUIViews.Add(keyValuePair.Key);
                    }
                }

                _lastCheckCachedUIViewTimeInSeconds = currentTime;
            }

            var nextCheckDestroyedCachedUIViewsCount = NextCheckDestroyedCachedUIViews.Count;
            // Names already gone from the cache are skipped. Removing from CachedUIViewDict is
            // allowed here because the loop walks the set, not the dictionary.
            foreach (var uiName in NextCheckDestroyedCachedUIViews)
            {
                if (CachedUIViewDict.TryGetValue(uiName, out var cachedUIView))
                {
                    if (null != cachedUIView.UILoadState)
                    {
                        cachedUIView.UILoadState.DoDispose();
                    }
                    CachedUIViewDict.Remove(uiName);   
                }
            }

            if (nextCheckDestroyedCachedUIViewsCount <= 0)
            {
                return;
            }
            NextCheckDestroyedCachedUIViews.Clear();
        }

        public static void ReleaseUIResource(Transform transform)
        {
            RSpriteLoader.ReleaseAllSprites(transform);
            RFontLoader.ReleaseAllFonts(transform);
        }

        /// <summary>
        /// Loads the prefab under the parent and returns the auto-injected object typed as T. A
        /// missing instance or a type mismatch is logged and gives null.
        /// </summary>
        public T InitUIView<T>(string path, Transform parentTransform) where T: class
        {
            var instantiateGo = RInstancePrefabLoader.Load(path, true, parentTransform).InstanceAsset;
            var instantiateInScene = null == instantiateGo ? null : AutoInjectUI.TouchAutoInjectUI(instantiateGo, typeof(T));
            var injector = instantiateInScene as T;
            if (null == injector)
            {
                LogManager.LogError(typeof(T), " == null  path: ", path);
            }

            return injector;
        }

        /// <summary>
        /// Cache entry for a closed screen. DestroyTimeInSeconds is compared with
        /// GetCurrentRunTimeBySeconds, and an entry is disposed once that time is reached or when
        /// its state is null.
        /// </summary>
        public struct CachedUIView
        {
            public float DestroyTimeInSeconds;
            public UILoadState UILoadState;
        }
        


    }
}
