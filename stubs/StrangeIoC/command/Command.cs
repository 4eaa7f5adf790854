// Replacement for StrangeIoC (strange.extensions.command.impl): Command, the base of the commands a signal runs.
using strange.extensions.injector.api;

namespace strange.extensions.command.impl
{
    /// <summary>
    /// A new instance is made, injected and executed for each dispatch of a bound signal.
    /// </summary>
    public class Command
    {
        /// <summary>
        /// The binder of the context that bound the signal.
        /// </summary>
        public IInjectionBinder InjectionBinder { get; set; }

        public virtual void Execute()
        {
        }
    }
}
