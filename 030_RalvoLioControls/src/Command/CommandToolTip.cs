using System.Windows.Controls;

namespace RalvoLio.Controls.Command
{
    /// <summary>
    /// The tool tip shown over a command: a <see cref="ToolTip"/> of its own type, so that styles keyed on it reach only
    /// command tool tips.
    /// </summary>
    public class CommandToolTip : ToolTip
    {
    }
}
