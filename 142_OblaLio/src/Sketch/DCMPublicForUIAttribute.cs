using System;

namespace OblaLio.Sketch
{
	/// <summary>
	/// Marks a property of a DCM snap instance that the user interface may read.
	/// </summary>
	[AttributeUsage(AttributeTargets.Property)]
	public sealed class DCMPublicForUIAttribute : Attribute
	{
	}
}
