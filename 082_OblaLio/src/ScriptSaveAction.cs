/*
 * Journals saving the active script document to a path and replays the save. Record writes the
 * path and is skipped while a journal is running. DoExecute assigns that path to the active
 * document and then saves it through the script editor view model.
 */
using System;
using OblaLio.Journal;
using OblaLio.UserInterface;

namespace OblaLio
{
    public class ScriptSaveAction : JournalExecutableAction
    {
        private const string JournalName = "ScriptSaveAction";

        public static ScriptSaveAction Instance
        {
            get { return Singleton<ScriptSaveAction>.Instance; }
        }

        public static void Register()
        {
            JournalManager.Instance.JournalActionManager.Add(Instance);
        }

        private ScriptSaveAction() : base("ScriptSaveAction", allowRun: false)
        {
            this.Execute += DoExecute;
        }

        public void Record(string path)
        {
            if (JournalManager.Instance.IsJournalRunning)
                return;
            DoJournalOut(JournalName, string.Empty, path);
        }

        private void DoExecute(object sender, JournalActionEventArgs e)
        {
            if (e.Parameters.Length != 1)
                throw new ArgumentException("Expecting 1 arguments");
            // Environment variables in the stored path, such as %TEMP%, are expanded at replay
            // time, so one journal line can resolve to different folders on different machines.
            string path = Environment.ExpandEnvironmentVariables(e.Parameters[0]);
            // An active document must exist at replay, and its current path is overwritten before
            // the save.
            Session.Current.ScriptingContext.ScriptEditorViewModel.ActiveDocument.Path = path;
            Session.Current.ScriptingContext.ScriptEditorViewModel.SaveDocument(Session.Current.ScriptingContext.ScriptEditorViewModel.ActiveDocument, false);
        }
    }
}
