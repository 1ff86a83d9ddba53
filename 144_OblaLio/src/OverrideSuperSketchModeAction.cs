/*
 * Journal actions that switch sketching behavior on replay by writing flags on the License
 * instance and on the application's super-sketch context. Each class is a singleton added to the
 * journal action manager by Register and has no Record method. Most steps read no parameters and
 * just set flags. The show-axis step reads a True/False text, and the options-version step reads a
 * number that turns groups of features on or off by threshold. Later steps overwrite flags set by
 * earlier ones, so the order of steps in the journal decides the final state.
 */
using System.Linq;
using OblaLio.Journal;
using OblaLio.UserInterface;

namespace OblaLio
{
    class ReplayOverrideSuperSketchModeAction : JournalExecutableAction
    {
        private const string JournalName = nameof(ReplayOverrideSuperSketchModeAction);

        public static ReplayOverrideSuperSketchModeAction Instance => Singleton<ReplayOverrideSuperSketchModeAction>.Instance;

        public static void Register()
        {
            JournalManager.Instance.JournalActionManager.Add(Instance);
        }

        private ReplayOverrideSuperSketchModeAction() : base(JournalName, false)
        {
            Execute += this.DoExecute;
        }

        private void DoExecute(object sender, JournalActionEventArgs e)
        {            
            // Turns feature-track sketching on, lets the super sketcher follow the AdvSketching
            // user setting, and hides the super-sketch axes. No step parameters are read.
            License.Instance.IsFeatureTrackSketching = true;
            License.Instance.IsSuperSketcherEnabled = UserSettings.Default.AdvSketching;
            Session.ApplicationContext.SuperSketchContext.ShouldRenderSuperSketchAxes = false;
        }
    }

    class ReplayOverrideSuperSketchShowAxis : JournalExecutableAction
    {
        private const string JournalName = nameof(ReplayOverrideSuperSketchShowAxis);

        public static ReplayOverrideSuperSketchShowAxis Instance => Singleton<ReplayOverrideSuperSketchShowAxis>.Instance;

        public static void Register()
        {
            JournalManager.Instance.JournalActionManager.Add(Instance);
        }

        private ReplayOverrideSuperSketchShowAxis() : base(JournalName, false)
        {
            Execute += this.DoExecute;
        }

        private void DoExecute(object sender, JournalActionEventArgs e)
        {
            // The first parameter is compared with True exactly and case-sensitively, so true or
            // False gives false. With no parameter, the axes are shown.
            bool show = e.Parameters.FirstOrDefault()?.Equals("True") ?? true;
            // The super sketcher is switched only when AdvSketching is on. The axis flag below is
            // set either way.
            if (UserSettings.Default.AdvSketching)
            {
                License.Instance.IsSuperSketcherEnabled = show;
            }
            Session.ApplicationContext.SuperSketchContext.ShouldRenderSuperSketchAxes = show;
        }
    }
    class ReplayOverrideSuperSketchHardPurge : JournalExecutableAction
    {
        private const string JournalName = nameof(ReplayOverrideSuperSketchHardPurge);

        public static ReplayOverrideSuperSketchHardPurge Instance => Singleton<ReplayOverrideSuperSketchHardPurge>.Instance;

        public static void Register()
        {
            JournalManager.Instance.JournalActionManager.Add(Instance);
        }

        private ReplayOverrideSuperSketchHardPurge() : base(JournalName, false)
        {
            Execute += this.DoExecute;
        }

        private void DoExecute(object sender, JournalActionEventArgs e)
        {
            // Only sets the flag. Among these actions, only the options-version step can turn it
            // off again.
            Session.ApplicationContext.SuperSketchContext.ShouldSuperSketchHardPurge = true;
        }
    }

    class ReplayOverrideSuperSketchDimensionFilter : JournalExecutableAction
    {
        private const string JournalName = nameof(ReplayOverrideSuperSketchDimensionFilter);

        public static ReplayOverrideSuperSketchDimensionFilter Instance => Singleton<ReplayOverrideSuperSketchDimensionFilter>.Instance;

        public static void Register()
        {
            JournalManager.Instance.JournalActionManager.Add(Instance);
        }

        private ReplayOverrideSuperSketchDimensionFilter() : base(JournalName, false)
        {
            Execute += this.DoExecute;
        }

        private void DoExecute(object sender, JournalActionEventArgs e)
        {
            // Only sets the flag to true. The options-version step can overwrite it.
            Session.ApplicationContext.SuperSketchContext.ShouldSuperSketchDimensionFilter = true;
        }
    }

    class ReplayOverrideSuperSketchForceRootPart : JournalExecutableAction
    {
        private const string JournalName = nameof(ReplayOverrideSuperSketchForceRootPart);

        public static ReplayOverrideSuperSketchForceRootPart Instance => Singleton<ReplayOverrideSuperSketchForceRootPart>.Instance;

        public static void Register()
        {
            JournalManager.Instance.JournalActionManager.Add(Instance);
        }

        private ReplayOverrideSuperSketchForceRootPart() : base(JournalName, false)
        {
            Execute += this.DoExecute;
        }

        private void DoExecute(object sender, JournalActionEventArgs e)
        {
            // Only sets the flag to true. The options-version step turns it off for negative
            // versions and for exactly 0.9.
            Session.ApplicationContext.SuperSketchContext.ShouldSuperSketchForceRootPart = true;
        }
    }

    class ReplayOverrideSuperSketchOptionsVersion : JournalExecutableAction
    {
        private const string JournalName = nameof(ReplayOverrideSuperSketchOptionsVersion);

        public static ReplayOverrideSuperSketchOptionsVersion Instance => Singleton<ReplayOverrideSuperSketchOptionsVersion>.Instance;

        public static void Register()
        {
            JournalManager.Instance.JournalActionManager.Add(Instance);
        }

        private ReplayOverrideSuperSketchOptionsVersion() : base(JournalName, false)
        {
            Execute += this.DoExecute;
        }

        private void DoExecute(object sender, JournalActionEventArgs e)
        {
            // A missing parameter counts as version 0. float.Parse uses the current culture and
            // throws on text it cannot read.
            float version = float.Parse(e.Parameters.FirstOrDefault() ?? "0");

            // Any version of 0 or more enables the base features, and higher versions add features
            // by threshold. Example: 0.5 turns on selection order, target anchor and block UI
            // dimensions but not snap, resize, rotate or apply-on-solve, and turns dimension edit
            // on deselect off.
            License.Instance.IsSuperSketcherEnabled = version >= 0;
            Session.ApplicationContext.SuperSketchContext.ShouldRenderSuperSketchAxes = version >= 0;
            Session.ApplicationContext.SuperSketchContext.ShouldRenderSuperSketchAxesUnitAdjusted = version >= 0;
            Session.ApplicationContext.SuperSketchContext.ShouldSuperSketchDimensionFilter = version >= 0;
            // Hard purge and forced root part are on for every non-negative version except exactly
            // 0.9.
            Session.ApplicationContext.SuperSketchContext.ShouldSuperSketchHardPurge = version >= 0 && version != 0.9f;
            Session.ApplicationContext.SuperSketchContext.ShouldSuperSketchForceRootPart = version >= 0 && version != 0.9f;
            Session.ApplicationContext.SuperSketchContext.ShouldSuperSketchSelectionOrderNewFilter = version >= 0.2f;
            Session.ApplicationContext.SuperSketchContext.ShouldSuperSketchTargetAnchorNewFilter = version >= 0.3f;
            Session.ApplicationContext.SuperSketchContext.ShouldSuperSketchBlockUIDims = version >= 0.4f;
            // The only flag that is on below its threshold: versions under 0.5, including negative
            // ones, keep dimension edit on deselect. A negative version such as -1 turns every
            // other flag in this method off.
            Session.ApplicationContext.SuperSketchContext.ShouldSSDimensionEditOnDeselect = version < 0.5f;
            Session.ApplicationContext.SuperSketchContext.ShouldOverrideSmallPerpendicularSnap = version >= 0.6f;
            Session.ApplicationContext.SuperSketchContext.ShouldSuperSketchResizeDimensions = version >= 0.6f;
            Session.ApplicationContext.SuperSketchContext.ShouldSuperSketchRotateDimensions = version >= 0.7f;
            Session.ApplicationContext.SuperSketchContext.ShouldSuperSketchApplyChangesOnCompleteSolve = version >= 0.9f;
        }
    }

    class ReplayOverrideOldSketchModeAction : JournalExecutableAction
    {
        private const string JournalName = nameof(ReplayOverrideOldSketchModeAction);

        public static ReplayOverrideOldSketchModeAction Instance => Singleton<ReplayOverrideOldSketchModeAction>.Instance;

        public static void Register()
        {
            JournalManager.Instance.JournalActionManager.Add(Instance);
        }

        private ReplayOverrideOldSketchModeAction() : base(JournalName, false)
        {
            Execute += this.DoExecute;
        }

        private void DoExecute(object sender, JournalActionEventArgs e)
        {
            // Marks old-style sketching in the license and turns the super sketcher off,
            // overriding what any earlier sketching step set.
            License.Instance.JournalOldSketch = true;
            License.Instance.IsSuperSketcherEnabled = false;
        }

        public override void DoJournalOut(string name, string winName, params object[] parameters)
        {
            JournalManager.Instance.WriteJournalStepLine(string.Empty, name, parameters);
        }
    }
}
