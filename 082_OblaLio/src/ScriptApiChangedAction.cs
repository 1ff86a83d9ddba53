/*
 * Journals the selected API version string and restores it on replay. Record writes the string as
 * the only parameter unless a journal is running. DoExecute requires exactly one parameter and
 * assigns it unchanged to the editor view model's ActiveApiVersion; no parsing or check against
 * known versions is done here.
 */
using System;
using OblaLio.UserInterface;

namespace OblaLio
{
	public class ScriptApiChangedAction : Journal.JournalExecutableAction
	{
		private const string JournalName = "ScriptApiChangedAction";

		private ScriptApiChangedAction()
				: base(JournalName, false)
		{
			Execute += DoExecute;
		}


		private object[] CreateParameterList(params object[] objects)
		{
            return objects;
		}


		public void Record(string id)
		{
            if (Journal.JournalManager.Instance.IsJournalRunning)
                return;
            DoJournalOut(JournalName, string.Empty, id);
		}

		void DoExecute(object sender, Journal.JournalActionEventArgs e)
		{
			if (e.Parameters.Length != 1)
				throw new ArgumentException("Expecting 1 arguments.");
            Session.Current.ScriptingContext.ScriptEditorViewModel.ActiveApiVersion = e.Parameters[0];
		}

        public static ScriptApiChangedAction Instance
        {
            get { return Singleton<ScriptApiChangedAction>.Instance; }
        }

        public static void Register()
        {
            Journal.JournalManager.Instance.JournalActionManager.Add(Instance);
        }
	}
}
