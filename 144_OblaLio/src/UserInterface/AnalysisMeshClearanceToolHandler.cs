/*
 * Hands every click start to its mesh-clearance tool and reports a box drag as the default mouse
 * operation, so DragBox is never exposed to callers.
 */
namespace OblaLio.UserInterface
{
    using System.Windows.Forms;
    using Commands;
    using Geometry;
    using UserInterface;

    class AnalysisMeshClearanceToolHandler : AbstractClickInteractionHandler
    {
        AnalysisMeshClearanceTool tool;
        public AnalysisMeshClearanceToolHandler(IInteractionWindow interactionWindow, AnalysisMeshClearanceTool tool)
            : base(interactionWindow)
        {
            this.tool = tool;
        }
        public override void StartClick(ILine cursorRay)
        {
            this.tool.Click();
        }

        /// <summary>
        /// Does nothing; the tool is triggered from StartClick only.
        /// </summary>
        public override void Click(ILine cursorRay)
        {
        }

        public override MouseOperation MouseOperation
        {
            get
            {
                // Only DragBox is remapped; every other operation passes through unchanged.
                if (base.MouseOperation != MouseOperation.DragBox)
                {
                    return base.MouseOperation;
                }
                else
                {
                    return MouseOperation.Default;
                }
            }
        }
    }
}
