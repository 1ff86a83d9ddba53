using System;

namespace OblaLio.Api.V18.Scripting.Selection
{
	/// <summary>
	/// Thrown when a selection is made of nothing, or of an object that has been deleted (as V17's
	/// and V23's scripting write it).
	/// </summary>
	internal class EmptySelectionException : Exception
	{
		internal EmptySelectionException(IDocObject docObject) : base("Empty selection, trying to select a deleted object.")
		{
		}

		internal EmptySelectionException() : base("Empty selection, unable to select object.")
		{
		}
	}
}
