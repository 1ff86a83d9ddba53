/*
 * Chamfer dimension geometry that adds an extension direction, a signed value and the chamfer
 * segment to the general dimension geometry contract.
 */
using OblaLio.Geometry;

namespace OblaLio
{
    public interface IChamferDimensionGeometry : IDimensionGeometryData, IHasMeasurementDirection, IHasExtensionGeometry
    {
        Direction ExtensionDirection { get; }
        double SignedValue { get; }
        LineSegment ChamferSegment { get; }
        /// <summary>
        /// The three factory methods are redeclared with new, so callers holding this interface get
        /// chamfer display and geometry types back without casting.
        /// </summary>
        new IChamferDimensionDisplay CreateDisplay(IDimensionGeometryData untrimmedGeometry, IDetailSettings settings, IDimensionPosition position, int? preferredIndex);
        new IChamferDimensionGeometry CreateTransformedCopy(Matrix trans);
        new IChamferDimensionGeometry CreateTrimmedDimensionGeometry(IAnnotationView view0, IAnnotationView view1, bool trimFirstReference, bool trimSecondReference);
    }
}
