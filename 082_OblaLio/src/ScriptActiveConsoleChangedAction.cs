/*
 * Journals which console tab is active and restores it on replay. Record writes the tab index as
 * the only parameter unless a journal is running. DoExecute requires exactly one parameter and
 * parses it with int.Parse, which throws on non-numeric text. It then either activates the console
 * tab at that index or, when the index is not below the tab count, creates a new document with the
 * current script environment's API context.
 */
using System;
using OblaLio.UserInterface;

namespace OblaLio
{
	public class ScriptActiveConsoleChangedAction : Journal.JournalExecutableAction
	{
        private const string JournalName = "ScriptActiveConsoleChangedAction";

        private ScriptActiveConsoleChangedAction() : base(JournalName, false)
        {
            Execute += DoExecute;
        }

        private object[] CreateParameterList(params object[] objects)
        {
            return objects;
        }

        public void Record(int id)
        {
            if (Journal.JournalManager.Instance.IsJournalRunning)
                return;
            DoJournalOut(JournalName, string.Empty, id);
        }

        private void DoExecute(object sender, Journal.JournalActionEventArgs e)
        {
            if (e.Parameters.Length != 1)
                throw new ArgumentException("Expecting 3 arguments.");
            int consoleIndex = int.Parse(e.Parameters[0]);
            // For example, with two console tabs, index 1 activates the second tab and index 2 or
            // higher creates a new document instead.
            if (Session.Current.ScriptingContext.ScriptEditorViewModel.ConsoleTabs.Count <= consoleIndex)
                Session.Current.ScriptingContext.ScriptEditorViewModel.CreateNewDocument(null, Session.Current.ScriptingContext.ScriptEditorViewModel.ScriptEnvironment.ApiContext);
            else
                Session.Current.ScriptingContext.ScriptEditorViewModel.ActiveConsoleTab = Session.Current.ScriptingContext.ScriptEditorViewModel.ConsoleTabs[consoleIndex];
        }

        public static ScriptActiveConsoleChangedAction Instance
        {
            get { return Singleton<ScriptActiveConsoleChangedAction>.Instance; }
        }

        public static void Register()
        {
            Journal.JournalManager.Instance.JournalActionManager.Add(Instance);
        }
    }
}
