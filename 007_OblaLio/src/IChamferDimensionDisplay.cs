/*
 * Display data for a chamfer dimension that adds a dimension line segment, the start extension
 * direction and the chamfer geometry to the curve-and-extension display.
 */
using OblaLio.Geometry;

namespace OblaLio
{
    public interface IChamferDimensionDisplay : IDimensionDisplayData, ICurveAndExtensionDisplay
    {
        Geometry.LineSegment DimensionCurveSegment { get; }
        /// <summary>
        /// Takes the jog vectors of the start extension line and returns the start point after
        /// those jogs are applied.
        /// </summary>
        Point3D GetJogUpdatedStartPoint(Vector[] startExtensionLineJogArray);
        Direction StartExtensionDirection { get; }
        IChamferDimensionGeometry Geometry { get; }
    }
}
