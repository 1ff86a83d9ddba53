/*
 * Display data with end points and a dimension curve, whose Geometry is narrowed to
 * IDiaRadDimensionGeometry.
 */
namespace OblaLio
{
    public interface IDiaRadDimensionDisplay : IDimensionDisplayData, IHasEndPoints, IDimensionCurveDisplay
    {
        IDiaRadDimensionGeometry Geometry { get; }
    }
}
