using System;

/// <summary>
/// Tag an injection point for the injector to fill.
/// </summary>
[AttributeUsage(AttributeTargets.Property, AllowMultiple = false, Inherited = true)]
public class Inject : Attribute
{
    /// <summary>
    /// Without an argument, name stays null and canBeNull is false.
    /// </summary>
    public Inject() { }
    public Inject(object n) { name = n; }
    public object name{get;set;}
    public bool canBeNull{get;set;}
}
