/*
 * Builds the horizontal-constraint tool. It creates a HorizontalConstraintHandler, installs it
 * through SetHandler, and registers a pick box plugin that uses the sketches filter, so items can
 * be chosen by box as well as by clicking.
 */
using OblaLio.Collections;
using OblaLio.DCMSketch;
using OblaLio.Sketch;
using OblaLio.Geometry;
using OblaLio.Commands;
using OblaLio.Serialization;


namespace OblaLio.UserInterface
{
    #region HorizontalConstraintHandler

    internal class HorizontalConstraintTool : ConstraintTool
    {
        #region CodeFromConstructor
        public HorizontalConstraintTool(IInteractionWindow window)
            : base(window, DCMConstraintType.dcmConstraintHorizontal)
        {
            Handler = new HorizontalConstraintHandler(window);
            SetHandler(Handler);
            RegisterPlugin(new ConstraintToolPickboxPlugin(this, PickBoxFilter.Sketches, null));
        }
        #endregion
    }

    #endregion
}
