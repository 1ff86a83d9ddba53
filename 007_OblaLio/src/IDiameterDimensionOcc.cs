/*
 * Occurrence of a diameter dimension; Original and Master stay typed as IDiaRadDimension rather
 * than IDiameterDimension.
 */
namespace OblaLio
{
    public interface IDiameterDimensionOcc : IDiameterDimension, IDiaRadDimension, IOccurrence<IDiameterDimension>, IOccurrence
    {
        new IDiaRadDimension Original { get; }
        new IDiaRadDimension Master { get; }
    }
}
