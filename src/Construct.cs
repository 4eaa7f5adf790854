using System;

/// <summary>
/// Tags a constructor to be considered for construction.
/// </summary>
[AttributeUsage(AttributeTargets.Constructor, AllowMultiple = false, Inherited = true)]
public class Construct : Attribute
{
	/// <summary>
	/// This is a marker with no data, allowed on constructors only, one per constructor.
	/// </summary>
	public Construct () { }
}
