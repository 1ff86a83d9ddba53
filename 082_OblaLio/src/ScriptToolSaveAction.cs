/*
 * Journals creating a script tool and replays it. Record is skipped during playback and writes
 * only id, name and replace, in that order. DoExecute requires exactly those three values and
 * parses them. It then calls CreateTool with the name, empty strings for the two middle arguments,
 * and the replace flag.
 */
using System;
using OblaLio;
using OblaLio.Journal;
using OblaLio.UserInterface;

namespace OblaLio
{
    public class ScriptToolSaveAction : JournalExecutableAction
    {
        private const string JournalName = "ScriptToolSaveAction";

        public static ScriptToolSaveAction Instance
        {
            get { return Singleton<ScriptToolSaveAction>.Instance; }
        }

        public static void Register()
        {
            JournalManager.Instance.JournalActionManager.Add(Instance);
        }

        private ScriptToolSaveAction() : base(JournalName, allowRun: false)
        {
            this.Execute += DoExecute;
        }

        private object[] CreateParameterList(params object[] objects)
        {
            return objects;
        }

        public void Record(int id, string name, string description, string iconPath, bool replace)
        {
            if (JournalManager.Instance.IsJournalRunning)
                return;
            DoJournalOut(JournalName, string.Empty, CreateParameterList(id, name, replace));
        }

        private void DoExecute(object sender, JournalActionEventArgs e)
        {
            // A count other than three, a non-integer id, or a replace value other than true or
            // false throws before any tool is created.
            if (e.Parameters.Length != 3)
                throw new ArgumentException("Expecting 3 arguments.");

            int id = Int32.Parse(e.Parameters[0]);
            string name = e.Parameters[1];
            bool replace = Boolean.Parse(e.Parameters[2]);

            Session.Current.ScriptingContext.ScriptEditorViewModel.CreateTool(name, string.Empty, string.Empty, replace);
        }
    }
}
