using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.Inference;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Tool for copying edges; it uses a pickbox plugin for picking.
    /// </summary>
    internal class CopyEdgesTool : BaseTool
    {
        private readonly PickboxPlugin pickboxPlugin;

        /// <summary>
        /// The copy-edges handler, with a pickbox that picks bodies (the handler copies their edges).
        /// </summary>
        public CopyEdgesTool(IInteractionWindow window)
            : base(window)
        {
            Handler = new CopyEdgesHandler(window);
            pickboxPlugin = PickboxPlugin.RegisterStandardPickboxPlugin(this, PickBoxFilter.Bodies);
        }
    }
}
