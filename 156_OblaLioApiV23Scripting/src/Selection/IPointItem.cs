using OblaLio.Api.V23;
using OblaLio.Api.V23.Geometry;
using OblaLio.Api.V23.Unsupported;

namespace OblaLio.Api.V23.Scripting.Selection
{
	/// <summary>
	/// Represents a vertex.
	/// </summary>
	public interface IPointItem : ISelectionItem
	{
		/// <summary>
		/// Represents a point derived from this selection.
		/// Throws an exception if the underlying shape is inaccessible due to hidden/invisible selection items.
		/// </summary>
		Point Point { get; }
	}
}
