using System;

/// <summary>
/// Tags a method on a class or interface to be considered for post-injection construction.
/// The optional priority parameter guides execution order when multiple [PostConstruct] methods are
/// present.
/// </summary>
[AttributeUsage(AttributeTargets.Method)]
public class PostConstruct : Attribute
{
    public PostConstruct() { }
    /// <summary>
    /// priority is 0 when the parameterless constructor is used. Usage defaults give one per
    /// method.
    /// </summary>
    public PostConstruct(int p) { priority=p; }
    public int priority{get;set;}
}
