/*
 * Sets up the tangency constraint tool by creating a TangentConstraintHandler for the window and
 * installing it as the tool's handler.
 */
using OblaLio.DCMSketch;
using OblaLio.Commands;
using OblaLio.Properties;

namespace OblaLio.UserInterface
{
    internal class TangentConstraintTool : ConstraintTool
    {
        public TangentConstraintTool(IInteractionWindow window)
            : base(window, DCMConstraintType.dcmConstraintTangent)
        {
            Handler = new TangentConstraintHandler(window);
            SetHandler(Handler);
        }
    }
}
