using OblaLio.Api.V23;
using OblaLio.Api.V23.Unsupported;

namespace OblaLio.Api.V23.Scripting.Selection
{
	/// <summary>
	/// Represents an edge.
	/// </summary>
	public interface IEdgeItem : ICurveItem
	{
		/// <summary>
		/// Returns whether or not this edge is smooth (shared between tangent faces).
		/// Throws an exception if the underlying edge is inaccessible due to hidden/invisible selection items.
		/// </summary>
		bool IsSmooth { get; }

		/// <summary>
		/// Returns whether or not this edge is concave.
		/// Throws an exception if the underlying edge is inaccessible due to hidden/invisible selection items.
		/// </summary>
		bool IsConcave { get; }

		/// <summary>
		/// Represents a selection of the faces to which this edge belongs.
		/// Throws an exception if the underlying edge is inaccessible due to hidden/invisible selection items.
		/// </summary>
		IFaceSelection Faces { get; }

		/// <summary>
		/// Represents an edge derived from this item.
		/// Throws an exception if the underlying edge is inaccessible due to hidden/invisible selection items.
		/// </summary>
		IDesignEdge Edge { get; }

		/// <summary>
		/// Represents the body that owns the edge of this selection.
		/// Throws an exception if the underlying body is inaccessible due to hidden/invisible selection items.
		/// </summary>
		IBodyItem Parent { get; }
	}
}
