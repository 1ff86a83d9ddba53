/*
 * Declares an occurrence of a linear dimension that is still an ILinearDimension and an
 * IOccurrence, giving access to its Original and Master dimensions.
 */
namespace OblaLio
{
    using OblaLio.Annotations;

    public interface ILinearDimensionOcc : ILinearDimension, IDimension, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasMoniker<IDimension>, IFramedEvaluation, IHasMoniker<IFramedEvaluation>, IValidEvaluation, IHasMoniker<ILinearDimension>, IOccurrence<ILinearDimension>, IOccurrence, IHasMoniker<IOccurrence>
    {
        ILinearDimension Original { get; }
        ILinearDimension Master { get; }
    }
}
