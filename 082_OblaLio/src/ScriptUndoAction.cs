/*
 * Journals an undo or redo in the script editor and replays it. Record writes the redo flag as the
 * only parameter unless a journal is running. DoExecute parses it with bool.Parse, which accepts
 * True or False in any letter case and throws otherwise. It then runs the Redo or Undo command on
 * the environment's document view model with a null argument.
 */
using System;
using OblaLio.UserInterface;

namespace OblaLio
{
	public class ScriptUndoAction : Journal.JournalExecutableAction
	{
		const string JournalName = "ScriptUndoAction";

		ScriptUndoAction()
			: base(JournalName, false)
		{
			Execute += DoExecute;
		}


		public void Record(bool redo)
		{
            if (Journal.JournalManager.Instance.IsJournalRunning)
                return;
            DoJournalOut(JournalName, string.Empty, redo);
		}

		void DoExecute(object sender, Journal.JournalActionEventArgs e)
		{
			if (e.Parameters.Length != 1)
				throw new ArgumentException("Expecting 1 arguments");
			bool redo = bool.Parse(e.Parameters[0]);
            Session.Current.ScriptingContext.ScriptEditorViewModel.ScriptEnvironment.DocumentViewModel.RunCommand( redo ? "Redo" : "Undo", null);
        }

        public static ScriptUndoAction Instance
        {
            get { return Singleton<ScriptUndoAction>.Instance; }
        }

        public static void Register()
        {
            Journal.JournalManager.Instance.JournalActionManager.Add(Instance);
        }
    }
}
