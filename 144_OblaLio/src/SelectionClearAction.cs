using OblaLio.UserInterface;
using OblaLio.Journal;

namespace OblaLio
{
    /// <summary>
    /// Reset the Selection actions.
    /// </summary>
    internal class SelectionClearAction : JournalExecutableAction
    {
        /// <summary>
        /// The journal name.
        /// </summary>
        private const string JournalName = "SelectionClearAction";

        /// <summary>
        /// Gets the single instance.
        /// </summary>
        public static SelectionClearAction Instance => Singleton<SelectionClearAction>.Instance;

        /// <summary>
        /// Registers this action.
        /// </summary>
        public static void Register()
        {
            JournalManager.Instance.JournalActionManager.Add(Instance);
        }

        /// <summary>
        /// Records this instance.
        /// </summary>
		public void Record()
        {
            if (JournalManager.Instance.IsJournalRunning)
            {
                return;
            }
            // No parameters are written; replay only needs the action name to clear the selection.
            DoJournalOut(JournalName, string.Empty);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SelectionClearAction"/> class.
        /// </summary>
        private SelectionClearAction() : base(JournalName, false)
        {
            this.Execute += DoExecute;
        }

        /// <summary>
        /// Does the execute.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="JournalActionEventArgs"/> instance containing the event data.</param>
        private void DoExecute(object sender, JournalActionEventArgs e)
        {
            // Acts on whichever window is active at replay time, not on the window that was active
            // when the step was recorded.
            InteractionWindow.ActiveWindow.ResetSelection();
        }
    }
}
