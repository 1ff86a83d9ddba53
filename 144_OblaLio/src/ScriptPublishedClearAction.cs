/*
 * Journals clearing of the published script and replays it by calling
 * ScriptIDEViewModel.Instance.UnPublish. Record writes the id as the only parameter unless the
 * journal is running.
 */
using OblaLio.ViewModels;
using OblaLio.Journal;
using System;

namespace OblaLio
{
    internal class ScriptPublishedClearAction : JournalExecutableAction
    {
        private const string JournalName = "ScriptPublishedClearAction";

        public static ScriptPublishedClearAction Instance
        {
            get
            {
                return Singleton<ScriptPublishedClearAction>.Instance;
            }
        }

        public static void Register()
        {
            JournalManager.Instance.JournalActionManager.Add((JournalAction)ScriptPublishedClearAction.Instance);
        }

        private ScriptPublishedClearAction()
          : base("ScriptPublishedClearAction", false)
        {
            Execute += new JournalActionEventHandler(DoExecute);
        }

        private object[] CreateParameterList(params object[] objects)
        {
            return objects;
        }

        public void Record(int id)
        {
            if (JournalManager.Instance.IsJournalRunning)
                return;
            DoJournalOut(JournalName, string.Empty, this.CreateParameterList(id));
        }

        private void DoExecute(object sender, JournalActionEventArgs e)
        {
            if (e.Parameters.Length != 1)
                throw new ArgumentException("Expecting 1 arguments.");
            // The id must parse as an integer or FormatException is thrown. UnPublish takes no
            // argument, so the value does not choose what is cleared.
            int index = int.Parse(e.Parameters[0]);
            ScriptIDEViewModel.Instance.UnPublish();
        }
    }
}
