using OblaLio.Journal;
using OblaLio.UserInterface;

namespace Melmedex.HistoryTracking.Actions
{
    /// <summary>
    /// Journal step that marks the history as version 1 and puts the active start block into legacy
    /// mode.
    /// </summary>
    public class FeatureTracksLegacyModeAction : JournalExecutableAction
    {
        /// <summary>
        /// Unique Journal Name
        /// </summary>
        private const string JournalName = nameof(FeatureTracksLegacyModeAction);

        /// <summary>
        /// The static instance of this JournalExecutableAction item.
        /// </summary>
        public static FeatureTracksLegacyModeAction Instance
        {
            // Resolves through OblaLio.Singleton, so registration and recording share one
            // object per type.
            get { return OblaLio.Singleton<FeatureTracksLegacyModeAction>.Instance; }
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
        private FeatureTracksLegacyModeAction() : base(JournalName, false)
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
            // The version is set even when there is no environment to update below.
            Session.Current.ScriptingContext.JournalFeatureTrackVersion = 1;

            // Without an active environment, only the version number changes.
            if(((OblaLio.Scripting.IScriptContext)Session.Current.ScriptingContext).HasEnvironment)
            {
                var target = Session.Current.ScriptingContext.ActiveEnvironment as OblaLio.UserInterface.IFeatureTrackEnvironment;
                if (target != null)
                {
                    (((target.FeatureTrackManager as Melmedex.Tracking.Managers.IOblaLioFeatureTrackManager) as RalvoLio.ViewModels.Script.IFeatureTrackManager)?.StartBlock as OblaLio.Scripting.IStartBlockViewModel)?.SetLegacy();
                }
            }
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
