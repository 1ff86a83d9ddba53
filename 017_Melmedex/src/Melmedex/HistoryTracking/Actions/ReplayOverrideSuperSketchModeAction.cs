using OblaLio.Journal;
using OblaLio.UserInterface;

namespace Melmedex.HistoryTracking.Actions
{
    /// <summary>
    /// Journal step that turns on feature-track sketching and takes the super sketcher state from
    /// the user setting, with axes hidden. It has no Record method.
    /// </summary>
    public class ReplayOverrideSuperSketchModeAction : JournalExecutableAction
    {
        /// <summary>
        /// Unique Journal Name
        /// </summary>
        private const string JournalName = nameof(ReplayOverrideSuperSketchModeAction);

        /// <summary>
        /// The static instance of this JournalExecutableAction item.
        /// </summary>
        public static ReplayOverrideSuperSketchModeAction Instance
        {
            // Resolves through OblaLio.Singleton, so registration and recording share one
            // object per type.
            get { return OblaLio.Singleton<ReplayOverrideSuperSketchModeAction>.Instance; }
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
        private ReplayOverrideSuperSketchModeAction() : base(JournalName, false)
        {
            // Any parameters are ignored.
            Execute += DoExecute;
        }

        /// <summary>
        /// Called when the journal item is run back up.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void DoExecute(object sender, JournalActionEventArgs e)
        {
            OblaLio.License.Instance.IsFeatureTrackSketching = true;
            // The state follows AdvSketching on this machine, not a value stored in the journal.
            OblaLio.License.Instance.IsSuperSketcherEnabled = OblaLio.UserSettings.Default.AdvSketching;
            System.Diagnostics.Trace.WriteLine("Super Sketcher state is " + OblaLio.License.Instance.IsSuperSketcherEnabled.ToString());
            Session.ApplicationContext.SuperSketchContext.ShouldRenderSuperSketchAxes = false;
        }
    }
}
