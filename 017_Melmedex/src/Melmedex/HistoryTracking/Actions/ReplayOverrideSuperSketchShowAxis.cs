using System;
using System.Linq;
using OblaLio.Journal;
using OblaLio.UserInterface;

namespace Melmedex.HistoryTracking.Actions
{
    /// <summary>
    /// Journal step that sets axis rendering and, when advanced sketching is on, the super sketcher
    /// state.
    /// </summary>
    public class ReplayOverrideSuperSketchShowAxis : JournalExecutableAction
    {
        /// <summary>
        /// Unique Journal Name
        /// </summary>
        private const string JournalName = nameof(ReplayOverrideSuperSketchShowAxis);

        /// <summary>
        /// The static instance of this JournalExecutableAction item.
        /// </summary>
        public static ReplayOverrideSuperSketchShowAxis Instance
        {
            // Resolves through OblaLio.Singleton, so registration and recording share one
            // object per type.
            get { return OblaLio.Singleton<ReplayOverrideSuperSketchShowAxis>.Instance; }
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
        private ReplayOverrideSuperSketchShowAxis() : base(JournalName, false)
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
            // With no value the default is true; any value other than exactly "True", including
            // "true", gives false.
            var showAxis = e.Parameters.FirstOrDefault()?.Equals(bool.TrueString) ?? true;
            // Without AdvSketching the enabled state is left alone, and only the axes change.
            if (OblaLio.UserSettings.Default.AdvSketching)
            {
                OblaLio.License.Instance.IsSuperSketcherEnabled = showAxis;
            }
            System.Diagnostics.Trace.WriteLine("Super Sketcher state is " + OblaLio.License.Instance.IsSuperSketcherEnabled.ToString());
            Session.ApplicationContext.SuperSketchContext.ShouldRenderSuperSketchAxes = showAxis;
        }
    }
}
