using OblaLio.Geometry;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Handle a tool to delete all selected sketch constraints by tip point.
    /// </summary>
    internal class DeleteSketchConstraintByTipToolHandler : AbstractClickInteractionHandler
    {
        private readonly DeleteSketchConstraintByTipTool tool;

        /// <summary>
        /// Construct a new handler for the given window
        /// </summary>
        /// <param name="interactionWindow">The window to handle interactions with</param>
        /// <param name="tool">The tool.</param>
        public DeleteSketchConstraintByTipToolHandler(IInteractionWindow interactionWindow,
            DeleteSketchConstraintByTipTool tool) : base(interactionWindow)
        {
            this.tool = tool;
        }

        /// <inheritdoc/>
        public override void StartClick(ILine cursorRay)
        {
            // Acts on mouse-down. Click is left empty so the action does not run a second time on
            // release.
            this.tool.Click();
        }
        
        /// <inheritdoc/>
        public override void Click(ILine cursorRay) {}

        /// <inheritdoc/>
        public override MouseOperation MouseOperation
        {
            get
            {
                return (base.MouseOperation == MouseOperation.Click)
                    ? MouseOperation.None
                    : base.MouseOperation;
            }
        }
    }
}
