using System.Collections.Generic;
using OblaLio.Api.V23;
using OblaLio.Api.V23.Geometry;
using OblaLio.Api.V23.Modeler;
using OblaLio.Api.V23.Scripting;
using OblaLio.Api.V23.Scripting.Commands;
using OblaLio.Api.V23.Scripting.Selection;
using OblaLio.Api.V23.Unsupported;
using OblaLio.Scripting;
using ScriptFoundation.Source;

namespace OblaLio.Api.V23.Scripting.Selection
{
	/// <summary>
	/// Represents a selection of conical faces.
	/// </summary>
	public interface IConeSelection :  ITypedFaceSelection< IConeFaceItem, IConeSelection>
	{
		/// <summary>
		/// Represents a collection of Cone geometry derived from the faces in this selection.
		/// Throws an exception if the cones are inaccessible due to hidden/invisible selection items.
		/// </summary>
		ICollection<Cone> Cones { get; }

		/// <summary>
		/// Returns a Cone selection with radius between [min, max]
		/// </summary>
		/// <param name="min">Minimum radius</param>
		/// <param name="max">Maximum radius</param>
		/// <returns>The resulting Cone selection</returns>
		[ScriptIntellisenseCustomUsage("Filter")]
		IConeSelection FilterByRadius(double min, double? max);

		/// <summary>
		/// Returns a Cone selection with half angle between [min, max]
		/// </summary>
		/// <param name="min">Minimum half angle in radians</param>
		/// <param name="max">Maximum half angle in radians</param>
		/// <returns>The resulting Cone selection</returns>
		[ScriptIntellisenseCustomUsage("Filter")]
		IConeSelection FilterByHalfAngle(double min, double? max);

		/// <summary>
		/// Returns a Cone selection with the maximum half angle
		/// </summary>
		/// <returns>The resulting Cone selection</returns>
		[ScriptIntellisenseCustomUsage("Filter")]
		IConeSelection FilterMaxHalfAngle();

		/// <summary>
		/// Returns a Cone selection with the minimum half angle
		/// </summary>
		/// <returns>The resulting Cone selection</returns>
		[ScriptIntellisenseCustomUsage("Filter")]
		IConeSelection FilterMinHalfAngle();

		/// <summary>
		/// Returns a Cone selection of the cones on the given axis.
		/// </summary>
		/// <param name="axis">The axis to select cones on</param>
		/// <returns>The resulting Cone selection</returns>
		[ScriptIntellisenseCustomUsage("Filter")]
		IConeSelection FilterByAxis(Line axis);

		/// <summary>
		/// Returns a Cone selection with the maximum radius
		/// </summary>
		/// <returns>The resulting Cone selection</returns>
		[ScriptIntellisenseCustomUsage("Filter")]
		IConeSelection FilterMaxRadius();

		/// <summary>
		/// Returns a selection of the objects with their center within the given distance to the point
		/// </summary>
		/// <param name="center">The center point</param>
		/// <param name="distance">The distance from the center</param>
		/// <returns>The resulting selection</returns>
		[ScriptIntellisenseCustomUsage("Filter")]
		[ValueParameter("distance", ScriptValueType.Distance, double.MinValue, double.MaxValue, true, "ScriptDistance", null)]
		IConeSelection FilterByCenterDistance(Point center, double distance);

		/// <summary>
		/// Returns a Cone selection of the minimum radius
		/// </summary>
		/// <returns>The resulting Cone selection</returns>
		[ScriptIntellisenseCustomUsage("Filter")]
		IConeSelection FilterMinRadius();

		/// <summary>
		/// Returns a selection of the objects with their axis direction within the given tolerance.
		/// If the axis directions are perpendicular, the returned object are dropped in the result selection
		/// </summary>
		/// <param name="direction">The direction to check against the axis</param>
		/// <param name="tolerance">The tolerance in degree.</param>
		/// <param name="includeReverseDirection">Whether to include objects whose axis direction is the reverse of direction (or within tolerance of the reverse of the direction).  The default is true.</param>
		/// <returns>The resulting selection</returns>
		[ScriptIntellisenseCustomUsage("Filter")]
		IConeSelection FilterByAxisDirection(Direction direction, double tolerance, bool includeReverseDirection = true);
	}
}
