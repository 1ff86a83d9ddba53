/*
 * Journals the saving of a script group and replays it through
 * ScriptIDEViewModel.Instance.CreateGroup. Record writes id, name and the replace flag as three
 * parameters, skipping the write while the journal is running. Replay requires exactly those three
 * values and passes name and replace on.
 */
using OblaLio.ViewModels;
using OblaLio.Journal;
using System;

namespace OblaLio
{
    internal class ScriptGroupSaveAction : JournalExecutableAction
    {
        private const string JournalName = "ScriptGroupSaveAction";

        public static ScriptGroupSaveAction Instance
        {
            get
            {
                return Singleton<ScriptGroupSaveAction>.Instance;
            }
        }

        public static void Register()
        {
            JournalManager.Instance.JournalActionManager.Add((JournalAction)ScriptGroupSaveAction.Instance);
        }

        private ScriptGroupSaveAction()
          : base("ScriptGroupSaveAction", false)
        {
            Execute += new JournalActionEventHandler(DoExecute);
        }

        private object[] CreateParameterList(params object[] objects)
        {
            return objects;
        }

        public void Record(int id, string name, bool replace)
        {
            if (JournalManager.Instance.IsJournalRunning)
                return;
            DoJournalOut(JournalName, string.Empty, this.CreateParameterList(id, name, replace));
        }

        private void DoExecute(object sender, JournalActionEventArgs e)
        {
            if (e.Parameters.Length != 3)
                throw new ArgumentException("Expecting 3 arguments.");
            // The id is still parsed, so a non-integer first value throws FormatException before
            // any group is created.
            int index = int.Parse(e.Parameters[0]);
            string name = e.Parameters[1];
            // bool.Parse accepts "True" or "False" in any letter case, with surrounding whitespace
            // allowed, and throws on anything else.
            bool replace = bool.Parse(e.Parameters[2]);
            ScriptIDEViewModel.Instance.CreateGroup(name, replace);
        }
    }
}
