/*
 * Journals clearing of the published script and replays it. Record writes the id as the single
 * parameter and is skipped while a journal is running. DoExecute requires exactly one parameter,
 * parses it as an integer and calls UnPublish on the script editor view model.
 */
using System;
using OblaLio.Journal;
using OblaLio.UserInterface;

namespace OblaLio
{
    public class ScriptPublishedClearAction : JournalExecutableAction
    {
        private const string JournalName = "ScriptPublishedClearAction";

        public static ScriptPublishedClearAction Instance
        {
            get { return Singleton<ScriptPublishedClearAction>.Instance; }
        }

        public static void Register()
        {
            JournalManager.Instance.JournalActionManager.Add(Instance);
        }

        private ScriptPublishedClearAction() : base(JournalName, allowRun: false)
        {
            this.Execute += DoExecute;
        }

        private object[] CreateParameterList(params object[] objects)
        {
            return objects;
        }

        public void Record(int id)
        {
            if (JournalManager.Instance.IsJournalRunning)
                return;
            DoJournalOut(JournalName, string.Empty, CreateParameterList(id));
        }

        private void DoExecute(object sender, JournalActionEventArgs e)
        {
            if (e.Parameters.Length != 1)
                throw new ArgumentException("Expecting 3 arguments.");

            // Int32.Parse throws FormatException on a non-numeric value, so a malformed line stops
            // before UnPublish is reached.
            int id = Int32.Parse(e.Parameters[0]);

            Session.Current.ScriptingContext.ScriptEditorViewModel.UnPublish();
        }
    }
}
