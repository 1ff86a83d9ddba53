/*
 * Declares a dimension evaluation bound to a plane, with a settable parent framed evaluation and
 * its own typed moniker and target moniker lookup.
 */
namespace OblaLio
{
    using OblaLio.Annotations;

    public interface IPlanarDimension : IDimension, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasMoniker<IDimension>, IFramedEvaluation, IHasMoniker<IFramedEvaluation>, IValidEvaluation, IHasMoniker<IPlanarDimension>, IPlanarEvaluation, IHasMoniker<IPlanarEvaluation>
    {
        IMoniker<IPlanarDimension> GetTargetMoniker(IEvalContext sourceContext);


        IMoniker<IPlanarDimension> Moniker { get; }
        IFramedEvaluation Parent { get; set; }
    }

}
