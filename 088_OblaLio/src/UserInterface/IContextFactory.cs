/*
 * Gets a window's current interaction context, or tries to convert an evaluation into a preferred
 * context object and its context.
 */
namespace OblaLio.UserInterface
{
    public interface IContextFactory
    {
        IInteractionContext GetCurrentContext(IInteractionWindow window);
        bool TryConvertToPreferredContext(IInteractionWindow window, IEvaluation windowObj,
                                          out IEvaluation contextObj, out IInteractionContext context);
    }
}
