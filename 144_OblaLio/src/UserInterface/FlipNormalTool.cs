using OblaLio.Sketch;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// tool for flipping the normal of surfaces
    /// </summary>
    internal class FlipNormalTool : BaseTool
    {
        /// <summary>
        /// constructs a tool
        /// </summary>
        /// <param name="window">the current window</param>
        public FlipNormalTool(IInteractionWindow window) : base(window)
        {
            // This tool creates its own handler rather than relying on BaseFixTool, and works only
            // in plane section mode.
            this.Handler = new FlipNormalHandler(window);
        }

        /// <summary>
        /// sectioning state requirements
        /// </summary>
        public override SectionMode SupportedModes
        {
            get
            {
                return SectionMode.Plane;
            }
        }
    }
}
