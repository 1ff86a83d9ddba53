/*
 * Declares an occurrence of a two-pick linear dimension that is still an ITwoPickLinearDimension
 * and an IOccurrence, exposing its Original and Master with the same two-pick type, so the second
 * item stays reachable from either.
 */
namespace OblaLio
{
    using OblaLio.Annotations;

    public interface ITwoPickLinearDimensionOcc : ITwoPickLinearDimension, IPlanarLinearDimension, ILinearDimension, IDimension, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasMoniker<IDimension>, IFramedEvaluation, IHasMoniker<IFramedEvaluation>, IValidEvaluation, IHasMoniker<ILinearDimension>, IPlanarDimension, IHasMoniker<IPlanarDimension>, IPlanarEvaluation, IHasMoniker<IPlanarEvaluation>, IHasMoniker<IPlanarLinearDimension>, IHasMoniker<ITwoPickLinearDimension>, IOccurrence<ITwoPickLinearDimension>, IOccurrence, IHasMoniker<IOccurrence>
    {
        ITwoPickLinearDimension Original { get; }
        ITwoPickLinearDimension Master { get; }
    }
}
