namespace OblaLio.UserInterface
{
    /// <summary>
    /// tool for fixing topology issues (internal use only)
    /// </summary>
    internal class FixTopologyTool : BaseFixTool<FixTopologyHandler>
    {
        /// <summary>
        /// constructs the tool and its handler
        /// </summary>
        public FixTopologyTool(IInteractionWindow window) : base(window)
        {

        }
    }
}
