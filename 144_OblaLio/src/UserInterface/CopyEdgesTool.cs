using OblaLio.Addins;
using OblaLio.Api.V222;
using OblaLio.Api.V222.Geometry;
using OblaLio.Cad.Geometry;
using OblaLio.Commands;
using OblaLio.DividedSurfaces;
using OblaLio.Geometry;
using OblaLio.Graphics;
using OblaLio.GraphicsScene;
using OblaLio.Inference;
using OblaLio.Internal.Cad;
using OblaLio.Interop;
using OblaLio.Visualization;
using OblaLio.Hardware;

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
