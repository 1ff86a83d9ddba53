using OblaLio.Geometry;

namespace OblaLio
{
    /// <summary>
    /// A dimension of the angle between two items.
    /// </summary>
    public interface IAngularDimension : IDimension, IHasMoniker<IAngularDimension>
    {
        new IMoniker<IAngularDimension> Moniker { get; }
        new IMoniker<IAngularDimension> GetTargetMoniker(IEvalContext sourceContext);
        new IAngularDimensionDef Definition { get; }
        IDerivedGeometry ItemA { get; set; }
        IDerivedGeometry ItemB { get; set; }
        bool BitA { get; set; }
        bool BitB { get; set; }
        new IAngularDimensionGeometry CalculateGeometry();
        new IAngularDimensionGeometry CalculateGeometry(DimensionCalculationFlags flags, Matrix m1, Matrix m2, IAnnotationView view1, IAnnotationView view2, bool trimFirstReference, bool trimSecondReference, IPlane plane);
        new IAngularDimensionGeometry CalculateGeometry(RemapEvaluation RemapReferences);
    }
}
