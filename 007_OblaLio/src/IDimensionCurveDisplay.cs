/*
 * Display data built around a trimmed dimension curve. It can make a transformed copy and a curve
 * position from an optional old text point and a new one.
 */
using OblaLio.Geometry;

namespace OblaLio
{
    public interface IDimensionCurveDisplay : IDimensionDisplayData
    {
        IDimensionCurveDisplay CreateTransformedCopy(Matrix trans);

        ITrimmedCurve DimensionCurve { get; }
        IDimensionPosition CreateCurvePosition(Point3D? textPointOld, Point3D textPoint, int? preferredExtension);
    }
}
