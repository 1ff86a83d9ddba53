using Melmedex.Tracking.Managers;
using RalvoLio.ViewModels;
using RalvoLio.ViewModels.Script;
using System;
using OblaLio.Journal;
using OblaLio.UserInterface;

namespace Melmedex.HistoryTracking.Actions
{
    /// <summary>
    /// Action for expanding or collapsing a group block
    /// </summary>
    public class ReplayGroupExpandAction : JournalExecutableAction
    {
        /// <summary>
        /// Unique Journal Name
        /// </summary>
        private const string JournalName = "ReplayGroupExpandAction";

        /// <summary>
        /// The static instance of this JournalExecutableAction item.
        /// </summary>
        public static ReplayGroupExpandAction Instance
        {
            // Resolves through OblaLio.Singleton, so registration and recording share one
            // object per type.
            get { return OblaLio.Singleton<ReplayGroupExpandAction>.Instance; }
        }

        /// <summary>
        /// Static method that registers this item with the JournalActionManager. This is required.
        /// </summary>
        public static void Register()
        {
            // Replay can only dispatch this action's journal lines once it has been added here.
            JournalManager.Instance.JournalActionManager.Add(Instance);
        }


        /// <summary>
        /// Constructor 
        /// </summary>
        private ReplayGroupExpandAction() : base(JournalName, false)
        {
            // The handler is attached once, because the private constructor runs only for the
            // singleton.
            Execute += DoExecute;
        }


        /// <summary>
        /// Build the parameter list
        /// </summary>
        /// <param name="objects"></param>
        /// <returns></returns>
        private object[] CreateParameterList(params object[] objects)
        {
            // The order is item then expanded, and the two-value branch of DoExecute reads them at
            // 0 and 1.
            return objects;
            //The parameters must be in order
        }


        //The record method is what you should call to record this journal
        //   Notice that the record method record is rather than do
        /// <summary>
        /// Records this element of CommandHistory
        /// </summary>
        public void Record(int item, bool expanded)
        {
            // While a journal is replaying, nothing is recorded, so replaying a journal does not
            // append its own steps again.
            if (JournalManager.Instance.IsJournalRunning)
            {
                return;
            }
            // Record must call DoJournalOut 
            DoJournalOut(JournalName, String.Empty, CreateParameterList(item, expanded));
        }


        /// <summary>
        /// Called when the journal item is run back up.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void DoExecute(object sender, JournalActionEventArgs e)
        {
            // With three values, the first is skipped and the index and flag are read from
            // positions 1 and 2.
            if (e.Parameters.Length == 3)
            {
                int index = int.Parse(e.Parameters[1]);
                bool expand = bool.Parse(e.Parameters[2]);
                IFeatureTrackBlockViewModel target = (Session.Current.ScriptingContext.FeatureTrackEnvironment.FeatureTrackManager as Melmedex.Tracking.Managers.IOblaLioFeatureTrackManager)?.GetFromIndex(index);
                // A missing block, or a manager of another type, stops the replay instead of being
                // skipped.
                if (target == null) throw new ArgumentException("Block does not exist");
                target.Expanded = expand;
            }
            else if (e.Parameters.Length == 2)
            {
                // This is the layout Record writes: index at 0, flag at 1, for example "4, True".
                int index = int.Parse(e.Parameters[0]);
                bool expand = bool.Parse(e.Parameters[1]);
                IFeatureTrackBlockViewModel target = (Session.Current.ScriptingContext.FeatureTrackEnvironment.FeatureTrackManager as Melmedex.Tracking.Managers.IOblaLioFeatureTrackManager)?.GetFromIndex(index);
                if (target == null) throw new ArgumentException("Block does not exist");
                target.Expanded = expand;
            }
            else
            {
                // Any count other than 2 or 3 is rejected.
                throw new ArgumentException("Expecting 2 arguments.");
            }
        }
    }
}
