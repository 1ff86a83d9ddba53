using System;

namespace OblaLio
{
	/// <summary>
	/// Marks an undo action class whose actions an <see cref="UndoStep"/> keeps together in one run when they are
	/// added on the background loading thread.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class, Inherited = false)]
	public sealed class ContiguousUndoActionAttribute : System.Attribute
	{
	}
}
