using OblaLio.Commands;
using OblaLio.Properties;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Vertical constraint tool; all of its behavior comes from ConstraintTool.
    /// </summary>
    internal class VerticalConstraintTool : ConstraintTool
    {
    }
}
