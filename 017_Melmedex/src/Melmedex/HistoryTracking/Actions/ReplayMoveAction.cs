using RalvoLio.ViewModels;
using RalvoLio.ViewModels.Script;
using System;
using System.Linq;
using OblaLio.Journal;
using OblaLio.UserInterface;
using Melmedex.Tracking.Managers;
using Melmedex.HistoryTracking.Commands;

namespace Melmedex.HistoryTracking.Actions
{
    /// <summary>
    /// Action for moving blocks to another block
    /// </summary>
    public class ReplayMoveAction : JournalExecutableAction
    {
        /// <summary>
        /// Unique Journal Name
        /// </summary>
        private const string JournalName = "ReplayMoveAction";

        /// <summary>
        /// The static instance of this JournalExecutableAction item.
        /// </summary>
        public static ReplayMoveAction Instance
        {
            // Resolves through OblaLio.Singleton, so registration and recording share one
            // object per type.
            get { return OblaLio.Singleton<ReplayMoveAction>.Instance; }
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
        private ReplayMoveAction() : base(JournalName, false)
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
            // Kept for the common pattern; Record builds its array directly.
            return objects;
            //The parameters must be in order
        }


        //The record method is what you should call to record this journal
        //   Notice that the record method record is rather than do
        /// <summary>
        /// Records this element of CommandHistory
        /// </summary>
        public void Record(bool prepend, int toItem, params int[] from)
        {
            // While a journal is replaying, nothing is recorded, so replaying a journal does not
            // append its own steps again.
            if (JournalManager.Instance.IsJournalRunning)
            {
                return;
            }
            // Record must call DoJournalOut 
            var result = from.Cast<Object>().ToList();
            // Inserting toItem and then prepend at index 0 yields prepend, toItem, from...; for
            // example true, 5 with 2,3 becomes "True, 5, 2, 3".
            result.Insert(0, toItem);
            result.Insert(0, prepend);
            // With no from values, only two values are written, and DoExecute later rejects them.
            DoJournalOut(JournalName, String.Empty, result.ToArray());
        }


        /// <summary>
        /// Called when the journal item is run back up.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void DoExecute(object sender, JournalActionEventArgs e)
        {
            // At least the flag, the target and one source block are needed.
            if (e.Parameters.Length < 3)
            {
                throw new ArgumentException("Expecting 3 arguments.");
            }
            bool prepend = bool.Parse(e.Parameters[0]);
            IFeatureTrackBlockViewModel to = (Session.Current.ScriptingContext.FeatureTrackEnvironment.FeatureTrackManager as IFeatureTrackManager).GetFromIndex(int.Parse(e.Parameters[1]));
            // Each index from position 2 onward is resolved to a block, and the list is handed to
            // the command in the recorded order.
            MoveBlockCommand.UndoThenExecuteCommand(e.Parameters.Skip(2).Select(p => (Session.Current.ScriptingContext.FeatureTrackEnvironment.FeatureTrackManager as IFeatureTrackManager).GetFromIndex(int.Parse(p))).ToList(), to, prepend, Session.Current.ScriptingContext.FeatureTrackEnvironment.FeatureTrackManager as IFeatureTrackManager);
        }
    }
}
