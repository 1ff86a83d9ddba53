/*
 * Occurrence form of the extension curve handle, also exposing Master and Original as that handle
 * type.
 */
namespace OblaLio
{
    public interface IDimensionExtensionCurveHandleOcc : IOccurrence<IDimensionExtensionCurveHandle>, IOccurrence, IDimensionExtensionCurveHandle, IValidEvaluation
    {
        IDimensionExtensionCurveHandle Master { get; }
        IDimensionExtensionCurveHandle Original { get; }
    }
}
