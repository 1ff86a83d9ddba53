using OblaLio.Geometry;

namespace OblaLio
{
    /// <summary>
    /// A dimension of the length of an arc.
    /// </summary>
    public interface IArcLengthDimension : IDimension, IHasMoniker<IArcLengthDimension>
    {
        new IMoniker<IArcLengthDimension> Moniker { get; }
        new IMoniker<IArcLengthDimension> GetTargetMoniker(IEvalContext sourceContext);
        new IArcLengthDimensionDef Definition { get; }
        IDerivedGeometry ItemA { get; set; }
        bool BitA { get; set; }
        new IArcLengthDimensionGeometry CalculateGeometry();
        new IArcLengthDimensionGeometry CalculateGeometry(DimensionCalculationFlags flags, Matrix m1, Matrix m2, IAnnotationView view1, IAnnotationView view2, bool trimFirstReference, bool trimSecondReference, IPlane plane);
        new IArcLengthDimensionGeometry CalculateGeometry(RemapEvaluation RemapReferences);
    }
}
