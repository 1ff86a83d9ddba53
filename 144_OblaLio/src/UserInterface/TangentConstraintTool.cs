using OblaLio.Commands;
using OblaLio.Properties;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Tangent constraint tool; all of its behavior comes from ConstraintTool.
    /// </summary>
    internal class TangentConstraintTool : ConstraintTool
    {
    }
}
