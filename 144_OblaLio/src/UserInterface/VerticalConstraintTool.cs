/*
 * Sets up the vertical constraint tool with a VerticalConstraintHandler as its handler. It also
 * registers a pick-box plugin whose filter limits picking to sketches.
 */
using OblaLio.DCMSketch;
using OblaLio.Commands;
using OblaLio.Properties;

namespace OblaLio.UserInterface
{
    internal class VerticalConstraintTool : ConstraintTool
    {
        public VerticalConstraintTool(IInteractionWindow window)
            : base(window, DCMConstraintType.dcmConstraintVertical)
        {
            Handler = new VerticalConstraintHandler(window);
            SetHandler(Handler);
            RegisterPlugin(new ConstraintToolPickboxPlugin(this, PickBoxFilter.Sketches, null));
        }
    }
}
