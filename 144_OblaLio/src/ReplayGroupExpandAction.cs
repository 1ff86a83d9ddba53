/*
 * Records and replays, through the journal, whether a feature track block is expanded. Record
 * writes the block index and expanded flag as a step through the inherited DoJournalOut. On
 * replay, DoExecute parses those values back, looks the block up through the session's feature
 * track manager and sets its Expanded property. The singleton must be registered with the journal
 * action manager before replay can dispatch to it.
 */
namespace OblaLio
{
    using System;
    using RalvoLio.ViewModels;
    using Journal;
    using Scripting;
    using UserInterface;

    /// <summary>
    /// Journal action that expands or collapses a group.
    /// </summary>
    internal class ReplayGroupExpandAction : JournalExecutableAction
    {
        private const string JournalName = "ReplayGroupExpandAction";

        /// <summary>
        /// Return the action instance
        /// </summary>
        public static ReplayGroupExpandAction Instance
        {
            get { return Singleton<ReplayGroupExpandAction>.Instance; }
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
        private ReplayGroupExpandAction()
            : base(JournalName)
        {
            // Subscribed once, since the private constructor only runs for the single shared
            // instance.
            Execute += DoExecute;
        }

        private object[] CreateParameterList(params object[] objects)
        {
            return objects;
        }

        /// <summary>
        /// Records the expansion state of the given group.
        /// </summary>
        /// <param name="item">The id to record changes for.</param>
        /// <param name="expanded">Whether to expand or collapse.</param>
        public void Record(int item, bool expanded)
        {
            // Nothing is recorded while the journal manager reports it is running.
            if (JournalManager.Instance.IsJournalRunning)
            {
                return;
            }

            DoJournalOut(JournalName, string.Empty, CreateParameterList(item, expanded));
        }

        private void DoExecute(object sender, JournalActionEventArgs e)
        {
            // Two step layouts are accepted: with three parameters the first is ignored and the id
            // and flag come from the second and third; with two, for example "5,True", block 5 is
            // expanded. Any other count throws.
            if (e.Parameters.Length == 3)
            {
                int id = int.Parse(e.Parameters[1]);
                bool expanded = bool.Parse(e.Parameters[2]);
                // A manager that is not this interface and a missing block both give null here and
                // end in the ArgumentException below; unparsable id or flag text makes the Parse
                // calls throw first.
                var block = (Session.Current.ScriptingContext.FeatureTrackEnvironment.FeatureTrackManager as IOblaLioFeatureTrackManger)?.GetFromIndex(id);

                if (block == null)
                {
                    throw new ArgumentException("Block does not exist");
                }

                block.Expanded = expanded;
            }
            else
            {
                if (e.Parameters.Length != 2)
                {
                    throw new ArgumentException("Expecting 2 arguments.");
                }

                int id = int.Parse(e.Parameters[0]);
                bool expanded = bool.Parse(e.Parameters[1]);
                var block = (Session.Current.ScriptingContext.FeatureTrackEnvironment.FeatureTrackManager as IOblaLioFeatureTrackManger)?.GetFromIndex(id);

                if (block == null)
                {
                    throw new ArgumentException("Block does not exist");
                }

                block.Expanded = expanded;
            }
        }
    }
}
