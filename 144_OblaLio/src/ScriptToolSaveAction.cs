/*
 * Journals saving of a script tool and replays it through ScriptIDEViewModel.Instance.CreateTool.
 * Record writes three parameters, id, name and replace, unless the journal is running.
 */
using OblaLio.ViewModels;
using OblaLio.Journal;
using System;

namespace OblaLio
{
    internal class ScriptToolSaveAction : JournalExecutableAction
    {
        private const string JournalName = "ScriptToolSaveAction";

        public static ScriptToolSaveAction Instance
        {
            get
            {
                return Singleton<ScriptToolSaveAction>.Instance;
            }
        }

        public static void Register()
        {
            JournalManager.Instance.JournalActionManager.Add((JournalAction)ScriptToolSaveAction.Instance);
        }

        private ScriptToolSaveAction()
          : base("ScriptToolSaveAction", false)
        {
            Execute += new JournalActionEventHandler(DoExecute);
        }

        private object[] CreateParameterList(params object[] objects)
        {
            return objects;
        }

        public void Record(int id, string name, string description, string iconPath, bool replace)
        {
            if (JournalManager.Instance.IsJournalRunning)
                return;
            // Description and icon path are not among the written parameters, so a replay cannot
            // restore them.
            DoJournalOut(JournalName, string.Empty, this.CreateParameterList(id, name, replace));
        }

        private void DoExecute(object sender, JournalActionEventArgs e)
        {
            if (e.Parameters.Length != 3)
                throw new ArgumentException("Expecting 3 arguments.");
            int index = int.Parse(e.Parameters[0]);
            string name = e.Parameters[1];
            bool replace = bool.Parse(e.Parameters[2]);
            // Description and icon path were never journaled, so they are passed as empty strings.
            // The id is parsed, throwing on non-integer text, but is not passed on.
            ScriptIDEViewModel.Instance.CreateTool(name, string.Empty, string.Empty, replace);
        }
    }
}
