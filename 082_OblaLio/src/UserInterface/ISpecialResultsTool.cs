/*
 * Read-only flags a results tool reports: an undo step, disabling cut-plane datum drag, template
 * mode.
 */
namespace OblaLio.UserInterface
{
    public interface ISpecialResultsTool
    {
        bool AddUndoToolStep { get; }
        bool DisableCutPlaneDatumDrag { get; }
        bool IsTemplateMode { get; }
    }
}
