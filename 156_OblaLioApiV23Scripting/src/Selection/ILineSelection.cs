using System.Collections.Generic;
using OblaLio.Api.V23;
using OblaLio.Api.V23.Geometry;
using OblaLio.Api.V23.Modeler;
using OblaLio.Api.V23.Scripting;
using OblaLio.Api.V23.Scripting.Commands;
using OblaLio.Api.V23.Scripting.Selection;
using OblaLio.Api.V23.Unsupported;
using ScriptFoundation.Source;

namespace OblaLio.Api.V23.Scripting.Selection
{
	/// <summary>
	/// Represents a selection of Line curve.
	/// </summary>
	public interface ILineSelection : ITypedCurveSelection< ILineCurveItem, ILineSelection>
	{
		/// <summary>
		/// Represents a collection of the Line derived from the curves in this selection.
		/// Throws an exception if the shapes are inaccessible due to hidden/invisible selection items.
		/// </summary>
		ICollection<Line> Lines { get; }

		/// <summary>
		/// Returns a selection of the objects with their direction within the given tolerance.
		/// </summary>
		/// <param name="direction">The direction to check against the curve</param>
		/// <param name="tolerance">The tolerance in degree.</param>
		/// <param name="includeReverseDirection">Whether to include objects whose direction is the reverse of direction (or within tolerance of the reverse of the direction).  The default is true.</param>
		/// <returns>The resulting selection</returns>
		[ScriptIntellisenseCustomUsage("Filter")]
		ILineSelection FilterByDirection(Direction direction, double tolerance, bool includeReverseDirection = true);

		/// <summary>
		/// Returns a subset of the current selection containing the curves that are parallel to a given diection.
		/// </summary>
		/// <param name="direction">The direction to filter with.</param>
		/// <returns>A subset of the current selection containing the curves that are parallel to a given diection.</returns>
		[ScriptIntellisenseCustomUsage("Filter")]
		ILineSelection FilterParallel(Direction direction);

		/// <summary>
		/// Returns a subset of the current selection containing the curves that are perpendicular to the direction.
		/// </summary>
		/// <param name="direction">The direction to filter with.</param>
		/// <returns>A subset of the current selection containing the curves that are perpendicular to the direction.</returns>
		[ScriptIntellisenseCustomUsage("Filter")]
		ILineSelection FilterPerpendicular(Direction direction);
	}
}
