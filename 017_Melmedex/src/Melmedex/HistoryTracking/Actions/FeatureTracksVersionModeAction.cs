using System;
using OblaLio.Journal;
using OblaLio.UserInterface;

namespace Melmedex.HistoryTracking.Actions
{
    /// <summary>
    /// Journal step that records and restores the history format version.
    /// </summary>
    public class FeatureTracksVersionModeAction : JournalExecutableAction
    {
        /// <summary>
        /// This is the value Record writes. It is a mutable static, so a change before recording
        /// alters what gets stored.
        /// </summary>
        public static int CurrentVersion = 9;
        /// <summary>
        /// Unique Journal Name
        /// </summary>
        private const string JournalName = nameof(FeatureTracksVersionModeAction);

        /// <summary>
        /// The static instance of this JournalExecutableAction item.
        /// </summary>
        public static FeatureTracksVersionModeAction Instance
        {
            // Resolves through OblaLio.Singleton, so registration and recording share one
            // object per type.
            get { return OblaLio.Singleton<FeatureTracksVersionModeAction>.Instance; }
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
        private FeatureTracksVersionModeAction() : base(JournalName, false)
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
        public void Record()
        {
            // While a journal is replaying, nothing is recorded, so replaying a journal does not
            // append its own steps again.
            if (JournalManager.Instance.IsJournalRunning)
            {
                return;
            }
            // Record must call DoJournalOut 
            DoJournalOut(JournalName, String.Empty, CreateParameterList(CurrentVersion));
        }


        /// <summary>
        /// Called when the journal item is run back up.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void DoExecute(object sender, JournalActionEventArgs e)
        {
            // Exactly one value is expected, the version number.
            if (e.Parameters.Length != 1)
            {
                throw new ArgumentException("Expecting 1 arguments.");
            }
            var version = int.Parse(e.Parameters[0]);
            // The version is applied exactly as recorded, with no range check, so a journal saved
            // with 9 replays as 9 even after CurrentVersion changes.
            Session.Current.ScriptingContext.JournalFeatureTrackVersion = version;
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
