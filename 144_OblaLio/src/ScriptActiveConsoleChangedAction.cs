/*
 * Journals which script console tab is active, by index. Record writes the tab index unless a
 * journal is running. Replay selects the tab at that index, or creates a new document when the
 * index is past the last tab.
 */
using OblaLio.Journal;
using OblaLio.ViewModels;
using System;

namespace OblaLio
{
    class ScriptActiveConsoleChangedAction : JournalExecutableAction
    {
        private const string JournalName = nameof(ScriptActiveConsoleChangedAction);

        public static ScriptActiveConsoleChangedAction Instance => Singleton<ScriptActiveConsoleChangedAction>.Instance;

        public static void Register()
        {
            JournalManager.Instance.JournalActionManager.Add(Instance);
        }

        private ScriptActiveConsoleChangedAction() : base(JournalName, false)
        {
            Execute += this.DoExecute;
        }

        private object[] CreateParameterList(params object[] objects)
        {
            return objects;
        }

        public void Record(int id)
        {
            if (JournalManager.Instance.IsJournalRunning)
            {
                return;
            }

            DoJournalOut(JournalName, string.Empty, new object[] { id });
        }

        private void DoExecute(object sender, JournalActionEventArgs e)
        {            
            if (e.Parameters.Length != 1)
            {
                throw new ArgumentException("Expecting 3 arguments.");
            }

            // Exactly one parameter, the index, is read. int.Parse throws on non-numeric text.
            int id = int.Parse(e.Parameters[0]);
            // Example: with two tabs, id 2 or higher creates a new document with the environment's
            // ApiContext and returns without setting ActiveConsoleTab here.
            if (ScriptIDEViewModel.Instance.ConsoleTabs.Count <= id)
            {
                ScriptIDEViewModel.Instance.CreateNewDocument(null, ScriptIDEViewModel.Instance.ScriptEnvironment.ApiContext);
                return;
            }
            ScriptIDEViewModel.Instance.ActiveConsoleTab = ScriptIDEViewModel.Instance.ConsoleTabs[id];
        }
    }
}
