/*
 * A click handler that runs the thin tool's Click when a click starts and does nothing when the
 * click completes. It turns the base's Pop mouse operation into Rotate and leaves every other
 * operation unchanged.
 */
using OblaLio.Geometry;

namespace OblaLio.UserInterface
{
    class ThinToolHandler : AbstractClickInteractionHandler
    {
        ThinTool tool;

        public ThinToolHandler(IInteractionWindow interactionWindow, ThinTool tool)
            : base(interactionWindow)
        {
            this.tool = tool;
        }

        public override void StartClick(ILine cursorRay)
        {
            this.tool.Click();
        }
        public override void Click(ILine cursorRay) { }

        public override MouseOperation MouseOperation
        {
            get { return (base.MouseOperation == MouseOperation.Pop) ? MouseOperation.Rotate : base.MouseOperation; }
        }
    }
}
