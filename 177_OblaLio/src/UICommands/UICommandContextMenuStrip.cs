using System.Windows.Forms;

namespace OblaLio.UICommands
{
    /// <summary>
    /// A context menu whose items are UI commands (UICommandHelper.AddMenuItem adds them by command
    /// name); the MenuManager it is registered with fills, styles and resets it on each opening.
    /// </summary>
    public class UICommandContextMenuStrip : ContextMenuStrip
    {
    }
}
