/*
 * Occurrence form of the extension line handle, also exposing Master and Original as that handle
 * type.
 */
namespace OblaLio
{
    public interface IDimensionExtensionLineHandleOcc : IOccurrence<IDimensionExtensionLineHandle>, IOccurrence, IDimensionExtensionLineHandle, IValidEvaluation
    {
        IDimensionExtensionLineHandle Master { get; }
        IDimensionExtensionLineHandle Original { get; }
    }
}
