/*
 * Builds the fixed-constraint tool. It creates a FixedConstraintHandler, installs it through
 * SetHandler, and registers a pick box plugin that uses the sketches filter, so items can be
 * chosen by box as well as by clicking.
 */
using OblaLio.Geometry;
using OblaLio.Collections;
using OblaLio.DCMSketch;
using OblaLio.Sketch;
using OblaLio.Commands;
using OblaLio.Serialization;

namespace OblaLio.UserInterface
{
    #region FixedConstraint Handler

    internal class FixedConstraintTool : ConstraintTool
    {
        #region CodeFromConstructor
        public FixedConstraintTool(IInteractionWindow window)
            : base(window, DCMConstraintType.dcmConstraintFixed)
        {
            Handler = new FixedConstraintHandler(window);
            SetHandler(Handler);
            RegisterPlugin(new ConstraintToolPickboxPlugin(this, PickBoxFilter.Sketches, null));
        }
        #endregion
    }

    #endregion
}
