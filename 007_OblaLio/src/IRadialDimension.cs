/*
 * Declares a radial dimension evaluation, a kind of IDiaRadDimension, with its own typed moniker,
 * target moniker lookup and IRadialDimensionDef definition.
 */
namespace OblaLio
{
    using OblaLio.Annotations;

    public interface IRadialDimension : IDiaRadDimension, IDimension, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasMoniker<IDimension>, IFramedEvaluation, IHasMoniker<IFramedEvaluation>, IValidEvaluation, IHasMoniker<IDiaRadDimension>, IHasMoniker<IRadialDimension>
    {
        IMoniker<IRadialDimension> GetTargetMoniker(IEvalContext sourceContext);


        // Properties
        IMoniker<IRadialDimension> Moniker { get; }
        IRadialDimensionDef Definition { get; }
    }


}
