/*
 * Occurrence of dimension graphics that also takes part in transformation through ITransformOcc
 * and exposes Master and Original graphics.
 */
namespace OblaLio
{
    public interface IDimensionGraphicsOcc : IDimensionGraphics, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, ITransformOcc, IOccurrence, IHasMoniker<IOccurrence>
    {
        IDimensionGraphics Master { get; }
        IDimensionGraphics Original { get; }
    }
}
