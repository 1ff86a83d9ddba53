/*
 * Declares an occurrence of a note handle box that also supports ITransformOcc and exposes its
 * Original and Master handle boxes.
 */
namespace OblaLio
{
    using OblaLio.Annotations;

    public interface INoteHandleBoxOcc : INoteHandleBox, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IOccurrence<INoteHandleBox>, IOccurrence, IHasMoniker<IOccurrence>, ITransformOcc
    {
        INoteHandleBox Original { get; }
        INoteHandleBox Master { get; }
    }
}
