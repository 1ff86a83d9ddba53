/*
 * Declares the common contract of linear dimension evaluations, whose main job is computing an
 * ILinearDimensionGeometry with defaults, with explicit transforms, views, trimming flags and a
 * plane, or by remapping references.
 */
namespace OblaLio
{
    using OblaLio.Annotations;
    using OblaLio.Geometry;

    public interface ILinearDimension : IDimension, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasMoniker<IDimension>, IFramedEvaluation, IHasMoniker<IFramedEvaluation>, IValidEvaluation, IHasMoniker<ILinearDimension>
    {
        IMoniker<ILinearDimension> GetTargetMoniker(IEvalContext sourceContext);
        ILinearDimensionGeometry CalculateGeometry();
        ILinearDimensionGeometry CalculateGeometry(DimensionCalculationFlags flags, Matrix m1, Matrix m2, IAnnotationView view1, IAnnotationView view2, bool trimFirstReference, bool trimSecondReference, IPlane plane);
        ILinearDimensionGeometry CalculateGeometry(RemapEvaluation RemapReferences);

        // Properties
        IMoniker<ILinearDimension> Moniker { get; }
        /// <summary>
        /// Derived interfaces redeclare Moniker and Definition with narrower types, hiding these,
        /// so an implementer must answer each interface's version separately.
        /// </summary>
        ILinearDimensionDef Definition { get; }
    }
}
