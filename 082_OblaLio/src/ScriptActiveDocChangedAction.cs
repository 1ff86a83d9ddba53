/*
 * Journals which document tab is active and restores it on replay. Record writes the tab index as
 * the only parameter unless a journal is running. DoExecute requires exactly one parameter, parses
 * it as an integer, and either activates that document tab or creates a new document with the
 * current environment's API context.
 */
using System;
using OblaLio.UserInterface;

namespace OblaLio
{
	public class ScriptActiveDocChangedAction : Journal.JournalExecutableAction
	{
        private const string JournalName = "ScriptActiveDocChangedAction";

        private ScriptActiveDocChangedAction()
            : base(JournalName, false)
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
			int tabIndex = int.Parse(e.Parameters[0]);
			// The new-document branch begins one index earlier than in the console action: with
			// three document tabs, indexes 0 and 1 activate a tab, while 2 or higher creates a new
			// document.
			if(Session.Current.ScriptingContext.ScriptEditorViewModel.DocumentTabs.Count - 1 <= tabIndex)
                Session.Current.ScriptingContext.ScriptEditorViewModel.CreateNewDocument(null, Session.Current.ScriptingContext.ScriptEditorViewModel.ScriptEnvironment.ApiContext);
            else
                Session.Current.ScriptingContext.ScriptEditorViewModel.ActiveDocumentTab = Session.Current.ScriptingContext.ScriptEditorViewModel.DocumentTabs[tabIndex];
        }

        public static ScriptActiveDocChangedAction Instance
        {
            get { return Singleton<ScriptActiveDocChangedAction>.Instance; }
        }

        public static void Register()
        {
            Journal.JournalManager.Instance.JournalActionManager.Add(Instance);
        }
    }
}
