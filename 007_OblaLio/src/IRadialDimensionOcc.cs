/*
 * Declares an occurrence of a radial dimension; unlike the other occurrence types here, its
 * Original and Master are typed as the broader IDiaRadDimension rather than IRadialDimension.
 */
namespace OblaLio
{
    using OblaLio.Annotations;
    public interface IRadialDimensionOcc : IRadialDimension, IDiaRadDimension, IDimension, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasMoniker<IDimension>, IFramedEvaluation, IHasMoniker<IFramedEvaluation>, IValidEvaluation, IHasMoniker<IDiaRadDimension>, IHasMoniker<IRadialDimension>, IOccurrence<IRadialDimension>, IOccurrence, IHasMoniker<IOccurrence>
    {
        IDiaRadDimension Original { get; }
        IDiaRadDimension Master { get; }
    }
}
