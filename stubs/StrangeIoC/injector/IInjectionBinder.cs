// Replacement for StrangeIoC (strange.extensions.injector.api): IInjectionBinder, the binder interface a context exposes.
using System;

namespace strange.extensions.injector.api
{
    /// <summary>
    /// Binds types to values or concrete types and fills [Inject] properties.
    /// </summary>
    public interface IInjectionBinder
    {
        /// <summary>
        /// Binds T in this binder; a new binding replaces an earlier one of the same type and name.
        /// </summary>
        IInjectionBinding Bind<T>();

        T GetInstance<T>();

        /// <summary>
        /// Fills the [Inject] properties of target, then calls its [PostConstruct] methods.
        /// </summary>
        void Inject(object target);

        /// <summary>
        /// As Inject(target), but an unnamed [Inject] property whose type is extraTypes[i] (or a
        /// base of it) gets extraValues[i] instead of a bound instance.
        /// </summary>
        void Inject(object target, Type[] extraTypes, object[] extraValues);
    }
}
