using MELMEDEX.Utilities;
using OblaLio.Cad.Selection;
using OblaLio.Commands;
using OblaLio.Commands.Annotations;
using OblaLio.Geometry;
using OblaLio.GraphicsScene;
using OblaLio.Api.V222.Geometry;
using OblaLio.Api.V222.Drawing;
using OblaLio.Graphics;
using OblaLio.Ribbon.V23;
using OblaLio.Api.V222.Modeler;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Stages of the forced-tool workflow, which ends in Merging.
    /// </summary>
    internal enum ForcedToolState
    {
        None,
        SelectingTarget,
        SelectingTool,
        SelectingLocalSlice,
        Merging
    }
}
