using OblaLio.Journal;
using OblaLio.ViewModels;

namespace OblaLio
{
    /// <summary>
    /// Journal action that saves the active script document.
    /// </summary>
    internal class ScriptSaveAction : JournalExecutableAction
    {
        /// <summary>
        /// The journal name.
        /// </summary>
        private const string JournalName = "ScriptSaveAction";

        /// <summary>
        /// Gets the single instance.
        /// </summary>
        public static ScriptSaveAction Instance => Singleton<ScriptSaveAction>.Instance;

        /// <summary>
        /// Registers this action.
        /// </summary>
        public static void Register()
        {
            // Registration adds the shared singleton, so replay finds this action by its journal
            // name; calling this twice would add the same instance twice.
            JournalManager.Instance.JournalActionManager.Add(Instance);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ScriptSaveAction"/> class.
        /// </summary>
        private ScriptSaveAction() : base(JournalName, false)
        {
            this.Execute += DoExecute;
        }

        /// <summary>
        /// Records the specified path.
        /// </summary>
        /// <param name="path">The path.</param>
        public void Record(string path)
        {
            // Nothing is written while a journal is replaying, so a replayed save does not record
            // itself a second time.
            if (JournalManager.Instance.IsJournalRunning)
            {
                return;
            }
            DoJournalOut(JournalName, string.Empty, path);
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
                throw new System.ArgumentException("Expecting 1 arguments");
            }
            var path = e.Parameters[0];

            // The recorded path is applied to the active document before saving, so replay writes
            // to the same file even if the current path differs.
            ScriptIDEViewModel.Instance.ActiveDocument.Path = path;
            ScriptIDEViewModel.Instance.SaveDocument(ScriptIDEViewModel.Instance.ActiveDocument, false);
        }
    }
}
