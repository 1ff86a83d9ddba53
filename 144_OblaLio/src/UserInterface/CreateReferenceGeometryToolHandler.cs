/*
 * Click handler for CreateReferenceGeometryTool that forwards each press to the tool's Click and
 * treats drags as clicks.
 */
using OblaLio.Geometry;

namespace OblaLio.UserInterface
{
    internal class CreateReferenceGeometryToolHandler : AbstractClickInteractionHandler
    {
        private readonly CreateReferenceGeometryTool tool;
        public CreateReferenceGeometryToolHandler(IInteractionWindow interactionWindow, CreateReferenceGeometryTool tool)
            : base(interactionWindow)
        {
            this.tool = tool;
        }

        public override void StartClick(ILine cursorRay)
        {
            // The work happens when the click starts. Click below is empty, so the tool is not
            // called again when the click ends.
            this.tool.Click();
        }

        public override void Click(ILine cursorRay)
        {
        }

        public override MouseOperation MouseOperation
        {
            get
            {
                // A drag is reported as a click, so moving the cursor while the button is down
                // still goes through the click path.
                if (base.MouseOperation == MouseOperation.Drag)
                    return MouseOperation.Click;
                return base.MouseOperation;
            }
        }
    }
}
