// Replacement for StrangeIoC (strange.extensions.command.api): ICommandBinder and ICommandBinding, signal-to-command bindings.
namespace strange.extensions.command.api
{
    /// <summary>
    /// Binds a signal instance to commands: each dispatch runs new command instances.
    /// </summary>
    public interface ICommandBinder
    {
        ICommandBinding Bind(object signal);
    }

    public interface ICommandBinding
    {
        /// <summary>
        /// Adds a command type; several run in the order they were added.
        /// </summary>
        ICommandBinding To<T>() where T : impl.Command;

        /// <summary>
        /// The binding is dropped when the signal is dispatched the first time.
        /// </summary>
        ICommandBinding Once();
    }
}
