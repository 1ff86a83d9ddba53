/*
 * Replays a journal step that carries one numeric options version and turns on the super sketcher
 * license flag and a set of SuperSketchContext switches by comparing that number against fixed
 * thresholds. Register adds the shared singleton to the JournalActionManager. The private
 * constructor hooks DoExecute to Execute, so replaying the step runs it. A negative version turns
 * off every switch gated at zero or above.
 */
using System.Linq;
using OblaLio.Journal;
using OblaLio.UserInterface;

namespace Melmedex.HistoryTracking.Actions
{
    public class ReplayOverrideSuperSketchOptionsVersion : JournalExecutableAction
    {
        /// <summary>
        /// Unique Journal Name
        /// </summary>
        private const string JournalName = nameof(ReplayOverrideSuperSketchOptionsVersion);

        /// <summary>
        /// The static instance of this JournalExecutableAction item.
        /// </summary>
        public static ReplayOverrideSuperSketchOptionsVersion Instance
        {
            // Resolves through OblaLio.Singleton, so registration and recording share one
            // object per type.
            get { return OblaLio.Singleton<ReplayOverrideSuperSketchOptionsVersion>.Instance; }
        }

        /// <summary>
        /// Static method that registers this item with the JournalActionManager. This is required.
        /// </summary>
        public static void Register()
        {
            JournalManager.Instance.JournalActionManager.Add(Instance);
        }


        /// <summary>
        /// Constructor 
        /// </summary>
        private ReplayOverrideSuperSketchOptionsVersion() : base(JournalName, false)
        {
            // Without this subscription, replaying the step changes nothing.
            Execute += DoExecute;
        }

        /// <summary>
        /// Called when the journal item is run back up.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void DoExecute(object sender, JournalActionEventArgs e)
        {
            // A missing first parameter counts as "0". Invariant culture makes "1.2" parse the
            // same under any locale. Non-numeric text throws a FormatException.
            var val = double.Parse(e.Parameters.FirstOrDefault() ?? "0", System.Globalization.CultureInfo.InvariantCulture);
            // Zero and above enable the super sketcher; any negative value disables it.
            OblaLio.License.Instance.IsSuperSketcherEnabled = val >= 0;
            System.Diagnostics.Trace.WriteLine("Super Sketcher state is " + OblaLio.License.Instance.IsSuperSketcherEnabled.ToString());

            Session.ApplicationContext.SuperSketchContext.ShouldRenderSuperSketchAxes = val >= 0;
            Session.ApplicationContext.SuperSketchContext.ShouldRenderSuperSketchAxesUnitAdjusted = val >= 0;
            Session.ApplicationContext.SuperSketchContext.ShouldSuperSketchDimensionFilter = val >= 0;
            // True from 0 up to just below 1.1, except exactly 0.9. For example, 0.5 gives true,
            // 0.9 gives false, 1.0 gives true and 1.2 gives false. It only feeds the hard purge
            // switch below.
            var optionsV09 = val >= 0 && val != 0.9d && val < 1.1d;
            Session.ApplicationContext.SuperSketchContext.ShouldSuperSketchSelectionOrderNewFilter = val >= 0.2d;
            Session.ApplicationContext.SuperSketchContext.ShouldSuperSketchTargetAnchorNewFilter= val >= 0.3d;
            Session.ApplicationContext.SuperSketchContext.ShouldSuperSketchBlockUIDims = val >= 0.4d;
            // This check is inverted: edit on deselect stays on only below 0.5, so versions 0.5
            // and later switch it off.
            Session.ApplicationContext.SuperSketchContext.ShouldSSDimensionEditOnDeselect = val < 0.5d;
            Session.ApplicationContext.SuperSketchContext.ShouldOverrideSmallPerpendicularSnap = val >= 0.6d;
            Session.ApplicationContext.SuperSketchContext.ShouldSuperSketchResizeDimensions = val >= 0.6d;
            Session.ApplicationContext.SuperSketchContext.ShouldSuperSketchRotateDimensions = val >= 0.7d;
            Session.ApplicationContext.SuperSketchContext.ShouldSuperSketchApplyChangesOnCompleteSolve = val >= 0.9d;
            Session.ApplicationContext.SuperSketchContext.ShouldRenderSuperSketchAxesPartAdjusted = val >= 1.2d;
            Session.ApplicationContext.SuperSketchContext.ShouldSuperSketchAlwaysHorizSnap = val >= 1.3d;
            // Hard purge comes either from 1.4 onward or from the optionsV09 window. For example,
            // 1.0 gives true, 0.9 gives false, 1.3 gives false and 1.4 gives true.
            Session.ApplicationContext.SuperSketchContext.ShouldSuperSketchPurgeNonLayoutOn3D = val >= 1.4d || optionsV09;
            Session.ApplicationContext.SuperSketchContext.RemoveInteriorFacesOnSketchExit = val >= 1.5d;
        }
    }
}
