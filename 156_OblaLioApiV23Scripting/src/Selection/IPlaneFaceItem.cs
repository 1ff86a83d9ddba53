using OblaLio.Api.V23;
using OblaLio.Api.V23.Geometry;
using OblaLio.Api.V23.Modeler;
using OblaLio.Api.V23.Unsupported;

namespace OblaLio.Api.V23.Scripting.Selection
{
	/// <summary>
	/// Represents a face composed of a PLANE surface.
	/// </summary>
	public interface IPlaneFaceItem : IFaceItem
	{
		/// <summary>
		/// Represents a PLANE geometry derived from this face.
		/// Throws an exception if the underlying face is inaccessible due to hidden/invisible selection items.
		/// </summary>
		Plane Plane { get; }

		/// <summary>
		/// Represents an origin of the PLANE face.
		/// Throws an exception if the underlying face is inaccessible due to hidden/invisible selection items.
		/// </summary>
		Point Origin { get; }

		/// <summary>
		/// Represents a normal direction of the PLANE face.
		/// Throws an exception if the underlying face is inaccessible due to hidden/invisible selection items.
		/// </summary>
		Direction Normal { get; }
	}
}
