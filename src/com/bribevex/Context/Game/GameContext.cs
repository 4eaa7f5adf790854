/*
 * Sets up the game's dependency-injection context and the persistent root object that drives it
 * every frame. GameRoot's Awake starts a coroutine that initializes the common and SDK managers,
 * attaches their ticks to its update events, and then creates a GameContext. GameContext maps the
 * game bindings and, once started, dispatches GameStartSignal; GameStartCommand is the start
 * command handed to those bindings. That command starts the UI and feature sub-contexts,
 * initializes every model singleton, and subscribes ticks and app-activity handlers to GameRoot's
 * events. It then waits for channel data and the red-packet manager before initializing activity
 * messages.
 */
using System;
using System.Collections;
using UnityEngine;
using strange.extensions.command.impl;
using strange.extensions.context.api;
using strange.extensions.injector.api;
using strange.extensions.signal.impl;
using com.bribevex.Common;
using com.bribevex.ChannelSDK;
using com.bribevex.Context.UI;
using com.bribevex.Context.Game.Activity;
using com.bribevex.Context.Game.Brick;
using com.bribevex.Context.Game.GuangBo;
using com.bribevex.Context.Game.Login;
using com.bribevex.Context.Game.Player;
using com.bribevex.Context.Game.Scene;
using com.bribevex.SDK;
using com.bribevex.SDK.Audio;
using com.bribevex.SDK.RedPacket;
using com.bribevex.SDK.UI;

namespace com.bribevex.Context.Game {
    /// <summary>
    /// Base for game commands that need both the game model and the service; the two are filled by
    /// injection before Execute runs.
    /// </summary>
    public abstract class GameBaseCommand : CommandBase {
        [Inject]
        public GameModel Model { get; set; }

        [Inject]
        public IGSService Service { get; set; }
    }

    public class GameStartCommand : Command {
        [Inject(ContextKeys.CONTEXT_VIEW)]
        public GameObject ContextView { get; set; }

        /// <summary>
        /// Runs the setup as a coroutine on a static runner, so Execute returns at once and the
        /// work is spread over several frames.
        /// </summary>
        public override void Execute() {
            ContextEntranceUtils.StaticStartCoroutine(InitContextAsync());
        }

        IEnumerator InitContextAsync() {
            yield return null;
            // The managers are bound cross-context before any sub-context starts, so the contexts
            // started below can inject them.
            InjectionBinder.Bind<CommonManager>().ToValue(Singleton<CommonManager>.Instance).ToSingleton().CrossContext();
            InjectionBinder.Bind<UnitySDKManager>().ToValue(UnitySingletonPersistent<UnitySDKManager>.Instance).ToSingleton().CrossContext();
            // The UI context gets no parent and no model, unlike the feature contexts, which are
            // parented under this context's view with their own model singleton.
            ContextUtils.StartContext<UIRoot>(null, null);
            ContextUtils.StartContext<GuangBoRoot>(ContextView.transform, Singleton<GuangBoModel>.Instance);
            ContextUtils.StartContext<ActivityRoot>(ContextView.transform, Singleton<ActivityModel>.Instance);
            ContextUtils.StartContext<LoginRoot>(ContextView.transform, Singleton<LoginModel>.Instance);
            ContextUtils.StartContext<PlayerRoot>(ContextView.transform, Singleton<PlayerModel>.Instance);
            ContextUtils.StartContext<SceneRoot>(ContextView.transform, Singleton<SceneModel>.Instance);
            ContextUtils.StartContext<BrickRoot>(ContextView.transform, Singleton<BrickModel>.Instance);
            ManagerMediator.GameRecord.RoleId = 1L;
            yield return null;
            // Each model runs Init and then OnLoadData. An exception in one model is logged and
            // the loop moves on, so a single failing model does not stop the rest.
            foreach (IModelSingleton model in ContextUtils.AllModelSingletons) {
                try {
                    model.Init();
                    model.OnLoadData();
                }
                catch (Exception e) {
                    LogManager.LogException(e);
                }
            }
            // These ticks are subscribed only after the init loop, so the first tick reaches
            // models that have already run Init.
            GameRoot.Instance.UpdateEvent += Singleton<UIModel>.Instance.Tick;
            GameRoot.Instance.UpdateEvent += ContextUtils.TickModel;
            // Broadcast stop and play are tied to app background and foreground only when the app
            // config does not report the next version.
            if (!ConfigManager.AppInfoConfig.IsNextVersion()) {
                GameRoot.Instance.WhenAppInactive += Singleton<GuangBoModel>.Instance.StopGuangBo;
                GameRoot.Instance.WhenAppActive += Singleton<GuangBoModel>.Instance.PlayGuangBo;
            }
            Singleton<CommonManager>.Instance.HttpManager.UploadLogFiles();
            // Yielding the nested coroutine keeps login setup inside this same startup sequence.
            yield return InitLoginAsync();
        }

        IEnumerator InitLoginAsync() {
            LogManager.Log("InitLoginAsync");
            // Logs are uploaded a second time here only when the system record asks for it.
            if (ManagerMediator.GameRecord.System.IsUploadLogFiles) {
                LogManager.LogDataInfo(LogManager.DaDianDefine.InitAfterHotUpdate_1);
                Singleton<CommonManager>.Instance.HttpManager.UploadLogFiles();
            }
            LogManager.Log("InitLoginAsync::UploadLogFiles end");
            yield return ChannelSDKInterfaceGlobal.FeiDouGetData();
            LogManager.Log("getdata success");
            if (!ManagerMediator.GameRecord.System.IsSoundEffectOn) {
                ManagerMediator.AudioManager.StopAudio(AudioManager.AudioSetType.Short, null);
            }
            yield return null;
            // WaitUntil re-checks the flag every frame; if the red-packet manager never reports
            // success, InitMessage is never called.
            yield return new WaitUntil(() => RedPacketManager.IsInitSuccess);
            Singleton<ActivityModel>.Instance.InitMessage();
        }
    }

    public class SendCGMessageCommand : GameBaseCommand {
        [Inject]
        public SendCGMessageCommand.CommandParam Param { get; set; }

        public override void Execute() {
        }

        /// <summary>
        /// Payload for SendCGMessageSignal: a message, a callback for the response, and two flags
        /// for skipping the minimum send interval and reconnection.
        /// </summary>
        public class CommandParam {
            public object Message;
            public Action ResponseCallback;
            public bool IgnoreMinSendMessageInterval;
            public bool IgnoreReconnect;
        }
    }

    public class GameContext : SignalMVCSContext<GameStartSignal> {
        public GameContext(MonoBehaviour view) : base(view) {
        }

        /// <summary>
        /// base.Start runs first so that bindings exist before the start signal is dispatched.
        /// </summary>
        public override IContext Start() {
            var result = base.Start();
            InjectionBinder.GetInstance<GameStartSignal>().Dispatch();
            return result;
        }

        protected override void MapBindings() {
            MapBindings<GameSignalManager, GameModel, GameStartCommand>(GameSignalManager.Instance, GameModel.Instance);
            // The service is a cross-context singleton, so GameBaseCommand's injected service
            // resolves to one shared GSService.
            InjectionBinder.Bind<IGSService>().To<GSService>().ToSingleton().CrossContext();
            CommandBinder.Bind(GameSignalManager.Instance.ServiceSignalManager.SendCGMessageSignal).To<SendCGMessageCommand>();
        }
    }

    public class GameRoot : ContextRoot<GameRoot, GameContext> {
        /// <summary>
        /// Set on the first OnApplicationQuit and never cleared.
        /// </summary>
        static bool _isApplicationQuited;

        public static bool IsApplicationQuited {
            get { return _isApplicationQuited; }
        }

        /// <summary>
        /// Update and LateUpdate pass Time.deltaTime, while FixedUpdate passes Time.fixedDeltaTime;
        /// each is skipped when it has no subscribers.
        /// </summary>
        public event Action<float> UpdateEvent;
        public event Action<float> FixedUpdateEvent;
        public event Action<float> LateUpdateEvent;
        public event Action DestroyEvent;
        public event Action WhenAppActive;
        public event Action WhenAppInactive;

        /// <summary>
        /// Registers itself as the static instance and the game entrance, survives scene loads,
        /// aims for 60 fps, keeps the screen awake, and then starts the async init.
        /// </summary>
        void Awake() {
            s_Instance = this;
            ContextEntranceUtils.Entrance = Entrance.Game;
            ContextEntranceUtils.EntranceRoot = this;
            DontDestroyOnLoad(gameObject);
            Application.targetFrameRate = 60;
            Screen.sleepTimeout = SleepTimeout.NeverSleep;
            Init();
        }

        void Update() {
            if (null == UpdateEvent)
                return;
            UpdateEvent(Time.deltaTime);
        }

        void FixedUpdate() {
            if (null == FixedUpdateEvent)
                return;
            FixedUpdateEvent(Time.fixedDeltaTime);
        }

        void LateUpdate() {
            if (null == LateUpdateEvent)
                return;
            LateUpdateEvent(Time.deltaTime);
        }

        /// <summary>
        /// Subscribers are told first, and a full garbage collection is forced afterwards.
        /// </summary>
        protected override void OnDestroy() {
            if (null != DestroyEvent) {
                DestroyEvent();
            }
            GC.Collect();
        }

        void OnApplicationPause(bool paused) {
            // Pause handling is limited to mobile, so desktop builds never fire the activity
            // events.
            if (!Application.isMobilePlatform)
                return;
            LogManager.Log("OnApplicationPause isPause " + paused);
            // Going to the background fires WhenAppInactive, coming back fires WhenAppActive.
            if (paused) {
                WhenAppInactive?.Invoke();
            }
            else {
                WhenAppActive?.Invoke();
            }
        }

        void OnApplicationFocus(bool focus) {
            if (!Application.isMobilePlatform)
                return;
            // Runs on every focus change on mobile.
            IOSNotificationManager.ResetNotification();
            Singleton<AntiAddictionManager>.Instance.Init();
        }

        void OnClickEscape() {
            UnitySingletonPersistent<PlatformDevice>.Instance.QuitApp();
        }

        /// <summary>
        /// Only the first call is logged; later calls just leave the flag true.
        /// </summary>
        void OnApplicationQuit() {
            if (!_isApplicationQuited) {
                LogManager.LogInfo("OnApplicationQuit!");
            }
            _isApplicationQuited = true;
        }

        void Init() {
            ContextEntranceUtils.StaticStartCoroutine(InitAsync());
        }

        /// <summary>
        /// If no object carries the UIRoot tag, an error is logged and the coroutine ends, so no
        /// GameContext is ever created.
        /// </summary>
        IEnumerator InitAsync() {
            Singleton<IFix.InjectFix>.Instance.Inject();
            Singleton<UIModel>.Instance.UICanvasGo = GameObject.FindWithTag(Tag.UIRoot.ToString());
            if (null == Singleton<UIModel>.Instance.UICanvasGo) {
                LogManager.LogError("无法找到UICanvasGo");
                yield break;
            }
            Singleton<LogManager>.Instance.StartWatch();
            var now = DateTime.Now.ToUniversalTime();
            // The random generator is seeded from the current UTC time, cast from a 64-bit binary
            // value down to an int.
            UnityEngine.Random.InitState((int) now.ToBinary());
            Singleton<LogManager>.Instance.PrintWatch("GameRoot:Init");
            // CommonManager must finish its own async init before the SDK manager is initialized
            // and ticks are attached.
            yield return Singleton<CommonManager>.Instance.InitAsync();
            Singleton<LogManager>.Instance.PrintWatch("CommonManager.Instance.Init");
            yield return null;
            UnitySingletonPersistent<UnitySDKManager>.Instance.Init();
            UpdateEvent += Singleton<CommonManager>.Instance.Tick;
            UpdateEvent += UnitySingletonPersistent<UnitySDKManager>.Instance.Tick;
            FixedUpdateEvent += UnitySingletonPersistent<UnitySDKManager>.Instance.FixedTick;
            UnitySingletonPersistent<InputDevice>.Instance.OnEscapeSignal.AddListener(OnClickEscape);
            yield return null;
            GameObjectHelper.TouchComponent<ClientDebug>(gameObject);
            // The context is created last, once the managers it binds as values are initialized
            // and ticking.
            s_Instance.Context = new GameContext(this);
            yield return null;
        }
    }

    public class GameModel : Singleton<GameModel> {
    }

    public class GSService : IGSService {
    }

    public class GameStartSignal : Signal {
    }

    public class ClickSignal : Signal<EventTriggerListener> {
    }

    /// <summary>
    /// Groups the game's signals into three holders; of these, only the service holder defines a
    /// signal, the one bound to SendCGMessageCommand.
    /// </summary>
    public class GameSignalManager : Singleton<GameSignalManager> {
        public readonly CommandManager CommandSignalManager = new CommandManager();

        public readonly ViewManager ViewSignalManager = new ViewManager();

        public readonly ServiceManager ServiceSignalManager = new ServiceManager();

        public class CommandManager {
        }

        public class ViewManager {
        }

        public class ServiceManager {
            public readonly Signal<SendCGMessageCommand.CommandParam> SendCGMessageSignal = new Signal<SendCGMessageCommand.CommandParam>();
        }
    }

    /// <summary>
    /// Base for game UI mediators, giving them the injected game model.
    /// </summary>
    public abstract class GameBaseUIMediator : UIMediator {
        [Inject]
        public GameModel Model { get; set; }
    }

    /// <summary>
    /// Base for game UI views, giving them the signal manager so they can reach the game's signals.
    /// </summary>
    public abstract class GameBaseUIView : UIView {
        [Inject]
        public GameSignalManager SignalManager { get; set; }
    }
}
