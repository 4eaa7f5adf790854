using System;
using strange.extensions.injector.api;

/// <summary>
/// Add this attribute to a class to declare a relationship with an interface to injection binder.
/// </summary>
[AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = true)]
public class Implements : Attribute
{
    /// <summary>
    /// AllowMultiple lets one class carry several of these, one per interface or name. Without a
    /// type argument, DefaultInterface stays null.
    /// </summary>
    public Implements() { }
    public Implements(InjectionBindingScope scope) { Scope = scope; }
    /// <summary>
    /// Scope falls back to SINGLE_CONTEXT when only the type is given.
    /// </summary>
    public Implements(Type t, InjectionBindingScope scope = InjectionBindingScope.SINGLE_CONTEXT) { DefaultInterface = t; Scope = scope; }
    public Implements(InjectionBindingScope scope, object name) { Scope = scope;this.Name = name; }
    public Implements(Type t, InjectionBindingScope scope, object name) { DefaultInterface = t;this.Name = name; Scope = scope; }
    public object Name { get; set; }
	public Type DefaultInterface { get; set; }
	public InjectionBindingScope Scope { get; set; }
}
