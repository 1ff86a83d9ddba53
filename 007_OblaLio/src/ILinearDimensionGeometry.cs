/*
 * Declares computed linear dimension geometry that can produce a display for given settings and
 * position, a copy transformed by a matrix, or a copy trimmed against two annotation views.
 */
namespace OblaLio
{
    using OblaLio.Geometry;

    public interface ILinearDimensionGeometry : IDimensionGeometryData, IHasMeasurementDirection, IHasExtensionGeometry
    {
        /// <summary>
        /// preferredIndex is nullable, so a caller may leave the choice unset.
        /// </summary>
        ILinearDimensionDisplay CreateDisplay(IDimensionGeometryData untrimmedGeometry, IDetailSettings settings, IDimensionPosition position, int? preferredIndex);
        ILinearDimensionGeometry CreateTransformedCopy(Matrix trans);
        ILinearDimensionGeometry CreateTrimmedDimensionGeometry(IAnnotationView view0, IAnnotationView view1, bool trimFirstReference, bool trimSecondReference);
        //
        // Properties
        //
        Direction ExtensionDirection { get; }
        double SignedValue { get; }

    }
}
