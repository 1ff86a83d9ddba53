using OblaLio.Journal;
using OblaLio.UserInterface;

namespace Melmedex.HistoryTracking.Actions
{
    /// <summary>
    /// Journal step that switches replay to the old sketcher and turns the super sketcher off.
    /// </summary>
    public class ReplayOverrideOldSketchModeAction : JournalExecutableAction
    {
        /// <summary>
        /// Unique Journal Name
        /// </summary>
        private const string JournalName = nameof(ReplayOverrideOldSketchModeAction);

        /// <summary>
        /// The static instance of this JournalExecutableAction item.
        /// </summary>
        public static ReplayOverrideOldSketchModeAction Instance
        {
            // Resolves through OblaLio.Singleton, so registration and recording share one
            // object per type.
            get { return OblaLio.Singleton<ReplayOverrideOldSketchModeAction>.Instance; }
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
        private ReplayOverrideOldSketchModeAction() : base(JournalName, false)
        {
            // The handler is attached once, because the private constructor runs only for the
            // singleton.
            Execute += DoExecute;
        }


        /// <summary>
        /// Called when the journal item is run back up.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void DoExecute(object sender, JournalActionEventArgs e)
        {
            OblaLio.License.Instance.JournalOldSketch = true;
            OblaLio.License.Instance.IsSuperSketcherEnabled = false;
            // The static flag and the stored option are both set, so the two stay consistent.
            OblaLio.IncubatorOptions.ForceLatestSuperSketcher = false;
            OblaLio.IncubatorOptions.Default.SetOption(OblaLio.IncubatorOptions.ForceLatestSuperSketcherText, false);
            OblaLio.IncubatorOptions.Default.SetOption(OblaLio.IncubatorOptions.ForceOff3DSuperSketcherText, true);
            System.Diagnostics.Trace.WriteLine("Super Sketcher state is " + OblaLio.License.Instance.IsSuperSketcherEnabled.ToString());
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
