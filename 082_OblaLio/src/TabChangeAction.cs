/*
 * Journals closing a script editor tab and replays it. Record writes the tab id and whether it is
 * a document tab, and is skipped during playback. DoExecute parses both values and closes the
 * matching tab with persist set to false.
 */
using System;
using OblaLio.Journal;
using OblaLio.UserInterface;

namespace OblaLio
{
    public class TabChangeAction : JournalExecutableAction
    {
        private const string JournalName = "TabChangeAction";

        public static TabChangeAction Instance
        {
            get { return Singleton<TabChangeAction>.Instance; }
        }

        public static void Register()
        {
            JournalManager.Instance.JournalActionManager.Add(Instance);
        }

        private TabChangeAction() : base(JournalName, allowRun: false)
        {
            this.Execute += DoExecute;
        }

        private object[] CreateParameterList(params object[] objects)
        {
            return objects;
        }

        public void Record(int id, bool isDoc)
        {
            if (JournalManager.Instance.IsJournalRunning)
                return;
            DoJournalOut(JournalName, string.Empty, id, isDoc);
        }

        private void DoExecute(object sender, JournalActionEventArgs e)
        {
            if (e.Parameters.Length != 2)
                throw new ArgumentException("Expecting 3 arguments.");

            int id = Int32.Parse(e.Parameters[0]);
            bool isDoc = Boolean.Parse(e.Parameters[1]);

            // isDoc picks the collection that id indexes: true selects DocumentTabs and false
            // selects ConsoleTabs. The id is used directly as the index, so at replay it must
            // still name a tab in that collection.
            Session.Current.ScriptingContext.ScriptEditorViewModel.CloseTab(isDoc ? Session.Current.ScriptingContext.ScriptEditorViewModel.DocumentTabs[id] : Session.Current.ScriptingContext.ScriptEditorViewModel.ConsoleTabs[id], persist: false);
        }
    }
}
