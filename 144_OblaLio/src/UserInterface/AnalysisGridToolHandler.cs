/*
 * Routes clicks for the grid analysis tool: pressing the mouse calls AnalysisGridTool.Click once,
 * the later Click callback does nothing, and a rotation mouse operation is reported as selection.
 */
using OblaLio.Geometry;
using OblaLio.UICommands;
using OblaLio.UserInterface;

namespace OblaLio.UserInterface
{
    class AnalysisGridToolHandler : AbstractClickInteractionHandler
    {
        public AnalysisGridToolHandler(IInteractionWindow interactionWindow, AnalysisGridTool tool)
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
                // Every operation other than rotation passes through from the base class
                // unchanged.
                if (base.MouseOperation != MouseOperation.Rotation)
                {
                    return base.MouseOperation;
                }
                return MouseOperation.Selection;
            }
        }

        readonly AnalysisGridTool tool;
    }
}
