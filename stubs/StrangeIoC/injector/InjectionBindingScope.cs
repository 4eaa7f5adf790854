// Replacement for StrangeIoC (strange.extensions.injector.api): InjectionBindingScope.
namespace strange.extensions.injector.api
{
    public enum InjectionBindingScope
    {
        SINGLE_CONTEXT,
        CROSS_CONTEXT,
    }
}
