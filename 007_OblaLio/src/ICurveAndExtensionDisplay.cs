/*
 * Display for dimensions drawn with both a dimension curve and extension lines, giving the
 * distance from each end point to the curve.
 */
using OblaLio.Geometry;

namespace OblaLio
{
    public interface ICurveAndExtensionDisplay : IExtensionDisplay, IHasEndPoints, IDimensionDisplayData, IDimensionCurveDisplay
    {
        double StartPointToCurveDistance { get; }
        double EndPointToCurveDistance { get; }
    }
}
