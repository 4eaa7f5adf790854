// Replacement for StrangeIoC (strange.extensions.injector.api): IInjectionBinding, the fluent binding returned by Bind<T>().
namespace strange.extensions.injector.api
{
    /// <summary>
    /// One binding. Without To/ToValue the bound type itself is created.
    /// </summary>
    public interface IInjectionBinding
    {
        /// <summary>
        /// Creates T (a new instance for each request unless ToSingleton).
        /// </summary>
        IInjectionBinding To<T>();

        /// <summary>
        /// Always answers this value.
        /// </summary>
        IInjectionBinding ToValue(object value);

        /// <summary>
        /// Creates one instance on the first request and keeps it.
        /// </summary>
        IInjectionBinding ToSingleton();

        /// <summary>
        /// Answers only [Inject(name)] points with this name.
        /// </summary>
        IInjectionBinding ToName(object name);

        /// <summary>
        /// Moves the binding to the binder shared by every context.
        /// </summary>
        IInjectionBinding CrossContext();
    }
}
