/*
 * An assignment tool for the given window whose handler is an SmtNotchHandler and whose hint is
 * the SmtCreateOrApplyNotchType resource text.
 */
namespace OblaLio.UserInterface
{
    internal class SmtNotchTool : SmtBaseAssignmentTool, IHasToolHints
    {
        public SmtNotchTool(IInteractionWindow window)
            : base(window)
        {
            Handler = new SmtNotchHandler(window);
        }

        string IHasToolHints.Hint
        {
            get { return Properties.HintResources.SmtCreateOrApplyNotchType; }
        }
    }
}
