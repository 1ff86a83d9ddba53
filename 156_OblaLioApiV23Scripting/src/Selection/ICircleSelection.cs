using System.Collections.Generic;
using System.Linq;
using ScriptFoundation.Source;
using OblaLio.Api.V23.Geometry;
using OblaLio.Api.V23.Unsupported;
using OblaLio.Commands;
using OblaLio.Scripting;

namespace OblaLio.Api.V23.Scripting.Selection
{
    /// <summary>
    /// ISelection of zero or more ISelectionItems
    /// </summary>
    public interface ICircleSelection : ITypedCurveSelection<ICircleCurveItem, ICircleSelection>
    {
        /// <summary> Returns a list of Circles contained in the selection if this selection contains circles </summary>
        ICollection<Circle> Circles { get; }

        /// <summary> Select circles by min/max radius </summary>
        /// <param name="min"> Minimum radius </param>
        /// <param name="max"> Maximum radius </param>
        /// <returns>Selection of all circles matching criteria.</returns>
        [ScriptIntellisenseCustomUsage("Filter")]
        ICircleSelection FilterByRadius(double min, double? max);

        /// <summary> Select circles with max radius </summary>
        /// <returns>Selection of all circles matching criteria.</returns>
        [ScriptIntellisenseCustomUsage("Filter")]
        ICircleSelection FilterMaxRadius();

        /// <summary> Select circles with min radius </summary>
        /// <returns>Selection of all circles matching criteria.</returns>
        [ScriptIntellisenseCustomUsage("Filter")]
        ICircleSelection FilterMinRadius();

        /// <summary> Select circles with  the specified normal direction and tolerance </summary>
        /// <param name="direction"> <see cref="OblaLio.Api.V23.Geometry.Direction"/> </param>
        /// <param name="tolerance"> <see cref="double" /> </param>
        /// <param name="includeReverseDirection"> <see cref="bool" /> </param>
        /// <returns>Selection of all circles matching criteria. </returns>
        [ScriptIntellisenseCustomUsage("Filter")]
        ICircleSelection FilterByNormalDirection(Direction direction, double tolerance, bool includeReverseDirection = true);

        /// <summary> Select circles with a center this distance from the same center </summary>
        /// <param name="center"> <see cref="Point" /> </param>
        /// <param name="distance"> <see cref="double" /> </param>
        /// <returns>Selection of all circles matching criteria. </returns>
        [ScriptIntellisenseCustomUsage("Filter")]
        [ValueParameter("distance", ScriptValueType.Distance, double.MinValue, double.MaxValue, true, "ScriptDistance", null)]
        ICircleSelection FilterByCenterDistance(Point center, double distance);
    }
}
