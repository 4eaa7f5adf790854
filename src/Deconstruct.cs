using System;

/// <summary>
/// Tags a method on a class or interface to be considered for destruction.
/// </summary>
[AttributeUsage(AttributeTargets.Method, AllowMultiple = false, Inherited = true)]
public class Deconstruct : Attribute
{
    /// <summary>
    /// This is a marker with no data, allowed on methods only, one per method.
    /// </summary>
    public Deconstruct() { }
}
