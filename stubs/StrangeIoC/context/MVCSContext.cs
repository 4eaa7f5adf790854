// Replacement for StrangeIoC (strange.extensions.context.impl): MVCSContext, a context with an injection binder and a command binder.
using strange.extensions.command.api;
using strange.extensions.context.api;
using strange.extensions.injector.api;

namespace strange.extensions.context.impl
{
    public class MVCSContext : IContext
    {
        public MVCSContext()
        {
            InjectionBinder = new global::strange.extensions.injector.impl.InjectionBinder();
            CommandBinder = new global::strange.extensions.command.impl.CommandBinder(InjectionBinder);
        }

        public IInjectionBinder InjectionBinder { get; private set; }

        public ICommandBinder CommandBinder { get; private set; }

        /// <summary>
        /// Maps the bindings.
        /// </summary>
        public virtual IContext Start()
        {
            MapBindings();
            return this;
        }

        protected virtual void MapBindings()
        {
        }
    }
}
