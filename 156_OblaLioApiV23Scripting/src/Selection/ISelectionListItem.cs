using System.Collections.Generic;
using OblaLio.Api.V23;
using OblaLio.Api.V23.Unsupported;

namespace OblaLio.Api.V23.Scripting.Selection
{
	/// <summary>
	/// Represents a list of IDocObjects of the same geometry type. eg. Loops which contains only edges.
	/// </summary>
	public interface ISelectionListItem : ISelection, ISelectionItemBase
	{
		/// <summary>
		/// Represents the specific objects referenced by this selection item.
		/// Throws an exception if the objects are inaccessible due to hidden/invisible selection items.
		/// </summary>
		ICollection<IDocObject> Objects { get; }
	}
}
