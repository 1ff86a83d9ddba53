using OblaLio.Commands;
using OblaLio.UICommands;
using OblaLio.UserInterface;

namespace OblaLio
{
    /// <summary>
    /// What the Discovery host sets when it embeds the program's views: the folder its log files go to and its
    /// module, and the tool its embedded windows go back to.
    /// </summary>
    internal static class ViewEmbedding
    {
        /// <summary>
        /// The folder the host keeps its log files in, where the program's log goes too; null or empty when the host
        /// names none, and the log goes to the program's own folder.
        /// </summary>
        public static string LogFileDirectory { get; set; }

        /// <summary>
        /// The Discovery module of the embedded session; null when none is loaded.
        /// </summary>
        public static DiscoveryModule DiscoModule { get; set; }

        /// <summary>
        /// Sets the select tool on the window, the tool an embedded window goes back to when a tool ends, so that
        /// no tool that embeds a window of its own is left active.
        /// </summary>
        public static void SetSelectTool(IInteractionWindow window)
        {
            SetToolCommand.Execute(window, new SelectionTool(window, SelectionToolMode.Normal), UICommandHelper.SelectCommand.Text);
        }
    }
}
