using System;
using ScriptEditorContracts.ViewModels;
using OblaLio.Journal;

namespace OblaLio
{
    /// <summary>
    /// Journal action that undoes or redoes a console line command.
    /// </summary>
    internal class ScriptLineUndoAction : JournalExecutableAction
    {
        /// <summary>
        /// The journal name.
        /// </summary>
        private const string JournalName = "ScriptLineUndoAction";

        /// <summary>
        /// Gets the single instance.
        /// </summary>
        public static ScriptLineUndoAction Instance => Singleton<ScriptLineUndoAction>.Instance;

        /// <summary>
        /// Registers this action.
        /// </summary>
        public static void Register()
        {
            JournalManager.Instance.JournalActionManager.Add(Instance);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ScriptLineUndoAction"/> class.
        /// </summary>
        private ScriptLineUndoAction() : base(JournalName, false)
        {
            Execute += DoExecute;
        }

        /// <summary>
        /// Records the specified redo.
        /// </summary>
        /// <param name="redo">if set to <c>true</c> [redo].</param>
		public void Record(bool redo)
        {
            if (JournalManager.Instance.IsJournalRunning)
            {
                return;
            }
            // A single flag records the direction: true for redo, false for undo.
            DoJournalOut(JournalName, string.Empty, redo);
        }

        /// <summary>
        /// Does the execute.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="JournalActionEventArgs"/> instance containing the event data.</param>
        private void DoExecute(object sender, JournalActionEventArgs e)
        {
            if (e.Parameters.Length != 1)
            {
                throw new ArgumentException("Expecting 1 arguments");
            }
            var redo = bool.Parse(e.Parameters[0]);

            // The undo or redo goes to the current console's command line as the text command
            // "Redo" or "Undo", not through the undo manager directly.
            ScriptChangeAction.GetJournalExecutable().GetCurrentConsole().Line.RunCommand(redo ?
                "Redo" : "Undo");
        }
    }
}
