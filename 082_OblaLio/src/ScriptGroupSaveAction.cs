/*
 * Writes the creation of a script group as a journal line and replays it on playback. Record
 * writes id, name and replace, in that order, and does nothing while a journal is running, so
 * playback appends no new lines. DoExecute, hooked to Execute in the constructor, parses the three
 * values back and asks the script editor view model to create the group.
 */
using System;
using OblaLio.Journal;
using OblaLio.UserInterface;

namespace OblaLio
{
    public class ScriptGroupSaveAction : JournalExecutableAction
    {
        private const string JournalName = "ScriptGroupSaveAction";

        public static ScriptGroupSaveAction Instance
        {
            get { return Singleton<ScriptGroupSaveAction>.Instance; }
        }

        public static void Register()
        {
            JournalManager.Instance.JournalActionManager.Add(Instance);
        }

        private ScriptGroupSaveAction() : base(JournalName, allowRun: false)
        {
            this.Execute += DoExecute;
        }

        private object[] CreateParameterList(params object[] objects)
        {
            return objects;
        }

        public void Record(int id, string name, bool replace)
        {
            if (JournalManager.Instance.IsJournalRunning)
                return;
            DoJournalOut(JournalName, string.Empty, CreateParameterList(id, name, replace));
        }

        private void DoExecute(object sender, JournalActionEventArgs e)
        {
            // Parameters arrive as strings in the order Record wrote them. A count other than
            // three, or a value that Int32.Parse or Boolean.Parse rejects, throws before any group
            // is created.
            if (e.Parameters.Length != 3)
                throw new ArgumentException("Expecting 3 arguments.");

            int id = Int32.Parse(e.Parameters[0]);
            string name = e.Parameters[1];
            bool replace = Boolean.Parse(e.Parameters[2]);

            Session.Current.ScriptingContext.ScriptEditorViewModel.CreateGroup(name, replace);
        }
    }
}
