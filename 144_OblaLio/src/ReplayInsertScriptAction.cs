namespace OblaLio
{
    using System;
    using RalvoLio.ViewModels;
    using RalvoLio.ViewModels.Script;
    using Journal;
    using UserInterface;
    using ViewModels;
    using FeatureTrackEditorViewModel = OblaLio.ViewModels.Script.FeatureTrackEditorViewModel;

    /// <summary>
    /// Journal action for script IDE script insertion.
    /// </summary>
    public class ReplayInsertScriptAction : JournalExecutableAction
    {
        /// <summary>
        /// Journal step name written by Record and matched on replay.
        /// </summary>
        private const string JournalName = "ReplayInsertScriptAction";

        /// <summary>
        /// Return the action instance
        /// </summary>
        public static ReplayInsertScriptAction Instance
        {
            get { return Singleton<ReplayInsertScriptAction>.Instance; }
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
        private ReplayInsertScriptAction()
            : base(JournalName)
        {
            Execute += DoExecute;
        }

        /// <summary>
        /// Records code for playback.
        /// </summary>
        /// <param name="code">The code to insert into a block.</param>
        /// <param name="toItem">The index of the block to insert into.</param>
        public void Record(string code, int toItem)
        {
            // Insertions made while a journal is replaying are not recorded again.
            if (JournalManager.Instance.IsJournalRunning)
            {
                return;
            }

            // Remove new lines for reading on a single line
            string inputData = code.Replace("\r\n", "~~~").Replace("\r", "~~~").Replace("\n", "~~~").Replace(",", "!~!");
            // The block index is written first and the code second, the order DoExecute reads them
            // in.
            DoJournalOut(JournalName, string.Empty, new object[] { toItem, inputData });
        }

        private void DoExecute(object sender, JournalActionEventArgs e)
        {
            int id = int.Parse(e.Parameters[0]);
            string inputData = e.Parameters[1].Replace("~~~", "\n").Replace("!~!", ",");
            // The block index is looked up in the feature track editor's manager, and the code is
            // inserted without being journaled again.
            var block = (FeatureTrackEditorViewModel.Instance.OblaLioFeatureTrackManger as IFeatureTrackManager).GetFromIndex(id);
            (FeatureTrackEditorViewModel.Instance.OblaLioFeatureTrackManger as IFeatureTrackManager).InsertCustomExpression(block, inputData, recordJournal: false);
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
