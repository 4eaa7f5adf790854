using System;

/// <summary>
/// A class tagged with this attribute will get automatically mapped to its Mediator.
/// </summary>
[AttributeUsage (AttributeTargets.Class, AllowMultiple = true, Inherited = true)]
public class MediatedBy : Attribute
{
	/// <summary>
	/// AllowMultiple lets one view list several mediators, one attribute each.
	/// </summary>
	public MediatedBy (Type t) { MediatorType = t; }
	public Type MediatorType { get; set; }
}
