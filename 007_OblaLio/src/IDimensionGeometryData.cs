/*
 * Base geometry for dimensions, with validity, the measured value and an optional plane. It also
 * has factories for displays, transformed copies and trimmed copies, which the chamfer and DiaRad
 * geometry interfaces redeclare with narrower return types.
 */
using OblaLio.Geometry;

namespace OblaLio
{
    public interface IDimensionGeometryData
    {
        bool IsValid { get; }
        double Value { get; }
        bool TryGetPlane(out IPlane plane);

        IDimensionCurveDisplay CreateDisplay(IDimensionGeometryData untrimmedGeometry, IDetailSettings settings, IDimensionPosition position, int? prefferedIndex);
        IDimensionGeometryData CreateTransformedCopy(Matrix trans);
        IDimensionGeometryData CreateTrimmedDimensionGeometry(IAnnotationView view0, IAnnotationView view1, bool trimFirstReference, bool trimSecondReference);

        /// <summary>
        /// Returns a GeometryComparison rather than an integer ordering.
        /// </summary>
        GeometryComparison CompareTo(IDimensionGeometryData otherGeom);
    }
}
