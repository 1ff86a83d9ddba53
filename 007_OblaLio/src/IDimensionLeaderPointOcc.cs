/*
 * Occurrence form of a leader point, also exposing Master and Original leader points.
 */
namespace OblaLio
{
    public interface IDimensionLeaderPointOcc : IOccurrence<IDimensionLeaderPoint>, IOccurrence, IDimensionLeaderPoint, IValidEvaluation
    {
        IDimensionLeaderPoint Master { get; }
        IDimensionLeaderPoint Original { get; }
    }
}
