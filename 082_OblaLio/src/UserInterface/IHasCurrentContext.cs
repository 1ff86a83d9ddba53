/*
 * Declares access to the current interaction context and a try-conversion of a window object into
 * a preferred context and its object.
 */
namespace OblaLio.UserInterface
{
    public interface IHasCurrentContext
    {
        IInteractionContext CurrentContext { get; }
        bool TryConvertToPreferredContext(IEvaluation windowObj, out IEvaluation contextObj, out IInteractionContext context);
    }
}
