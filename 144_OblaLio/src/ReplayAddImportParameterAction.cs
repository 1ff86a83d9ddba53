namespace OblaLio
{
    using System;
    using RalvoLio.ViewModels;
    using RalvoLio.ViewModels.Script;
    using Journal;
    using UserInterface;

    /// <summary>
    /// Journal action that adds or removes a block's imported parameter.
    /// </summary>
    internal class ReplayAddImportParameterAction : JournalExecutableAction
    {
        /// <summary>
        /// Journal step name written by Record and matched on replay.
        /// </summary>
        private const string JournalName = "ReplayAddImportParameterAction";

        /// <summary>
        /// Return the action instance
        /// </summary>
        public static ReplayAddImportParameterAction Instance
        {
            get { return Singleton<ReplayAddImportParameterAction>.Instance; }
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
        private ReplayAddImportParameterAction()
            : base(JournalName)
        {
            Execute += DoExecute;
        }

        private object[] CreateParameterList(params object[] objects)
        {
            return objects;
        }

        /// <summary>
        /// Records whether the given imported parameter is added.
        /// </summary>
        /// <param name="add">Whether the parameter should now be added or not.</param>
        /// <param name="block">The block index.</param>
        /// <param name="paramIndex">The parameter index.</param>
        public void Record(bool add, int block, int paramIndex)
        {
            // Changes made while a journal is replaying are not recorded again.
            if (JournalManager.Instance.IsJournalRunning)
            {
                return;
            }

            // Values are written in the order add, block, parameter index, which DoExecute reads
            // as the first, second and third values.
            DoJournalOut(JournalName, string.Empty, new object[] { add, block, paramIndex });
        }

        private void DoExecute(object sender, JournalActionEventArgs e)
        {
            if (e.Parameters.Length != 3)
            {
                throw new ArgumentException("Expecting 3 arguments.");
            }

            // bool.Parse takes "True" or "False" in any letter case and throws on anything else.
            bool showOption = bool.Parse(e.Parameters[0]);
            var block = (Session.Current.ScriptingContext.FeatureTrackEnvironment.FeatureTrackManager as IFeatureTrackManager).GetFromIndex(int.Parse(e.Parameters[1]));
            int index = int.Parse(e.Parameters[2]);
            // Both indexes must still be valid when the step is replayed.
            block.ImportedParameters[index].Added = showOption;
        }
    }
}
