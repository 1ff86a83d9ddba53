/*
 * Interactive assignment tool for miter types. It wraps an SmtMiterHandler for the given window
 * and exposes a hint string from the hint resources.
 */
using OblaLio.Core;
using OblaLio.SheetMetal;
using OblaLio.Commands.SheetMetal;
using OblaLio.Properties;

namespace OblaLio.UserInterface
{
    internal class SmtMiterTool : SmtBaseAssignmentTool, IHasToolHints
    {
        public SmtMiterTool(IInteractionWindow window)
          : base(window)
        {
            base.Handler = new SmtMiterHandler(window);
        }

        string IHasToolHints.Hint
        {
            get
            {
                return HintResources.SmtApplyMiterType;
            }
        }
    }
}
