using OblaLio.Api.V23;
using OblaLio.Api.V23.Geometry;
using OblaLio.Api.V23.Unsupported;

namespace OblaLio.Api.V23.Scripting.Selection
{
	/// <summary>
	/// Represents a face composed of a cylinder surface.
	/// </summary>
	public interface ICylinderFaceItem : IFaceItem
	{
		/// <summary>
		/// Represents a Cylinder geometry derived from this face.
		/// Throws an exception if the underlying face is inaccessible due to hidden/invisible selection items.
		/// </summary>
		Cylinder Cylinder { get; }

		/// <summary>
		/// Represents the origin of the cylinder.
		/// Throws an exception if the underlying face is inaccessible due to hidden/invisible selection items.
		/// </summary>
		Point Origin { get; }

		/// <summary>
		/// Represents the axis of the cylinder, whose Direction is the coaxial direction of the cylinder.
		/// Throws an exception if the underlying face is inaccessible due to hidden/invisible selection items.
		/// </summary>
		Line Axis { get; }

		/// <summary>
		/// Represents the radius of the cylinder derived from this face.
		/// Throws an exception if the underlying face is inaccessible due to hidden/invisible selection items.
		/// </summary>
		double Radius { get; }
	}
}
