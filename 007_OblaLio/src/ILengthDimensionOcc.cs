/*
 * Declares an occurrence of a length dimension that is itself an ILengthDimension and also an
 * IOccurrence, and exposes the Original and Master dimensions it relates to, both typed as
 * ILengthDimension.
 */
namespace OblaLio
{
    using OblaLio.Annotations;

    public interface ILengthDimensionOcc : ILengthDimension, IPlanarLinearDimension, ILinearDimension, IDimension, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasMoniker<IDimension>, IFramedEvaluation, IHasMoniker<IFramedEvaluation>, IValidEvaluation, IHasMoniker<ILinearDimension>, IPlanarDimension, IHasMoniker<IPlanarDimension>, IPlanarEvaluation, IHasMoniker<IPlanarEvaluation>, IHasMoniker<IPlanarLinearDimension>, IHasMoniker<ILengthDimension>, IOccurrence<ILengthDimension>, IOccurrence, IHasMoniker<IOccurrence>
    {
        ILengthDimension Original { get; }
        ILengthDimension Master { get; }
    }
}
