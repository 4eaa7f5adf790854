/*
 * UIView is the base component for a screen: Show puts it on a sorting layer, activates it, stores
 * its parameters, reruns the init hooks, plays show tweens and can schedule an auto-close. Hide
 * stops ticking, releases the 3D actor, deactivates the canvas once the hide tween ends and files
 * the view in UIModel's cache. StartView, marked [PostConstruct], scans tween groups and runs init
 * the first time; later Show calls rerun init only after that has happened. A 3D actor is rendered
 * by the screen's UI3D camera into a RenderTexture shown on the RawImage from GetActorShow. Shared
 * state lives in Singleton<UIModel>: active views, cached views, per-screen cameras and keep-state
 * parameters.
 */
using com.bribevex.Common;
using com.bribevex.Context.Game;
using com.bribevex.Context.Game.GuangBo;
using com.bribevex.SDK;
using UIActorGroupType = com.bribevex.SDK.UIActorGroupType;
using com.bribevex.SDK.UI;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Events;
using UnityEngine.UI;

namespace com.bribevex.Context.UI
{
    /// <summary>
    /// UI界面基类
    /// </summary>
    public class UIView : UIViewBase, IAutoInjectUI
    {
        /// <summary>
        /// UI 状态
        /// </summary>
        public UILoadState UILoadState { get; set; }
        /// <summary>
        /// UI 数据
        /// </summary>
        public UIConfig.UIData UIData { get; set; }

        /// <summary>
        /// UI名称
        /// </summary>
        public UIDefine.Name UIName { get; set; }

        /// <summary>
        /// 该UI是否已显示
        /// </summary>
        public bool IsActive { get; set; }

        /// <summary>
        /// UI渲染界面层级（交给SortingLayerManager初始化和管理）
        /// </summary>
        public SortingLayerType SortingLayerType { get; set; }

        /// <summary>
        /// UI transform组件
        /// </summary>
        public Transform Transform
        {
            get
            {
                return this.transform;
            }
        }

        /// <summary>
        /// Canvas this view is parented under; RefreshSortingLayerType swaps it for a clone on
        /// another layer, and DestroyUI destroys it.
        /// </summary>
        private Canvas _canvas;

        /// <summary>
        /// Canvas -- 设置Canvas会影响WorldToViewportPoint坐标，请慎用！
        /// </summary>
        public Canvas Canvas
        {
            get
            {
                return this._canvas;
            }
            set
            {
                this._canvas = value;
                // The setter reads the new canvas's transform, so assigning null throws instead of
                // clearing the field.
                TransformHelper.SetParentSilent(this.transform, _canvas.transform, false);
            }
        }

        /// <summary>
        /// 拦截鼠标射线
        /// </summary>
        public bool IsBlocksRaycasts
        {
            get
            {
                // Show sets this to true and Hide to false, so a hiding view stops catching
                // pointer events while its hide tween still plays.
                return GameObjectHelper.TouchComponent<CanvasGroup>(this.gameObject).blocksRaycasts;
            }
            set
            {
                GameObjectHelper.TouchComponent<CanvasGroup>(this.gameObject).blocksRaycasts = value;
            }
        }

        /// <summary>
        /// 载入界面移除前把透明锐度调为0，不影响遮挡问题
        /// </summary>
        public bool IsVisible
        {
            set
            {
                // Only alpha changes; IsActive and blocksRaycasts stay as they are, so an
                // invisible view can still block input.
                GameObjectHelper.TouchComponent<CanvasGroup>(this.gameObject).alpha = value ? 1 : 0;
            }
        }

        private RectTransform _rectTransform;

        /// <summary>
        /// RectTransform组件
        /// </summary>
        public RectTransform RectTransform
        {
            get { return this._rectTransform ?? (this._rectTransform = this.GetComponent<RectTransform>()); }
        }

        /// <summary>
        /// 传入界面的参数
        /// </summary>
        public ShowParam ShowParams { get; private set; }

        /// <summary>
        /// 是否是从后续UI返回而开启该UI
        /// </summary>
        public bool IsBackOpen { get; private set; }

        /// <summary>
        /// 是否可以重复打开该UI(打开后直接返回)
        /// </summary>
        /// <param name="uiName"> </param>
        /// <returns></returns>
        public static bool CanBackOpenTo(UIDefine.Name uiName)
        {
            bool canOpen;
            // The seven names listed return false; every other name returns true.
            switch (uiName)
            {
                case UIDefine.Name.AchievementNew:
                case UIDefine.Name.NewLogin:
                case UIDefine.Name.NewStore:
                case UIDefine.Name.NewBag:
                case UIDefine.Name.NewSetting:
                case UIDefine.Name.HelpNew:
                case UIDefine.Name.NewFormation:
                    canOpen = false;
                    break;
                default:
                    canOpen = true;
                    break;
            }
            return canOpen;
        }

        /// <summary>
        /// 获取状态保持界面传入的参数
        /// </summary>
        public ShowParam StateKeepParam
        {
            get
            {
                // Looked up in UIModel by UIName on each read, not stored on the view.
                return Singleton<UIModel>.Instance.GetStateKeepParam(this.UIName);
            }
        }

        /// <summary>
        /// 所显示的模型
        /// </summary>
        protected virtual RawImage GetActorShow()
        {
            // The base version always returns null and only logs when an actor exists that is not
            // a SceneTankActorController. With null, InitUIActor and HideActor skip the RawImage,
            // and ShowUI3DActorAsync logs and stops.
            if (null != this.ActorController && !(this.ActorController is SceneTankActorController))
            {
                LogManager.LogError("需要重写RawImage GetActorShow()");
            }
            return null;
        }

        /// <summary>
        /// OnHide destroys this through UIDynamicEffectManager if it is Active, then clears it.
        /// </summary>
        public IUIDynamicEffectController BeginnerGuideView { get; set; }

        #region 3DUI光源
        /// <summary>
        /// 获取 UI 光源的 Prefab 路径
        /// </summary>
        public virtual string GetLightPath()
        {
            return PathUtils.UI3DLightResourcePath;
        }
        #endregion

        /// <summary>
        /// 3DUI渲染得到的Texture
        /// </summary>
        public RenderTexture UI3DRenderTexture
        {
            get
            {
                // Fetched per read; null when UIModel has no UI3D camera for this screen.
                var camera = Singleton<UIModel>.Instance.GetUI3DActorCamera(this.UIName);
                return null != camera ? camera.targetTexture : null;
            }
        }

        public readonly ClickSignal OnClickSignal = new ClickSignal();

        /// <summary>
        /// Set by StartView. Show checks it so a Show that comes before StartView does not run
        /// InitAfterShow twice.
        /// </summary>
        private bool _isViewStartedEver;

        /// <summary>
        /// InitAfterShow binds UpdateView to this signal and Hide removes every listener.
        /// </summary>
        public readonly TickSignal OnTickSignal = new TickSignal();

        [PostConstruct]
        public virtual void StartView()
        {
            // Tween groups are collected before init so subclass InitAfterShow code can already
            // play them.
            this.RefreshUIActorGroup();

            // Set before the try, so a throwing InitAfterShow still counts as started and the next
            // Show retries init.
            _isViewStartedEver = true;
            try
            {
                Singleton<LogManager>.Instance.StartWatch(LogManager.StopWatchType.UI);
                this.InitAfterShow();
                AfterInitAfterShow();
                Singleton<LogManager>.Instance.PrintWatch(LogManager.StopWatchType.UI, "InitAfterShow:" + this.UIName);
            }
            catch (Exception e)
            {
                // Exceptions from the init hooks are logged, not rethrown, so one failing screen
                // does not break the caller.
                LogManager.LogException(e);
            }
        }

        /// <summary>
        /// 移除界面
        /// 继承类不应该重写此方法
        /// </summary>
        public void DestroyUI()
        {
            // Clears the extra cache time that each Show adds 30 seconds to.
            this.UIData.ExtraCacheTime = 0;
            AbstractResourceLoader.Release(ref _currencyTiaoLoader);
            AbstractResourceLoader.Release(ref this.UILoadState.UIResourceLoader);
            if (null != this._canvas)
            {
                // The Canvas setter parents this view under the canvas, so destroying the canvas
                // GameObject also removes this view's GameObject.
                GameObjectHelper.DestroyImmediate(this._canvas.gameObject);
                this._canvas = null;
            }
        }

        private RInstancePrefabLoader _currencyTiaoLoader;

        /// <summary>
        /// 回收UI
        /// </summary>
        public void RecycleUIView()
        {
            // The scene loading screen is never put in the cache.
            if (UIDefine.Name.SceneLoading == this.UIName)
            {
                return;
            }
            // Dictionary.Add throws on a duplicate key; this check logs and returns instead.
            if (Singleton<UIModel>.Instance.CachedUIViewDict.ContainsKey(this.UIName))
            {
                LogManager.LogError("不能回收已经缓存的UI", this.UIName);
                return;
            }
            // Example: run time 1000 s, cache type integer 60, ExtraCacheTime 30 gives
            // DestroyTimeInSeconds 1090.
            UIModel.CachedUIView cached = new UIModel.CachedUIView
            {
                UILoadState = this.UILoadState,
                DestroyTimeInSeconds =
                    ManagerMediator.SystemTimeManager.GetCurrentRunTimeBySeconds() + (int)this.UIData.CacheType +
                    this.UIData.ExtraCacheTime
            };
            Singleton<UIModel>.Instance.CachedUIViewDict.Add(this.UIName, cached);
            // Only short-time-cache screens go on the periodic check list, and each name at most
            // once.
            if (this.UIData.CacheType == UIDefine.ChacheType.ShortTimeCache &&
                (!Singleton<UIModel>.Instance.NextCheckDestroyedCachedUIViews.Contains(this.UIName)))
            {
                Singleton<UIModel>.Instance.NextCheckDestroyedCachedUIViews.Add(this.UIName);
            }
        }

        /// <summary>
        /// 刷新界面的渲染层级
        /// </summary>
        private void RefreshSortingLayerType()
        {
            // A layer name that does not parse becomes the enum's invalid value, which the range
            // check below rejects.
            var selfLayer = this.Canvas.sortingLayerName.ToEnum(TypeUtils.GetEnumInvalid<SortingLayerType>());
            var toLayer = selfLayer;

            // Only pop-ups on layers 0 to 19 are moved, and only when ActiveUIViews has at least
            // two entries.
            if (UIDefine.OpenType.PopUp != this.UIData.Type || (int)toLayer < 0 || (int)toLayer >= 20 || Singleton<UIModel>.Instance.ActiveUIViews.Count <= 1)
            {
                return;
            }

            // Starts at Count - 2, skipping the last entry, and walks down to the nearest view
            // whose layer can be stepped up.
            for (var i = Singleton<UIModel>.Instance.ActiveUIViews.Count - 2; i >= 0; i--)
            {
                var uiLoadState = Singleton<UIModel>.Instance.ActiveUIViews[i];
                if (uiLoadState != null && null != uiLoadState.UIView && null != uiLoadState.UIView.Canvas)
                {
                    var layer = uiLoadState.UIView.Canvas.sortingLayerName.ToEnum(TypeUtils.GetEnumInvalid<SortingLayerType>());

                    // The target is one layer above the first match. Example: the view below is on
                    // layer 5, so toLayer is 6. The result can also be lower than the current
                    // layer, e.g. 8 moves to 4 when the match is on 3.
                    if (TypeUtils.IsEnumDefined(layer) && TypeUtils.IsEnumDefined((SortingLayerType)((int)layer + 1)) && (int)layer >= 0 && (int)layer < 20)
                    {
                        toLayer = (SortingLayerType)((int)layer + 1);
                        break;
                    }
                }
            }

            if (toLayer != selfLayer)
            {
                // GetCanvas gives the template canvas for the layer; it is cloned beside the
                // current canvas rather than used directly.
                var canvas = Singleton<UIModel>.Instance.GetCanvas(toLayer);

                if (null == canvas)
                {
                    LogManager.LogError("找不到UI对应的Canvas");
                    return;
                }
                GameObject newCanvasGo = GameObjectHelper.Instantiate(canvas.gameObject,
                    Canvas.transform.parent, null);
                if (null == newCanvasGo)
                {
                    LogManager.LogError(UIName, "无法得到Canvas:", toLayer);
                    return;
                }
                // The view is moved out before the old canvas is destroyed; otherwise it would be
                // destroyed along with it.
                TransformHelper.SetParentSilent(transform, newCanvasGo.transform, false);
                GameObjectHelper.Destroy(Canvas.gameObject);

                Canvas = newCanvasGo.GetComponent<Canvas>();
                // AutoReset runs in both branches, so the view's sorting is reapplied even when
                // the layer does not change.
                GameObjectHelper.TouchComponent<AutoSetSortingLayerComponent>(gameObject).AutoReset();
            }
            else
            {
                GameObjectHelper.TouchComponent<AutoSetSortingLayerComponent>(gameObject).AutoReset();
            }
        }

        /// <summary>
        /// 显示界面
        /// 继承类不应该重写此方法
        /// </summary>
        public void Show(
            bool isPlayTween = true,
            object[] showParams = null,
            bool isBackOpen = false)
        {
            Singleton<LogManager>.Instance.StartWatch(LogManager.StopWatchType.UI);
            // Sorting is settled before the canvas is activated, so the view does not show on its
            // old layer first.
            this.RefreshSortingLayerType();
            GameObjectHelper.SetActiveSilent(this.Canvas.gameObject, true);
            GameObjectHelper.SetActiveSilent(this.transform.gameObject, true);
            this.IsBlocksRaycasts = true;
            this.IsActive = true;
            this.ShowParams = new ShowParam(showParams);
            this.IsBackOpen = isBackOpen;
            // On the very first show StartView has not run yet and performs init itself.
            if (_isViewStartedEver)
            {
                try
                {
                    this.InitAfterShow();
                    Singleton<LogManager>.Instance.PrintWatch(LogManager.StopWatchType.UI, "UIView InitAfterShow " + this.UIName);
                    AfterInitAfterShow();
                    Singleton<LogManager>.Instance.PrintWatch(LogManager.StopWatchType.UI, "UIView AfterInitAfterShow:" + this.UIName);
                    // In this class the flag only adds a timing log line.
                    if (IsShowCurrencyItems)
                    {
                        Singleton<LogManager>.Instance.PrintWatch(LogManager.StopWatchType.UI, "UIView ShowCurrencyItems " + this.UIName);
                    }
                }
                catch (Exception e)
                {
                    LogManager.LogException(e);
                }
            }

            if (isPlayTween)
            {
                // Cached on first use; tween components added later are not picked up. OnStop is
                // cleared before each play.
                this._uiShowTweens = this._uiShowTweens ?? this.transform.GetComponentsInChildren<UIShowTween>(true);
                if (null != this._uiShowTweens)
                {
                    foreach (var item in _uiShowTweens)
                    {
                        item.OnStop = null;
                        item.PerformActing();
                    }
                }
            }

            // Hide schedules its delayed deactivation under the same group key, so stopping it
            // here keeps a quick Hide then Show from being undone. It also cancels an earlier
            // auto-close.
            ManagerMediator.TaskQueueManager.StopGroup(StringUtils.LinkText(UIName.ToString(), "DelayClose"));
            // When AutoHideTime is positive, a CloseUISignal for this screen is sent after that
            // delay, unless a later Show or Hide stops the group.
            if (this.UIData.AutoHideTime > 0)
            {
                ManagerMediator.TaskQueueManager.DelayAction(
                    () => { Singleton<UISignalManager>.Instance.CloseUISignal.Dispatch(UIName); }
                    , this.UIData.AutoHideTime, StringUtils.LinkText(UIName.ToString(), "DelayClose"));
            }

            this.InitUIActor();
            Singleton<LogManager>.Instance.PrintWatch(LogManager.StopWatchType.UI, "show" + this.UIName);
            // 开启右下滚动公告
            if (!ConfigManager.AppInfoConfig.IsNextVersion())
            {
                Singleton<GuangBoModel>.Instance.PlayGuangBo();
            }

            // The cache lifetime grows by 30 seconds per show; three shows add 90 until DestroyUI
            // resets it.
            UIData.ExtraCacheTime += 30;
            Singleton<UIModel>.Instance.OpenUIStartTime = -1;
            Singleton<UIModel>.Instance.IsShowWaitServerResponse = false;
        }

        /// <summary>
        /// 更新界面
        /// 可以重写此方法
        /// </summary>
        protected virtual void InitAfterShow()
        {

            // Removing first keeps repeated shows from stacking UpdateView. Overrides must call
            // base or UpdateView stops receiving ticks.
            OnTickSignal.RemoveAllListeners();
            OnTickSignal.AddListener(UpdateView);
        }

        protected virtual void AfterInitAfterShow()
        {

        }

        protected virtual void UpdateView(float deltaTimeInSecond)
        {

        }

        /// <summary>
        /// 是否需要显示货币条
        /// </summary>
        protected virtual bool IsShowCurrencyItems
        {
            // Read by Show only for logging here.
            get { return true; }
        }

        /// <summary>
        /// 隐藏界面
        /// 继承类不应该重写此方法
        /// </summary>
        public void Hide(bool isPlayTween = true, UnityAction completeAction = null)
        {
            // Ticking stops and OnHide runs before any tween or delay, so subclass cleanup happens
            // right away.
            this.OnTickSignal.RemoveAllListeners();
            this.OnHide();
            this.StopPerformUIActorGroup();
            this.IsBlocksRaycasts = false;
            this._uiHideTweens = this._uiHideTweens ?? this.transform.GetComponentsInChildren<UIHideTween>(true);
            // Cancels a pending auto-close or an earlier hide's completion before scheduling a new
            // one.
            ManagerMediator.TaskQueueManager.StopGroup(StringUtils.LinkText(UIName.ToString(), "DelayClose"));
            // The first action starts the reverse tweens. After the delay, the second deactivates
            // the canvas, runs completeAction and sets IsActive to false again. Only the first
            // hide tween's TotalTime, clamped at 0, sets the delay; it is 0 with no tween or when
            // isPlayTween is false.
            ManagerMediator.TaskQueueManager.DelayAction(
                () =>
                {
                    if (isPlayTween && null != this._uiHideTweens && this._uiHideTweens.Length > 0)
                    {
                        for (var i = 0; i < this._uiHideTweens.Length; i++)
                        {
                            this._uiHideTweens[i].PerformReverseActing();
                        }
                    }
                },
                () =>
                {
                    GameObjectHelper.SetActiveSilent(this.Canvas.gameObject, false);
                    if (null != completeAction)
                    {
                        completeAction();
                    }
                    this.IsActive = false;
                },
                isPlayTween && null != this._uiHideTweens && this._uiHideTweens.Length > 0 ? Math.Max(0, this._uiHideTweens[0].TotalTime) : 0
                , StringUtils.LinkText(UIName.ToString(), "DelayClose"));

            // Set at once as well, so callers see the view as inactive while the hide tween still
            // plays.
            this.IsActive = false;

            // Cached right away, while the delayed deactivation is still pending.
            this.RecycleUIView();
        }

        /// <summary>
        /// 隐藏界面之前需要做的事情(界面特效相关)
        /// </summary>
        protected virtual void OnHide()
        {
            // Overrides should call base, or the actor and its UI3D camera stay alive.
            this.HideActor();
            Singleton<UIModel>.Instance.RemoveUI3DActorCamera(this.UIName);
            if (this.BeginnerGuideView != null && this.BeginnerGuideView.Active)
            {
                ManagerMediator.UIDynamicEffectManager.Destroy(this.BeginnerGuideView);
            }
            this.BeginnerGuideView = null;
        }

        [Serializable]
        public class UIActorGroupList
        {
            public List<TweenGroup> UIActorGroups = new List<TweenGroup>();

            public void Clear()
            {
                UIActorGroups.Clear();
            }
        }

        [NonSerialized]
        public List<UIActorGroupList> UIActorGroups;

        public void RefreshUIActorGroup(TweenGroup newGroup = null)
        {
            // 状态检测
            if (this.UIActorGroups == null)
            {
                this.UIActorGroups = new List<UIActorGroupList>();
                // Three slots, so a type whose integer value is 3 or more is logged and ignored.
                for (int i = 0; i < 3; ++i)
                {
                    this.UIActorGroups.Add(null);
                }
            }

            // When newGroup is given, it is added to the slot of its type after the type range
            // check; the other groups are kept and the children are not rescanned.
            if (null != newGroup)
            {
                if ((int)newGroup.UiActorGroupType < 0 || (int)newGroup.UiActorGroupType >= this.UIActorGroups.Count)
                {
                    LogManager.LogError("The ui dynamic effect type is ", newGroup.UiActorGroupType,
                        ", gameObject is ",
                        newGroup.name);
                    return;
                }
                if (this.UIActorGroups[(int)newGroup.UiActorGroupType] == null)
                {
                    this.UIActorGroups[(int)newGroup.UiActorGroupType] = new UIActorGroupList();
                }

                this.UIActorGroups[(int)newGroup.UiActorGroupType].UIActorGroups.Add(newGroup);
                return;
            }

            // A full rescan clears every list but keeps the list objects. Groups added earlier
            // through newGroup are lost unless they are children of this view.
            foreach (var item in this.UIActorGroups)
            {
                if (item != null)
                {
                    item.Clear();
                }
            }

            // Passing true includes groups on inactive children.
            var uIActorGroups = GetComponentsInChildren<TweenGroup>(true);
            if (uIActorGroups == null)
                return;

            foreach (var group in uIActorGroups)
            {
                if (null == group)
                {
                    continue;
                }

                if ((int)group.UiActorGroupType < 0 || (int)group.UiActorGroupType >= this.UIActorGroups.Count)
                {
                    LogManager.LogError("The ui dynamic effect type is ", group.UiActorGroupType, ", gameObject is ",
                       group.name);
                    continue;
                }
                if (this.UIActorGroups[(int)group.UiActorGroupType] == null)
                {
                    this.UIActorGroups[(int)group.UiActorGroupType] = new UIActorGroupList();
                }
                this.UIActorGroups[(int)group.UiActorGroupType].UIActorGroups.Add(group);
            }
        }

        public void PerformUIActorGroup(UIActorGroupType uiActorGroupType = UIActorGroupType.Default, bool isReverse = false)
        {
            // An unknown type or empty slot returns silently.
            if (null == UIActorGroups || (int)uiActorGroupType < 0 || (int)uiActorGroupType >= this.UIActorGroups.Count ||
                this.UIActorGroups[(int)uiActorGroupType] == null ||
                this.UIActorGroups[(int)uiActorGroupType].UIActorGroups == null)
            {
                return;
            }
            foreach (var tween in this.UIActorGroups[(int)uiActorGroupType].UIActorGroups)
            {
                if (null == tween)
                {
                    continue;
                }
                // Disabled groups are skipped here and in StopPerformUIActorGroup.
                if (!tween.enabled)
                {
                    continue;
                }
                tween.Play(isReverse);
            }
        }

        public void StopPerformUIActorGroup(UIActorGroupType uiActorGroupType = UIActorGroupType.Default)
        {
            if (null == UIActorGroups || (int)uiActorGroupType < 0 || (int)uiActorGroupType >= this.UIActorGroups.Count ||
                this.UIActorGroups[(int)uiActorGroupType] == null ||
                this.UIActorGroups[(int)uiActorGroupType].UIActorGroups == null)
            {
                return;
            }
            foreach (var tween in this.UIActorGroups[(int)uiActorGroupType].UIActorGroups)
            {
                if (null == tween)
                {
                    continue;
                }
                if (!tween.enabled)
                {
                    continue;
                }
                tween.StopPlay();
            }
        }

        public float GetUIActorGroupTime(UIActorGroupType uiActorGroupType = UIActorGroupType.Default)
        {
            if (null == UIActorGroups || (int)uiActorGroupType < 0 || (int)uiActorGroupType >= this.UIActorGroups.Count ||
                this.UIActorGroups[(int)uiActorGroupType] == null ||
                this.UIActorGroups[(int)uiActorGroupType].UIActorGroups == null)
            {
                return 0f;
            }
            float result = 0f;
            foreach (var tween in this.UIActorGroups[(int)uiActorGroupType].UIActorGroups)
            {
                if (null == tween)
                {
                    continue;
                }

                // The longest TimeInSeconds wins, and disabled groups count too. Example: groups
                // of 0.5 s and 1.2 s give 1.2; no groups gives 0.
                result = Math.Max(result, tween.TimeInSeconds);
            }

            return result;
        }

        public void OnClick(GameObject go, PointerEventData eventData)
        {
            // Dispatches the clicked object's EventTriggerListener, or null if it has none.
            this.OnClickSignal.Dispatch(go.GetComponent<EventTriggerListener>());
        }

        protected virtual bool NeedShowCurrencyTiaoInUIView()
        {
            return true;
        }

        /// <summary>
        /// 初始化3D UI
        /// </summary>
        public void InitUIActor()
        {
            var rawImage = this.GetActorShow();

            if (null != rawImage)
            {
                GameObjectHelper.SetActiveSilent(rawImage.gameObject, true);
                // Reuses the screen camera's texture; no actor is created here.
                rawImage.texture = UI3DRenderTexture;
            }
        }

        /// <summary>
        /// 创建3D显示人物
        /// </summary>
        public IEnumerator ShowUI3DActorAsync(Transform transformData, int modelId)
        {
            // Any previous actor is destroyed first, so a screen shows at most one actor.
            if (null != this.ActorController)
            {
                ManagerMediator.ActorObjectManager.DestroyObjectImmediately(this.ActorController);
                this.ActorController = null;
            }
            var rawImage = this.GetActorShow();
            if (null == rawImage)
            {
                LogManager.LogError("没有找到RawImage");
                yield break;
            }
            this.ActorController = ManagerMediator.ActorObjectManager.CreateUI3DActor(modelId,
                Singleton<UIModel>.Instance.GetUI3DActorCamera(this.UIName), new TransformHelper.TransformData(transformData));
            // Waits for the actor to load from the preloaded UI pool at high priority.
            yield return this.ActorController.InstantiateAsync(true, ManagerMediator.UIModelPreloadedPrefabPoolManager, PrefabPoolManager.PrefabPriority.High);

            // The texture is assigned and the RawImage activated only after loading, so an empty
            // image is not shown while the model loads.
            rawImage.texture = UI3DRenderTexture;
            GameObjectHelper.SetActiveSilent(rawImage.gameObject, true);
        }

        /// <summary>
        /// 创建3D显示人物
        /// </summary>
        /// <param name="transformData"></param>
        /// <param name="prefabResourcePath">如"com.bribevex/Prefabs/Actor/Heros/250_isabella.prefab", 不需要带type。</param>
        /// <returns></returns>
        public IEnumerator ShowUI3DActorAsync(Transform transformData, string prefabResourcePath)
        {
            // Same flow as the model id overload, but the actor is created from a prefab path.
            if (null != this.ActorController)
            {
                ManagerMediator.ActorObjectManager.DestroyObjectImmediately(this.ActorController);
                this.ActorController = null;
            }
            var rawImage = this.GetActorShow();
            if (null == rawImage)
            {
                LogManager.LogError("没有找到RawImage");
                yield break;
            }
            this.ActorController = ManagerMediator.ActorObjectManager.CreateUI3DActor(prefabResourcePath,
                Singleton<UIModel>.Instance.GetUI3DActorCamera(this.UIName), new TransformHelper.TransformData(transformData));
            yield return this.ActorController.InstantiateAsync(
                true, ManagerMediator.UIModelPreloadedPrefabPoolManager, PrefabPoolManager.PrefabPriority.High);
            rawImage.texture = UI3DRenderTexture;
            GameObjectHelper.SetActiveSilent(rawImage.gameObject, true);
        }

        /// <summary>
        /// Filled on the first Show or Hide and reused after that.
        /// </summary>
        [NonSerialized]
        private UIShowTween[] _uiShowTweens;
        [NonSerialized]
        private UIHideTween[] _uiHideTweens;

        /// <summary>
        /// 显示UI创建的人物
        /// </summary>
        protected IActorController ActorController;

        public void HideActor()
        {
            if (null != ActorController)
            {
                ManagerMediator.ActorObjectManager.DestroyObjectImmediately(ActorController);
                ActorController = null;
            }
            var rawImage = this.GetActorShow();
            if (null != rawImage)
            {
                rawImage.texture = null;
                GameObjectHelper.SetActiveSilent(rawImage.gameObject, false);
                // The camera is removed here only when a RawImage exists; OnHide removes it again
                // in any case.
                Singleton<UIModel>.Instance.RemoveUI3DActorCamera(this.UIName);
            }
        }

        /// <summary>
        /// 界面参数
        /// </summary>
        public class ShowParam
        {
            /// <summary>
            /// Never null: a null array becomes an empty list.
            /// </summary>
            private readonly List<object> _params;

            public ShowParam() : this(null)
            {
            }

            public ShowParam(object[] param)
            {
                if (param == null)
                {
                    _params = new List<object>();
                    return;
                }
                _params = ContainerUtils.ToList<object>(param, null);
            }

            public bool IsTargetType<T>(int index)
            {
                // The list is indexed directly, so an index outside 0..Count-1 throws
                // ArgumentOutOfRangeException, and a null entry gives false.
                return _params[index] is T;
            }

            public T GetParam<T>(int index = 0) => GetParam(index, default(T));

            public T GetParam<T>(int index, T defaultValue)
            {
                if (index >= 0 && index < _params.Count)
                {
                    // An explicit cast, so a stored value of another type throws
                    // InvalidCastException; IsTargetType can check first. Out-of-range indexes
                    // return defaultValue.
                    return (T)_params[index];
                }
                return defaultValue;
            }

            public void SetParam<T>(int index, T value)
            {
                // Negative indexes are ignored without error.
                if (index < 0)
                {
                    return;
                }
                if (index < _params.Count)
                {
                    _params[index] = value;
                    return;
                }
                // Grows the list to index + 1 entries, passing a factory that returns value.
                // Example: with 2 params, SetParam(4, x) asks for size 5.
                ContainerUtils.Resize<object>(_params, index + 1, () => value);
            }
        }
    }
}
