using System.Drawing;
using OblaLio.Annotations;
using OblaLio.Geometry;
using Color = System.Drawing.Color;
using OblaLio.DCMSketch;
using System.Windows.Forms;
using Geometry = OblaLio.Geometry;
using OblaLio.Sketch;
using OblaLio;
using OblaLio.Commands;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// The tool provides user-interface tools to create a DCM constraint [User initiated]
    /// </summary>
    class CoincidentConstraintTool : ConstraintTool
    {
        public CoincidentConstraintTool(IInteractionWindow window)
            : base(window, DCMConstraintType.dcmConstraintCoincident)
        {
            Handler = new CoincidentConstraintHandler(window);
            SetHandler(Handler);
        }
    }
}
