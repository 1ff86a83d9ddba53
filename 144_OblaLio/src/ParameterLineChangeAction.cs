namespace OblaLio
{
    using System;
    using Journal;
    using UserInterface;
    using ViewModels;
    using FeatureTrackEditorViewModel = OblaLio.ViewModels.Script.FeatureTrackEditorViewModel;

    /// <summary>
    /// Journal action for changes to the parameter line
    /// </summary>
    internal class ParameterLineChangeAction : JournalExecutableAction
    {
        /// <summary>
        /// Journal step name written by Record and matched on replay.
        /// </summary>
        private const string JournalName = "ParameterLineChangeAction";

        /// <summary>
        /// Return the action instance
        /// </summary>
        public static ParameterLineChangeAction Instance
        {
            get { return Singleton<ParameterLineChangeAction>.Instance; }
        }

        /// <summary>
        /// Register the instance action
        /// </summary>
        public static void Register()
        {
            JournalManager.Instance.JournalActionManager.Add(Instance);
        }

        /// <summary>
        /// Constructor
        /// </summary>
        private ParameterLineChangeAction()
            : base(JournalName)
        {
            Execute += DoExecute;
        }

        private object[] CreateParameterList(params object[] objects)
        {
            return objects;
        }

        /// <summary>
        /// Records the given change as journal output.
        /// </summary>
        /// <param name="code">The code to record.</param>
        public void Record(string code)
        {
            // Changes made while a journal is replaying are not recorded again.
            if (JournalManager.Instance.IsJournalRunning)
            {
                return;
            }

            // Remove new lines for reading on a single line
            string inputData = code.Replace("\r\n", " ").Replace("\r", " ").Replace("\n", " ").Replace(",", "~!@~!");
            // An empty result is written as "~~~CLEAR~~~" so the step still carries a value.
            DoJournalOut(JournalName, string.Empty, string.IsNullOrEmpty(inputData) ? CreateParameterList("~~~CLEAR~~~") : CreateParameterList(inputData));
        }

        private void DoExecute(object sender, JournalActionEventArgs e)
        {
            // Restore commas and replace code
            string readData = e.Parameters[0]?.Replace("~!@~!", "," );
            if(readData == "~~~CLEAR~~~")
            {
                FeatureTrackEditorViewModel.Instance.SetParameterLine(string.Empty);
            }
            else
            {
                FeatureTrackEditorViewModel.Instance.SetParameterLine(readData);
            }
        }

        /// <summary>
        /// DoJournalOut
        /// </summary>
        /// <param name="name"></param>
        /// <param name="winName"></param>
        /// <param name="parameters"></param>
        public override void DoJournalOut(string name, string winName, params object[] parameters)
        {
            JournalManager.Instance.WriteJournalStepLine(string.Empty, name, parameters);
        }
    }
}
