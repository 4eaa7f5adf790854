using System;

/// <summary>
/// An interface should have this attribute by default.
/// It tells the binder that this type should be implemented for this interface.
/// </summary>
[AttributeUsage(AttributeTargets.Interface, AllowMultiple = false, Inherited = true)]
public class ImplementedBy : Attribute
{
    /// <summary>
    /// Only one is allowed per interface, and it is inherited. Scope falls back to SINGLE_CONTEXT
    /// when only the type is given.
    /// </summary>
    public ImplementedBy(Type t, strange.extensions.injector.api.InjectionBindingScope scope  = strange.extensions.injector.api.InjectionBindingScope.SINGLE_CONTEXT) { DefaultType = t; Scope = scope; }
    public Type DefaultType {get;set;}
    public strange.extensions.injector.api.InjectionBindingScope Scope {get;set;}
}
