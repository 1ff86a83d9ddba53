using OblaLio.Api.V23;
using OblaLio.Api.V23.Geometry;
using OblaLio.Api.V23.Modeler;
using OblaLio.Api.V23.Unsupported;
using ScriptFoundation.Source;

namespace OblaLio.Api.V23.Scripting.Selection
{
	/// <summary>
	/// Represents a loop of edges.
	/// </summary>
	public interface ILoopItem : IEdgeSelection, ISelectionListItem
	{
		/// <summary>
		/// Represents the face to which this loop belongs.
		/// Throws an exception if the underlying loop is inaccessible due to hidden/invisible selection items.
		/// </summary>
		IFaceItem Face { get; }

		/// <summary>
		/// Represents the loop derived from this item.
		/// Throws an exception if the underlying loop is inaccessible due to hidden/invisible selection items.
		/// </summary>
		Loop Loop { get; }

		/// <summary>
		/// Represents whether or not this loop is the outer loop of the face to which it belongs.
		/// Throws an exception if the underlying loop is inaccessible due to hidden/invisible selection items.
		/// </summary>
		bool IsOuter { get; }

		/// <summary>
		/// Represents the number of edges in this loop.
		/// Throws an exception if the underlying loop is inaccessible due to hidden/invisible selection items.
		/// </summary>
		int NumberOfEdges { get; }

		/// <summary>
		/// Represents the perimeter of this loop.
		/// Throws an exception if the underlying loop is inaccessible due to hidden/invisible selection items.
		/// </summary>
		double Length { get; }
	}
}
