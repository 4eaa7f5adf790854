using strange.extensions.command.impl;
using strange.extensions.context.api;
using strange.extensions.context.impl;
using strange.extensions.mediation.impl;
using strange.extensions.signal.impl;
using UnityEngine;

namespace com.bribevex.Context
{
    /// <summary>
    /// Context started by its start signal: the constructor binds the context view and starts
    /// the context; Start maps the bindings and dispatches TStartSignal once.
    /// </summary>
    public class SignalMVCSContext<TStartSignal> : MVCSContext where TStartSignal : Signal, new()
    {
        public SignalMVCSContext(MonoBehaviour view)
        {
            InjectionBinder.Bind<GameObject>().ToValue(view.gameObject).ToName(ContextKeys.CONTEXT_VIEW);
            Start();
        }

        /// <summary>
        /// The start command is bound with Once (MapBindings&lt;,,&gt;), so a later dispatch of
        /// the start signal, as GameContext.Start makes, runs no command.
        /// </summary>
        public override IContext Start()
        {
            InjectionBinder.Bind<TStartSignal>().ToSingleton();
            base.Start();
            InjectionBinder.GetInstance<TStartSignal>().Dispatch();
            return this;
        }

        /// <summary>
        /// Binds the signal manager and the model for every context, and the start signal to the
        /// start command for its first dispatch only.
        /// </summary>
        protected void MapBindings<TSignalManager, TModel, TStartCommand>(TSignalManager signalManager, TModel model) where TStartCommand : Command
        {
            InjectionBinder.Bind<TSignalManager>().ToValue(signalManager).ToSingleton().CrossContext();
            InjectionBinder.Bind<TModel>().ToValue(model).ToSingleton().CrossContext();
            CommandBinder.Bind(InjectionBinder.GetInstance<TStartSignal>()).To<TStartCommand>().Once();
        }

        /// <summary>
        /// A view of type TView is injected by this context when it starts, and gets a TMediator.
        /// </summary>
        protected void BindUIView<TView, TMediator>() where TView : UIViewBase where TMediator : Mediator
        {
            UIViewBase.BindView(typeof(TView), InjectionBinder, typeof(TMediator));
        }
    }
}
