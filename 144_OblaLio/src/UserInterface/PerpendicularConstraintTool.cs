/*
 * Builds the perpendicular-constraint tool by creating a PerpendicularConstraintHandler and
 * passing it to SetHandler. Unlike the fixed and horizontal tools, it registers no pick box
 * plugin.
 */
using OblaLio.Geometry;
using OblaLio.Collections;
using OblaLio.DCMSketch;
using OblaLio.Sketch;
using OblaLio.Commands;
using OblaLio.Serialization;

namespace OblaLio.UserInterface
{
    #region Perpendicular Constraint Handler

    internal class PerpendicularConstraintTool : ConstraintTool
    {
        #region CodeFromConstructor
        public PerpendicularConstraintTool(IInteractionWindow window)
            : base(window, DCMConstraintType.dcmConstraintPerpendicular)
        {
            Handler = new PerpendicularConstraintHandler(window);
            SetHandler(Handler);
        }
        #endregion
    }
    #endregion
}
