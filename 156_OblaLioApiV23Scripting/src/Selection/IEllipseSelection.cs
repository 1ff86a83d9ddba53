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
	/// Represents a selection of Ellipse curve.
	/// </summary>
	public interface IEllipseSelection : ITypedCurveSelection< IEllipseCurveItem, IEllipseSelection>
	{
		/// <summary>
		/// Represents a collection of the ellipse derived from the curves in this selection.
		/// Throws an exception if the shapes are inaccessible due to hidden/invisible selection items.
		/// </summary>
		ICollection<Ellipse> Ellipsis { get; }

		/// <summary>
		/// Returns a Ellipse selection within the given radius range.
		/// </summary>
		/// <param name="minMinorRadius">minimum minor radius</param>
		/// <param name="maxMinorRadius">maximum minor radius</param>
		/// <param name="minMajorRadius">minimum major radius</param>
		/// <param name="maxMajorRadius">maximum major radius</param>
		/// <returns>The resulting Ellipse selection</returns>
		[ScriptIntellisenseCustomUsage("Filter")]
		IEllipseSelection FilterByRadius(double minMinorRadius, double? maxMinorRadius, double minMajorRadius, double? maxMajorRadius);

		/// <summary>
		/// Returns a Ellipse selection with the maximum radius
		/// </summary>
		/// <returns>The resulting Ellipse selection</returns>
		[ScriptIntellisenseCustomUsage("Filter")]
		IEllipseSelection FilterMaxRadius();

		/// <summary>
		/// Returns a Ellipse selection of the minimum radius
		/// </summary>
		/// <returns>The resulting Ellipse selection</returns>
		[ScriptIntellisenseCustomUsage("Filter")]
		IEllipseSelection FilterMinRadius();

		/// <summary>
		/// Returns a selection of the objects with their direction within the given tolerance
		/// </summary>
		/// <param name="direction">The direction to check against the curve</param>
		/// <param name="tolerance">The tolerance in degree.</param>
		/// <param name="includeReverseDirection">Whether to include objects whose normal direction is the reverse of direction (or within tolerance of the reverse of the direction).  The default is true.</param>
		/// <returns>The resulting selection</returns>
		[ScriptIntellisenseCustomUsage("Filter")]
		IEllipseSelection FilterByNormalDirection(Direction direction, double tolerance, bool includeReverseDirection = true);

		/// <summary>
		/// Filter all by point within certain distance
		/// </summary>
		/// <param name="center">center point</param>
		/// <param name="distance">select all within this distance to center point</param>
		/// <returns>filtered collection of ellipses</returns>
		[ScriptIntellisenseCustomUsage("Filter")]
		[ValueParameter("distance", ScriptValueType.Distance, double.MinValue, double.MaxValue, true, "ScriptDistance", null)]
		IEllipseSelection FilterByCenterDistance(Point center, double distance);
	}
}
