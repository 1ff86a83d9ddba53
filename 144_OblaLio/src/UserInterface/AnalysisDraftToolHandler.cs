/*
 * A click handler for the draft tool: StartClick triggers the tool once per press and ignores the
 * ray, and Click does nothing.
 */
using OblaLio.Geometry;

namespace OblaLio.UserInterface
{
    #region UI Analysis Draft Tool

    internal class AnalysisDraftToolHandler : AbstractClickInteractionHandler
    {
        private readonly AnalysisDraftTool tool;

        public AnalysisDraftToolHandler(IInteractionWindow interactionWindow, AnalysisDraftTool tool)
            : base(interactionWindow)
        {
            this.tool = tool;
        }

        public override void StartClick(ILine cursorRay)
        {
            tool.Click();
        }

        public override void Click(ILine cursorRay)
        {
        }

        public override MouseOperation MouseOperation
        {
            get
            {
                // While this handler is active, the base's OverrideSelect becomes Select; other
                // mouse operations are passed on unchanged.
                if(base.MouseOperation == MouseOperation.OverrideSelect)
                {
                    return MouseOperation.Select;
                }
                return base.MouseOperation;
            }
        }
    }

    #endregion  // UI Analysis Draft Tool
}
