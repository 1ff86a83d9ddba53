using RalvoLio.ViewModels;
using RalvoLio.ViewModels.Script;
using System;
using OblaLio.Journal;
using OblaLio.UserInterface;

namespace Melmedex.HistoryTracking.Actions
{
    /// <summary>
    /// Action for inserting custom script into the blocks
    /// </summary>
    public class ReplayInsertScriptAction : JournalExecutableAction
    {
        /// <summary>
        /// Unique Journal Name
        /// </summary>
        private const string JournalName = "ReplayInsertScriptAction";

        /// <summary>
        /// The static instance of this JournalExecutableAction item.
        /// </summary>
        public static ReplayInsertScriptAction Instance
        {
            // Resolves through OblaLio.Singleton, so registration and recording share one
            // object per type.
            get { return OblaLio.Singleton<ReplayInsertScriptAction>.Instance; }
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
        private ReplayInsertScriptAction() : base(JournalName, false)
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
        public void Record(string code, int toItem)
        {
            // While a journal is replaying, nothing is recorded; code must not be null, since
            // Replace is called on it below.
            if (JournalManager.Instance.IsJournalRunning)
            {
                return;
            }

            // Record must call DoJournalOut 
            string encodedCode = code.Replace("\r\n", "~~~").Replace("\r", "~~~").Replace("\n", "~~~").Replace(",", "!~!");
            // Parameters are passed directly, index first, then code. Line breaks become "~~~" and
            // commas become "!~!", so "a,b\r\nc" is stored as "a!~!b~~~c".
            DoJournalOut(JournalName, String.Empty, toItem, encodedCode);
        }


        /// <summary>
        /// Called when the journal item is run back up.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void DoExecute(object sender, JournalActionEventArgs e)
        {
            // There is no count check; fewer than two values throws IndexOutOfRangeException.
            int toItem = int.Parse(e.Parameters[0]);
            // Every line break comes back as "\n", so "\r\n" is not restored, and literal "~~~" or
            // "!~!" typed in the code is also changed.
            string code = e.Parameters[1].Replace("~~~", "\n").Replace("!~!", ",");
            IFeatureTrackBlockViewModel to = ((IFeatureTrackViewModel)Session.Current.ScriptingContext.FeatureTrackViewModel).FeatureTrackManager.GetFromIndex(toItem);

            ((IFeatureTrackViewModel)Session.Current.ScriptingContext.FeatureTrackViewModel).FeatureTrackManager.InsertCustomExpression(to, code, false);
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
