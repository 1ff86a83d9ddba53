using System;
using OblaLio.Api.V23;
using OblaLio.Api.V23.Unsupported;

namespace OblaLio.Api.V23.Scripting.Selection
{
	/// <summary>
	/// Represents a single item from a selection.
	/// </summary>
	public interface ISelectionItem : ISelection, ISelectionItemBase
	{
		/// <summary>
		/// Represents the specific object referenced by this selection item.
		/// Throws an exception if the object is inaccessible due to hidden/invisible selection items.
		/// </summary>
		IDocObject Object { get; }
	}
}
