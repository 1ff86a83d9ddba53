using OblaLio.Journal;
using OblaLio.ViewModels;
using ScriptEditorContracts.ViewModels;

namespace OblaLio
{
    /// <summary>
    /// Journal action that turns script recording on or off.
    /// </summary>
    internal class ScriptSetRecordAction : JournalExecutableAction
    {
        /// <summary>
        /// The journal name.
        /// </summary>
        private const string JournalName = "ScriptSetRecordAction";

        /// <summary>
        /// Gets the single instance.
        /// </summary>
        public static ScriptSetRecordAction Instance => Singleton<ScriptSetRecordAction>.Instance;

        /// <summary>
        /// Registers this action.
        /// </summary>
        public static void Register()
        {
            JournalManager.Instance.JournalActionManager.Add(Instance);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ScriptSetRecordAction"/> class.
        /// </summary>
        private ScriptSetRecordAction() : base(JournalName, false)
        {
            this.Execute += DoExecute;
        }

        /// <summary>
        /// Creates the parameter list.
        /// </summary>
        /// <param name="objects">The objects.</param>
        /// <returns>The created parameter list.</returns>
        private object[] CreateParameterList(params object[] objects)
        {
            return objects;
        }

        /// <summary>
        /// Records the specified on.
        /// </summary>
        /// <param name="on">if set to <c>true</c> [on].</param>
        public void Record(bool on)
        {
            if (JournalManager.Instance.IsJournalRunning)
            {
                return;
            }
            // Only the new on or off state is written, not a toggle, so replay sets the same state
            // whatever the state before it was.
            DoJournalOut(JournalName, string.Empty, on);
        }

        /// <summary>
        /// Does the execute.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="JournalActionEventArgs"/> instance containing the event data.</param>
        private void DoExecute(object sender, JournalActionEventArgs e)
        {
            // Exactly one parameter is required, even though the message text mentions three.
            if (e.Parameters.Length != 1)
            {
                throw new System.ArgumentException("Expecting 3 arguments.");
            }
            var on = bool.Parse(e.Parameters[0]);
            ScriptIDEViewModel.Instance.ScriptEnvironment.RecordEnabled = on;
        }
    }
}
