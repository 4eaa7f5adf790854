// Replacement for StrangeIoC (strange.extensions.context.api): IContext and ContextKeys.
namespace strange.extensions.context.api
{
    public interface IContext
    {
        IContext Start();
    }

    /// <summary>
    /// Names of the bindings every context makes.
    /// </summary>
    public enum ContextKeys
    {
        /// <summary>
        /// The GameObject of the behaviour that created the context.
        /// </summary>
        CONTEXT_VIEW,
    }
}
