namespace OblaLio.UserInterface
{
    /// <summary>
    /// tool for fixing fatal topology issues (internal use only)
    /// </summary>
    internal class FixFatalTopologyTool : BaseFixTool<FixFatalTopologyHandler>
    {
        /// <summary>
        /// constructs the tool and its handler
        /// </summary>
        public FixFatalTopologyTool(IInteractionWindow window)
            : base(window)
        {

        }

        /// <summary>
        /// sectioning state requirements
        /// </summary>
        public override SectionMode SupportedModes
        {
            get
            {
                // All section modes are allowed.
                return SectionMode.ThreeD | SectionMode.Section | SectionMode.Sketch;
            }
        }
    }
}
