
/*
 * Handle whose parent is an IDimensionPresentation and that can create an occurrence for an
 * instance.
 */
namespace OblaLio
{
    public interface IDimensionCurveHandle : IValidEvaluation
    {
        IDimensionPresentation Parent { get; set; }

        IOccurrence CreateOccurrence(IInstance instance);
    }
}
