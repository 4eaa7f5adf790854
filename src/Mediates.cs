using System;


/// <summary>
/// A Mediator should be considered paired to its View. This indicates which view.
/// </summary>
[AttributeUsage (AttributeTargets.Class, AllowMultiple = false, Inherited = true)]
public class Mediates:Attribute
{
	/// <summary>
	/// Only one is allowed per class, so a mediator names a single view type.
	/// </summary>
	public Mediates (Type t) { ViewType = t; }
	public Type ViewType { get; set; }
}
