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
    }
}
