/*
 * Journals undo and redo commands for the script console and replays them. Record stores a single
 * flag, true for redo, and is skipped during playback. DoExecute parses that flag and runs the
 * matching "Redo" or "Undo" command on the console line of the script environment.
 */
using System;
using OblaLio.Journal;
using OblaLio.UserInterface;

namespace OblaLio
{
    public class ScriptLineUndoAction : JournalExecutableAction
    {
        private const string JournalName = "ScriptLineUndoAction";

        public static ScriptLineUndoAction Instance
        {
            get { return Singleton<ScriptLineUndoAction>.Instance; }
        }

        public static void Register()
        {
            JournalManager.Instance.JournalActionManager.Add(Instance);
        }

        private ScriptLineUndoAction() : base(JournalName, allowRun: false)
        {
            this.Execute += DoExecute;
        }

        public void Record(bool redo)
        {
            if (JournalManager.Instance.IsJournalRunning)
                return;
            DoJournalOut(JournalName, string.Empty, redo);
        }

        private void DoExecute(object sender, JournalActionEventArgs e)
        {
            if (e.Parameters.Length != 1)
                throw new ArgumentException("Expecting 1 arguments");
            // Boolean.Parse accepts only true or false, ignoring case and surrounding whitespace;
            // any other text throws FormatException.
            var redo = Boolean.Parse(e.Parameters[0]);
            Session.Current.ScriptingContext.ScriptEditorViewModel.ScriptEnvironment.ConsoleViewModel.Line.RunCommand(redo ? "Redo" : "Undo");
        }
    }
}
