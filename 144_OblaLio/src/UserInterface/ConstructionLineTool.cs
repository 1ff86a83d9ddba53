/*
 * Defines a line-drawing tool that passes its window and the value 1 to LineToolBase and adds no
 * behaviour of its own.
 */
#region Using directives

using System.Windows.Forms;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Sketch;
#endregion

namespace OblaLio.UserInterface
{
    [DefaultToolName("ConstructionLine")]
    class ConstructionLineTool : LineToolBase
    {
        public ConstructionLineTool(IInteractionWindow window)
            : base(window, 1)
        {
        }
    }
}
