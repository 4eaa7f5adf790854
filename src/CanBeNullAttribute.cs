/*
 * Marker attribute for a property; it carries no data.
 */
using System;

[AttributeUsage(AttributeTargets.Property, AllowMultiple = false, Inherited = true)]
public class CanBeNullAttribute : Attribute
{
    public CanBeNullAttribute() { }
}
