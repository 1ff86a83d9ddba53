using Melmedex.Tracking.Managers;
using RalvoLio.ViewModels;
using RalvoLio.ViewModels.Script;
using System;
using OblaLio.Journal;
using OblaLio.UserInterface;

namespace Melmedex.HistoryTracking.Actions
{
    /// <summary>
    /// Action for closing the script of a block
    /// </summary>
    public class ReplayCloseScriptAction : JournalExecutableAction
    {
        /// <summary>
        /// Unique Journal Name
        /// </summary>
        private const string JournalName = "ReplayCloseScriptAction";

        /// <summary>
        /// The static instance of this JournalExecutableAction item.
        /// </summary>
        public static ReplayCloseScriptAction Instance
        {
            // Resolves through OblaLio.Singleton, so registration and recording share one
            // object per type.
            get { return OblaLio.Singleton<ReplayCloseScriptAction>.Instance; }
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
        private ReplayCloseScriptAction()
            : base(JournalName, false)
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
            // Values are written in the order given, and DoExecute reads them back by position.
            return objects;
            //The parameters must be in order
        }


        //The record method is what you should call to record this journal
        //   Notice that the record method record is rather than do
        /// <summary>
        /// Records this element of CommandHistory
        /// </summary>
        public void Record(int id)
        {
            // While a journal is replaying, nothing is recorded, so replaying a journal does not
            // append its own steps again.
            if (JournalManager.Instance.IsJournalRunning)
            {
                return;
            }
            // Record must call DoJournalOut 
            DoJournalOut(JournalName, String.Empty, CreateParameterList(id));
        }


        /// <summary>
        /// Called when the journal item is run back up.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void DoExecute(object sender, JournalActionEventArgs e)
        {
            // Exactly one value is expected, the block index.
            if (e.Parameters.Length != 1)
            {
                throw new ArgumentException("Expecting 1 arguments.");
            }
            // Unlike closing options, nothing here is caught, so a bad index or a missing block
            // stops the replay with an exception.
            int id = int.Parse(e.Parameters[0]);

            (Session.Current.ScriptingContext.FeatureTrackEnvironment.FeatureTrackManager as IFeatureTrackManager).GetFromIndex(id).ScriptOpen = false;
       }
    }
}
