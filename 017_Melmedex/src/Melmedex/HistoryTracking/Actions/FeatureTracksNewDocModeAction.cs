using System;
using OblaLio.Journal;
using OblaLio.UserInterface;

namespace Melmedex.HistoryTracking.Actions
{
    /// <summary>
    /// Journal step that marks the history as version 3, recorded with no parameters.
    /// </summary>
    public class FeatureTracksNewDocModeAction : JournalExecutableAction
    {
        /// <summary>
        /// Unique Journal Name
        /// </summary>
        private const string JournalName = nameof(FeatureTracksNewDocModeAction);

        /// <summary>
        /// The static instance of this JournalExecutableAction item.
        /// </summary>
        public static FeatureTracksNewDocModeAction Instance
        {
            // Resolves through OblaLio.Singleton, so registration and recording share one
            // object per type.
            get { return OblaLio.Singleton<FeatureTracksNewDocModeAction>.Instance; }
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
        private FeatureTracksNewDocModeAction() : base(JournalName, false)
        {
            // The handler is attached once, because the private constructor runs only for the
            // singleton.
            Execute += DoExecute;
        }

        //The record method is what you should call to record this journal
        //   Notice that the record method record is rather than do
        /// <summary>
        /// Records this element of CommandHistory
        /// </summary>
        public void Record()
        {
            // While a journal is replaying, nothing is recorded, so replaying a journal does not
            // append its own steps again.
            if (JournalManager.Instance.IsJournalRunning)
            {
                return;
            }
            // Record must call DoJournalOut 
            DoJournalOut(JournalName, String.Empty);
        }

        /// <summary>
        /// Called when the journal item is run back up.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void DoExecute(object sender, JournalActionEventArgs e)
        {
            // The value is fixed, so whatever the line carries is ignored.
            Session.Current.ScriptingContext.JournalFeatureTrackVersion = 3;
        }

        /// <summary>
        /// Writes the step line with an empty first argument and ignores winName.
        /// </summary>
        public override void DoJournalOut(string name, string winName, params object[] parameters)
        {
            JournalManager.Instance.WriteJournalStepLine(string.Empty, name, parameters);
        }
    }
}
