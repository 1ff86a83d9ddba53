using System.Windows.Forms;

namespace OblaLio
{
    /// <summary>
    /// Gives a window of the program the appearance of its UI. One handler serves every window: it gives the
    /// window the program's normal font, as the options pages take it.
    /// </summary>
    internal sealed class CommandManager
    {
        private static readonly CommandManager handler = new CommandManager();

        /// <summary>The appearance handler for the control's window.</summary>
        public static CommandManager GetActiveHandler(Control control)
        {
            return handler;
        }

        public void UpdateAppearance(Control control)
        {
            control.Font = ApplicationHelper.Instance.NormalFont;
        }
    }
}
