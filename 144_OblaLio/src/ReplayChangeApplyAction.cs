namespace OblaLio
{
    using System;
    using Journal;
    using UserInterface;

    /// <summary>
    /// Journal action that records applying a block's changes.
    /// </summary>
    internal class ReplayChangeApplyAction : JournalExecutableAction
    {
        /// <summary>
        /// Journal step name written by Record and matched on replay.
        /// </summary>
        private const string JournalName = "ReplayChangeApplyAction";

        /// <summary>
        /// Return the action instance
        /// </summary>
        public static ReplayChangeApplyAction Instance
        {
            get { return Singleton<ReplayChangeApplyAction>.Instance; }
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
        private ReplayChangeApplyAction()
            : base(JournalName)
        {
            Execute += DoExecute;
        }

        private object[] CreateParameterList(params object[] objects)
        {
            return objects;
        }

        /// <summary>
        /// Records the change for the given id.
        /// </summary>
        /// <param name="id">The id to record changes for.</param>
        public void Record(int id)
        {
            // Changes made while a journal is replaying are not recorded again.
            if (JournalManager.Instance.IsJournalRunning)
            {
                return;
            }

            DoJournalOut(JournalName, string.Empty, CreateParameterList(id));
        }

        private void DoExecute(object sender, JournalActionEventArgs e)
        {
            // The step must hold exactly one value, the id.
            if (e.Parameters.Length != 1)
            {
                throw new ArgumentException("Expecting 1 arguments.");
            }

            // The id is parsed only to check it; no other work is done on replay.
            int.Parse(e.Parameters[0]);
        }
    }
}
