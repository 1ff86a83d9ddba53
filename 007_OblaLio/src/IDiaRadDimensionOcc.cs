/*
 * Occurrence of an IDiaRadDimension whose Original and Master are retyped as that dimension.
 */
namespace OblaLio
{
    public interface IDiaRadDimensionOcc : IDiaRadDimension, IOccurrence<IDiaRadDimension>, IOccurrence
    {
        new IDiaRadDimension Original { get; }
        new IDiaRadDimension Master { get; }
    }
}
