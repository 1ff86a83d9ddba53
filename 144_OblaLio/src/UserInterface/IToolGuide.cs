using OblaLio.Commands;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Provides a Tool Guide UI for this tool.
    /// </summary>
    internal interface IToolGuide
    {
        /// <summary>
        /// Initializes the tool guide dialog with buttons and button groups for this tool.
        /// </summary>
        /// <param name="dialog">The tool guide dialog object.</param>
        void InitializeToolGuideDialog(IToolGuideDialog dialog);

        /// <summary>
        /// True if the tool shouldn't respond to escape or ToolCancel.
        /// </summary>
        bool Locked
        {
            // While true, escape and cancel leave the tool running.
            get;
        }

        /// <summary>
        /// Fires when the tool is reset so the Tool Guide can update its values.
        /// </summary>
        event System.EventHandler Reset;

        /// <summary>
        /// This is called when the command or hotkey for canceling is executed.
        /// </summary>
        /// <returns>return false if it's okay to allow the command to execute.</returns>
        bool ProcessEscape();

        /// <summary>
        /// Checks if the selection is valid for this tool.
        /// </summary>
        /// <param name="selection">object to check.</param>
        /// <param name="initializing">is true while the tool is initializing to check selection</param>
        bool IsValid(IEvaluation selection, bool initializing);
    }
}
