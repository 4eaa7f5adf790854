using System;

/// <summary>
/// A standard tag to indicate that injections for this binding point require a Name.
/// </summary>
[AttributeUsage(AttributeTargets.Parameter, AllowMultiple = false, Inherited = false)]
public class Name : Attribute
{
    /// <summary>
    /// This is allowed only on parameters and, unlike the others, is not inherited.
    /// </summary>
    public  Name(object n) { name = n; }
    public object name{get;set;}
}
