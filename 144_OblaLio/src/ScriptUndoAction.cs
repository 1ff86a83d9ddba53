/*
 * Journals undo and redo in the script editor and replays them as editor commands on the current
 * document obtained through ScriptChangeAction.GetJournalExecutable.
 */
using ScriptEditorContracts.ViewModels;
using OblaLio.Journal;
using System;

namespace OblaLio
{
    internal class ScriptUndoAction : JournalExecutableAction
    {
        private const string JournalName = "ScriptUndoAction";

        public static ScriptUndoAction Instance
        {
            get
            {
                return Singleton<ScriptUndoAction>.Instance;
            }
        }

        public static void Register()
        {
            JournalManager.Instance.JournalActionManager.Add((JournalAction)ScriptUndoAction.Instance);
        }

        private ScriptUndoAction()
          : base("ScriptUndoAction", false)
        {
            Execute += new JournalActionEventHandler(DoExecute);
        }

        public void Record(bool redo)
        {
            if (JournalManager.Instance.IsJournalRunning)
                return;
            // The single parameter is true for redo and false for undo; nothing is written while
            // the journal runs.
            DoJournalOut(JournalName, string.Empty, (object)redo);
        }

        private void DoExecute(object sender, JournalActionEventArgs e)
        {
            if (e.Parameters.Length != 1)
                throw new ArgumentException("Expecting 1 arguments");
            // The cast to ISyntaxEditorBaseViewModel on the next line throws InvalidCastException
            // if the current document is another type; true runs "Redo" and false runs "Undo".
            bool parameter = bool.Parse(e.Parameters[0]);
            ((ScriptEditorContracts.ViewModels.ISyntaxEditorBaseViewModel)ScriptChangeAction.GetJournalExecutable().GetCurrentDocument()).RunCommand(parameter ? "Redo" : "Undo", (object)null);
        }
    }
}
