/*
 * Sets up the UI context, a StrangeIoC signal-command context started by UIStartSignal. Its
 * MapBindings ties each signal on the shared UISignalManager singleton to the command that handles
 * it, and pairs the message-box views with their mediators. UIRoot is the scene component that
 * builds this context in Awake and keeps itself alive across scene loads.
 */
using com.bribevex.Common;
using UnityEngine;

namespace com.bribevex.Context.UI
{
    public class UIContext : SignalMVCSContext<UIStartSignal>
    {
        public UIContext(MonoBehaviour view) : base(view)
        {       
        }
        
        protected override void MapBindings()
        {
            // The signal manager and model are passed as the existing singleton instances rather
            // than new ones, so signals dispatched on Singleton<UISignalManager>.Instance
            // elsewhere reach these bindings.
            MapBindings<UISignalManager, UIModel, UIStartCommand>(Singleton<UISignalManager>.Instance, Singleton<UIModel>.Instance);
            
            // In StrangeIoC, each dispatch of a bound signal runs a new instance of the named
            // command, which can receive the signal's arguments by injection.
            CommandBinder.Bind(Singleton<UISignalManager>.Instance.OpenUISignal).To<OpenUICommand>();
            CommandBinder.Bind(Singleton<UISignalManager>.Instance.BackOpenFormerUIsSignal).To<BackOpenFormerUIsCommand>();
            CommandBinder.Bind(Singleton<UISignalManager>.Instance.CloseUISignal).To<CloseUICommand>();
            CommandBinder.Bind(Singleton<UISignalManager>.Instance.CloseUIAndPromptSignal).To<CloseUIAndPromptCommand>();
            CommandBinder.Bind(Singleton<UISignalManager>.Instance.CloseAllUIBeforeChangeSceneSignal).To<CloseAllUIBeforeChangeSceneCommand>();
            CommandBinder.Bind(Singleton<UISignalManager>.Instance.ShowPromptSignal).To<ShowPromptCommand>();
            CommandBinder.Bind(Singleton<UISignalManager>.Instance.ShowHideAllUISignal).To<ShowHideAllUICommand>();
            CommandBinder.Bind(Singleton<UISignalManager>.Instance.QiPaoSignal).To<Game.UI.QiPaoCommand>();
            
            CommandBinder.Bind(Singleton<UISignalManager>.Instance.OpenMessageBoxSignal).To<OpenMessageBoxCommand>();
            
            CommandBinder.Bind(Singleton<UISignalManager>.Instance.ReturnToMainUISignal).To<ReturnToMainUICommand>();
            
            CommandBinder.Bind(Singleton<UISignalManager>.Instance.ShowUI3DActorSignal).To<ShowUI3DActorCommand>();
            CommandBinder.Bind(Singleton<UISignalManager>.Instance.HideUI3DActorSignal).To<HideUI3DActorCommand>();
            
            CommandBinder.Bind(Singleton<UISignalManager>.Instance.AddExpPromptSignal).To<AddExpPromptCommand>();
            
            CommandBinder.Bind(Singleton<UISignalManager>.Instance.ZhanLiChangePromptSignal).To<ZhanLiChangePromptCommand>();
            
            CommandBinder.Bind(Singleton<UISignalManager>.Instance.ShowOrHideSceneBackgroundSignal).To<ShowOrHideSceneBackgroundCommand>();
            
            // Each message-box view type is paired with its own mediator.
            BindUIView<MessageBoxUIView, MessageBoxUIMediator>();
            BindUIView<MessageBox1UIView, MessageBox1UIMediator>();
            BindUIView<MessageBox2UIView, MessageBox2UIMediator>();
            BindUIView<MessageBox3UIView, MessageBox3UIMediator>();
            BindUIView<MessageTextBoxUIView, MessageTextBoxUIMediator>();
            BindUIView<MessageBoxBuyUIView, MessageBoxBuyUIMediator>();
            BindUIView<MessageBoxConnectionUIView, MessageBoxConnectionUIMediator>();

        }
    }
    
    public class UIRoot : ContextRoot<UIRoot, UIContext>
    {
        private void Awake()
        {
            
            // The static instance is stored before the context is built, so it is already set
            // while the UIContext constructor runs.
            s_Instance = this;

            Context = new UIContext(this);
            
            // Keeps the root, and the context held in its Context property, from being destroyed
            // when a new scene loads.
            DontDestroyOnLoad(this);
        }   
    }
}
