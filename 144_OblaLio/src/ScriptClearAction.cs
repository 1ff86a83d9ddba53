/*
 * A singleton journal action that empties the text of the active script document when it executes.
 * It clears the feature-track editor when the current scripting environment is a feature-track
 * environment, and the script IDE otherwise. Register adds the single instance to the journal
 * action manager.
 */
using OblaLio.Journal;
using OblaLio.UserInterface;
using OblaLio.ViewModels;
using OblaLio.Commands;
using FeatureTrackEditorViewModel = OblaLio.ViewModels.Script.FeatureTrackEditorViewModel;

namespace OblaLio
{
    internal class ScriptClearAction : JournalExecutableAction
    {
        private const string JournalName = "ScriptClearAction";

        public static ScriptClearAction Instance => Singleton<ScriptClearAction>.Instance;

        public static void Register()
        {
            JournalManager.Instance.JournalActionManager.Add(Instance);
        }

        private ScriptClearAction() : base(JournalName, false)
        {
            Execute += DoExecute;
        }

        private void DoExecute(object sender, JournalActionEventArgs e)
        {
            if (Session.Current.ScriptingContext.ActiveEnvironment is IFeatureTrackEnvironment)
                FeatureTrackEditorViewModel.Instance.ActiveDocument.Text = string.Empty;
            else
                ScriptIDEViewModel.Instance.ActiveDocument.Text = string.Empty;
        }
    }
}
