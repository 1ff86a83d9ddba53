/*
 * Declares a linear dimension that is also planar; the length, ordinate and two-pick linear
 * dimensions here all extend it, and its Definition is an IPlanarLinearDimensionDef.
 */
namespace OblaLio
{
    using OblaLio.Annotations;

    public interface IPlanarLinearDimension : ILinearDimension, IDimension, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasMoniker<IDimension>, IFramedEvaluation, IHasMoniker<IFramedEvaluation>, IValidEvaluation, IHasMoniker<ILinearDimension>, IPlanarDimension, IHasMoniker<IPlanarDimension>, IPlanarEvaluation, IHasMoniker<IPlanarEvaluation>, IHasMoniker<IPlanarLinearDimension>
    {
        IMoniker<IPlanarLinearDimension> GetTargetMoniker(IEvalContext sourceContext);

        // Properties
        IMoniker<IPlanarLinearDimension> Moniker { get; }
        IPlanarLinearDimensionDef Definition { get; }
    }
}
