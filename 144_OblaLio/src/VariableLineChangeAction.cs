using OblaLio.Journal;
using OblaLio.ViewModels;
using FeatureTrackEditorViewModel = OblaLio.ViewModels.Script.FeatureTrackEditorViewModel;

namespace OblaLio
{
    /// <summary>
    /// Journal action that sets the parameter line of the feature track editor.
    /// </summary>
    internal class VariableLineChangeAction : JournalExecutableAction
    {
        /// <summary>
        /// The journal name.
        /// </summary>
        private const string JournalName = "VariableLineChangeAction";

        /// <summary>
        /// Gets the single instance.
        /// </summary>
        public static VariableLineChangeAction Instance => Singleton<VariableLineChangeAction>.Instance;

        /// <summary>
        /// Registers this action.
        /// </summary>
        public static void Register()
        {
            JournalManager.Instance.JournalActionManager.Add(Instance);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="VariableLineChangeAction"/> class.
        /// </summary>
        private VariableLineChangeAction() : base(JournalName, false)
        {
            this.Execute += DoExecute;
        }

        /// <summary>
        /// Creates the variable list.
        /// </summary>
        /// <param name="objects">The objects.</param>
        /// <returns>The created variable list.</returns>
        private object[] CreateVariableList(params object[] objects)
        {
            return objects;
        }

        /// <summary>
        /// Records the specified code.
        /// </summary>
        /// <param name="code">The code.</param>
        public void Record(string code)
        {
            if (JournalManager.Instance.IsJournalRunning)
            {
                return;
            }

            // Line breaks are turned into spaces so the code fits on one journal line; "a\r\nb" is
            // recorded as "a b".
            var fixedCode = code.Replace("\r\n", " ").Replace("\r", " ").Replace("\n", " ");

            // An empty value is written as the marker "~~~CLEAR~~~", so the journal step always
            // has a parameter; replay turns the marker back into an empty line.
            DoJournalOut(JournalName, string.Empty, string.IsNullOrEmpty(fixedCode) ?
                CreateVariableList("~~~CLEAR~~~") : CreateVariableList(fixedCode));
        }

        /// <summary>
        /// Does the execute.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="JournalActionEventArgs"/> instance containing the event data.</param>
        private void DoExecute(object sender, JournalActionEventArgs e)
        {
            var code = e.Parameters[0];
            // Parameter text that is exactly the marker is read back as an empty line, so code
            // that is literally "~~~CLEAR~~~" cannot be restored.
            FeatureTrackEditorViewModel.Instance.SetParameterLine(code == "~~~CLEAR~~~" ? string.Empty : code);
        }

        /// <summary>
        /// Does the journal out.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <param name="winName">Name of the win.</param>
        /// <param name="Variables">The variables.</param>
        public override void DoJournalOut(string name, string winName, params object[] Variables)
        {
            // This override writes the step with an empty window name and ignores winName, so the
            // step is not tied to any window.
            JournalManager.Instance.WriteJournalStepLine(string.Empty, name, Variables);
        }
    }
}
