namespace OblaLio
{
    using System;
    using RalvoLio.ViewModels;
    using RalvoLio.ViewModels.Script;
    using Journal;
    using UserInterface;

    /// <summary>
    /// Journal action that hides a block's options panel.
    /// </summary>
    internal class ReplayCloseOptionsAction : JournalExecutableAction
    {
        /// <summary>
        /// Journal step name written by Record and matched on replay.
        /// </summary>
        private const string JournalName = "ReplayCloseOptionsAction";

        /// <summary>
        /// Return the action instance
        /// </summary>
        public static ReplayCloseOptionsAction Instance
        {
            get { return Singleton<ReplayCloseOptionsAction>.Instance; }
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
        private ReplayCloseOptionsAction()
            : base(JournalName)
        {
            Execute += DoExecute;
        }

        private object[] CreateParameterList(params object[] objects)
        {
            return objects;
        }

        /// <summary>
        /// Records the visibility of the options panel for the given id.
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
            // The step must hold exactly one value, the block index.
            if (e.Parameters.Length != 1)
            {
                throw new ArgumentException("Expecting 1 arguments.");
            }

            int id = int.Parse(e.Parameters[0]);

            // Any error while finding the block or hiding its options is swallowed, so replay
            // continues.
            try
            {
                (Session.Current.ScriptingContext.FeatureTrackEnvironment.FeatureTrackManager as IFeatureTrackManager).GetFromIndex(id).ShowOptions = false;
            }
            catch
            {
            }
        }
    }
}
