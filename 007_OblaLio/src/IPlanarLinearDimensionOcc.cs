/*
 * Declares an occurrence of a planar linear dimension that is still an IPlanarLinearDimension and
 * an IOccurrence, exposing Original and Master with that type so callers need not know the
 * concrete dimension kind.
 */
namespace OblaLio
{
    using OblaLio.Annotations;

    public interface IPlanarLinearDimensionOcc : IPlanarLinearDimension, ILinearDimension, IDimension, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasMoniker<IDimension>, IFramedEvaluation, IHasMoniker<IFramedEvaluation>, IValidEvaluation, IHasMoniker<ILinearDimension>, IPlanarDimension, IHasMoniker<IPlanarDimension>, IPlanarEvaluation, IHasMoniker<IPlanarEvaluation>, IHasMoniker<IPlanarLinearDimension>, IOccurrence<IPlanarLinearDimension>, IOccurrence, IHasMoniker<IOccurrence>
    {
        IPlanarLinearDimension Original { get; }
        IPlanarLinearDimension Master { get; }
    }
}
