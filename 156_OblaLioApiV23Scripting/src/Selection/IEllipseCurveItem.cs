using OblaLio.Api.V23;
using OblaLio.Api.V23.Geometry;
using OblaLio.Api.V23.Modeler;
using OblaLio.Api.V23.Unsupported;

namespace OblaLio.Api.V23.Scripting.Selection
{
	/// <summary>
	/// Represents a Ellipse curve.
	/// </summary>
	public interface IEllipseCurveItem : ICurveItem
	{
		/// <summary>
		/// Represents the ellipse derived from this selection.
		/// Throws an exception if the underlying shape is inaccessible due to hidden/invisible selection items.
		/// </summary>
		Ellipse Ellipse { get; }

		/// <summary>
		/// Represents the origin of this ellipse.
		/// Throws an exception if the underlying shape is inaccessible due to hidden/invisible selection items.
		/// </summary>
		Point Origin { get; }

		/// <summary>
		/// Represents the minor radius of this ellipse.
		/// Throws an exception if the underlying shape is inaccessible due to hidden/invisible selection items.
		/// </summary>
		double MinorRadius { get; }

		/// <summary>
		/// Represents the major radius of this ellipse.
		/// Throws an exception if the underlying shape is inaccessible due to hidden/invisible selection items.
		/// </summary>
		double MajorRadius { get; }
	
		/// <summary>
		/// Represents the axis origin and normal direction to the plane.
		/// Throws an exception if the underlying shape is inaccessible due to hidden/invisible selection items.
		/// </summary>
		Line Axis { get; }

		/// <summary>
		/// Represents the underlying plane of ellipse.
		/// Throws an exception if the underlying shape is inaccessible due to hidden/invisible selection items.
		/// </summary>
		Plane Plane { get; }

		/// <summary>
		/// Represents the normal direction of this ellipse.
		/// Throws an exception if the underlying shape is inaccessible due to hidden/invisible selection items.
		/// </summary>
		Direction Direction { get; }
	}
}
