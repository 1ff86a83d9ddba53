/*
 * Occurrence form of IDimensionCurveHandle that also exposes Master and Original handles.
 */
namespace OblaLio
{
    public interface IDimensionCurveHandleOcc : IOccurrence<IDimensionCurveHandle>, IOccurrence, IDimensionCurveHandle, IValidEvaluation
    {
        IDimensionCurveHandle Master { get; }
        IDimensionCurveHandle Original { get; }
    }
}
