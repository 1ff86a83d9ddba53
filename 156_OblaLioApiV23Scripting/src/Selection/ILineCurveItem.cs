using OblaLio.Api.V23;
using OblaLio.Api.V23.Geometry;
using OblaLio.Api.V23.Unsupported;

namespace OblaLio.Api.V23.Scripting.Selection
{
	/// <summary>
	/// Represents a Line curve.
	/// </summary>
	public interface ILineCurveItem : ICurveItem
	{
		/// <summary>
		/// Represents the line derived from this selection.
		/// Throws an exception if the underlying shape is inaccessible due to hidden/invisible selection items.
		/// </summary>
		Line Line { get; }

		/// <summary>
		/// Represents the origin of this line.
		/// Throws an exception if the underlying shape is inaccessible due to hidden/invisible selection items.
		/// </summary>
		Point Origin { get; }

		/// <summary>
		/// Represents the direction of this line.
		/// Throws an exception if the underlying shape is inaccessible due to hidden/invisible selection items.
		/// </summary>
		Direction Direction { get; }

		/// <summary>
		/// Determine whether the given direction is parallel to the direction of this line
		/// If the direction is opposite, then still considered parallel.
		/// Throws an exception if the underlying shape is inaccessible due to hidden/invisible selection items.
		/// </summary>
		/// <param name="direction">The direction to compare</param>
		/// <returns>True if the direction is parallel to the direction of this line</returns>
		bool IsParallel(Direction direction);

		/// <summary>
		/// Determine whether the given direction is perpendicular to the direction of this line
		/// Throws an exception if the underlying shape is inaccessible due to hidden/invisible selection items.
		/// </summary>
		/// <param name="direction">The direction to compare</param>
		/// <returns>True if the direction is perpendicular to the direction of this line</returns>
		bool IsPerpendicular(Direction direction);

		/// <summary>
		/// Get the angle between this line and another line.
		/// Throws an exception if the underlying shape is inaccessible due to hidden/invisible selection items.
		/// </summary>
		/// <param name="line">The second line</param>
		/// <returns>The angle between the two lines in degrees</returns>
		double GetAngleBetween(Line line);
	}
}
