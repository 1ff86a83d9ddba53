/*
 * Declares an evaluation attached to a settable parent annotation that can create an occurrence of
 * itself for a given instance.
 */
namespace OblaLio
{
    using OblaLio.Annotations;

    public interface INoteHandleBox : IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>
    {
        OblaLio.Annotations.IAnnotation Parent { get; set; }
        IOccurrence CreateOccurrence(IInstance instance);
    }
}
