/*
 * Replays a clear of the script editor: DoExecute ignores any parameters and sets the text of the
 * active editor's active document to an empty string. Register adds the shared instance to the
 * journal's action manager so that steps of this kind reach it.
 */
using OblaLio.UserInterface;

namespace OblaLio
{
	public class ScriptClearAction : Journal.JournalExecutableAction
	{
        private const string JournalName = "ScriptClearAction";

        private ScriptClearAction() : base(JournalName, false)
        {
            Execute += DoExecute;
        }

        private void DoExecute(object sender, Journal.JournalActionEventArgs e)
        {
            Session.Current.ScriptingContext.ActiveEditorViewModel.ActiveDocument.Text = string.Empty;
        }

        public static ScriptClearAction Instance
        {
            get { return Singleton<ScriptClearAction>.Instance; }
        }

        public static void Register()
        {
            Journal.JournalManager.Instance.JournalActionManager.Add(Instance);
        }
    }
}
