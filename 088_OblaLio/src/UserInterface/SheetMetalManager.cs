/*
 * Holds the sheet metal defaults that new features start with. There are process-wide static
 * settings (joggle height, bend tool mode, bend tooling, corner relief visibility) and
 * per-instance current choices for junction, relief, notch, miter and hem. The constructor seeds
 * the instance choices, reading bend relief and corner relief from the user settings. Two settings
 * watchers then re-read those two values whenever either setting changes, until the manager is
 * disposed. Static helpers decide whether a corner relief type is shown and translate between
 * display and model hem types.
 */
using System.ComponentModel;
using System.Runtime.Serialization.Formatters;
using System.Windows.Forms;

using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Inference;
using OblaLio.SheetMetal;

namespace OblaLio.UserInterface
{    
    /// <summary>
    /// Manages default settings for sheet metal properties and behavior.
    /// </summary>
    public class SheetMetalManager : Disposable
    {        

        /// <summary>
        /// Static, so every manager instance and every caller shares one joggle height; it starts
        /// at 0.01 until overwritten through DefaultJoggleHeight.
        /// </summary>
        private static double defaultJoggleHeight = 0.01;
        private static bool showLaserCornerReliefs = true;
        /// <summary>
        /// Both visibility flags start true, so every corner relief type is shown until one of the
        /// flags is turned off.
        /// </summary>
        private static bool showPunchCornerReliefs = true;        

        #region Bend Manager Alterations

        /// <summary>
        /// Gets or sets the default tooling (width of the opening in the V die and tool radius).
        /// </summary>
        public static BendTooling DefaultBendTooling { get; set; }

        #endregion

        /// <summary>
        /// Junction, notch, hem, hem creation and miter start at fixed values, and only bend relief
        /// and corner relief come from UserSettings. The two watchers are created last with
        /// SettingsChanged as their callback, and Dispose releases them.
        /// </summary>
        public SheetMetalManager()
        {
            this.junctionType = OblaLio.SheetMetal.SheetMetalJunctionType.Fillet;
            this.reliefType = OblaLio.SheetMetal.SheetMetalHelper.ConvertBendReliefEnumFromSettings(UserSettings.Default.SheetMetalSettings.DefaultBendReliefType);
            this.cornerReliefType = OblaLio.SheetMetal.SheetMetalHelper.ConvertCornerReliefEnumFromSettings(UserSettings.Default.SheetMetalSettings.DefaultCornerReliefType);
            this.notchType = OblaLio.SheetMetal.SheetMetalNotchType.None;
            this.hemType = DisplaySheetMetalHemType.Simple;
            this.hemCreationOption = OblaLio.SheetMetal.HemCreationOption.AddMaterial;
            this.miterType = OblaLio.SheetMetal.SheetMetalMiterType.None;
            this.watchProperty = new WatchSettingsProperty("SheetMetalSettings", "DefaultBendReliefType", SettingsChanged);
            this.watchProperty2 = new WatchSettingsProperty("SheetMetalSettings", "DefaultCornerReliefType", SettingsChanged);
        }

        /// <summary>
        /// Default Joggle height used by tools requiring joggling.
        /// </summary>
        public static double DefaultJoggleHeight
        {
            get { return defaultJoggleHeight; }
            set { defaultJoggleHeight = value; }
        }

        /// <summary>
        /// Has no initializer, so it holds the enum's default value until something assigns it.
        /// </summary>
        public static SheetMetalBendToolMode DefaultBendToolMode { get; set; }

        #region LZC Corner Reliefs - boolean switches

        /// <summary>
        /// Gets/Sets flag controlling whether LZC corner reliefs are shown in the given UI datatemplate
        /// </summary>
        public static bool ShowLaserCornerReliefs
        {
            get { return showLaserCornerReliefs; }
            set { showLaserCornerReliefs = value; }
        }

        /// <summary>
        /// Gets/Sets flag controlling whether PCH corner reliefs are shown in the given UI datatemplate
        /// </summary>
        public static bool ShowPunchCornerReliefs
        {
            get { return showPunchCornerReliefs; }
            set { showPunchCornerReliefs = value; }
        }

        /// <summary>
        /// Determines whether the corner relief should be shown based on the given 
        /// relief type and the ShowLaserCornerReliefs and ShowPunchCornerReliefs properties.
        /// </summary>
        public static bool IsCornerReliefShown(SheetMetalCornerReliefType reliefType)
        {
            // Relief types not listed in any case fall to the default branch and are shown.
            // Example: Round with ShowLaserCornerReliefs false returns false, while None returns
            // true whatever the two flags are.
            switch (reliefType)
            {
                case OblaLio.SheetMetal.SheetMetalCornerReliefType.None:
                case OblaLio.SheetMetal.SheetMetalCornerReliefType.CenterPunch:
                case OblaLio.SheetMetal.SheetMetalCornerReliefType.OneMaterialThickness:
                case OblaLio.SheetMetal.SheetMetalCornerReliefType.Custom:
                    // These four types are shown no matter how ShowLaserCornerReliefs and
                    // ShowPunchCornerReliefs are set.
                    return true;
                case OblaLio.SheetMetal.SheetMetalCornerReliefType.ReliefHole:
                case OblaLio.SheetMetal.SheetMetalCornerReliefType.RoundedReliefHole:
                case OblaLio.SheetMetal.SheetMetalCornerReliefType.Cornet:
                case OblaLio.SheetMetal.SheetMetalCornerReliefType.Jog:
                case OblaLio.SheetMetal.SheetMetalCornerReliefType.Notch:
                case OblaLio.SheetMetal.SheetMetalCornerReliefType.NotchAndSweep:
                case OblaLio.SheetMetal.SheetMetalCornerReliefType.ReliefWithChamfer:
                    // Every type in this group depends only on the punch flag.
                    return ShowPunchCornerReliefs;
                case OblaLio.SheetMetal.SheetMetalCornerReliefType.Round:
                case OblaLio.SheetMetal.SheetMetalCornerReliefType.Truncate:
                    return ShowLaserCornerReliefs;
                default:
                    return true;
            }
        }
        #endregion


        #region Query Methods, etc.

        /// <summary>
        /// Should corner reliefs be added/modified when part geometry changes
        /// </summary>
        public bool ApplyCornerReliefOnGeometryChange 
        { 
            // Reads a license flag on every access instead of a stored setting, so it can't be
            // changed through this class.
            get { return License.Instance.IsTRUMPF; }
        }
        #endregion

        #region Properties
        private SheetMetalJunctionType junctionType;
        public SheetMetalJunctionType CurrentJunctionType
        {
            get { return junctionType; }
            set { junctionType = value; }
        }

        /// <summary>
        /// SettingsChanged overwrites this field, so a value assigned through CurrentReliefType is
        /// replaced the next time either watched setting changes.
        /// </summary>
        private SheetMetalBendReliefType reliefType;       
        public SheetMetalBendReliefType CurrentReliefType
        {
            get { return reliefType; }
            set { reliefType = value; }
        }

        /// <summary>
        /// Refreshed by SettingsChanged in the same way as reliefType, so assignments through
        /// CurrentCornerReliefType don't survive a settings change.
        /// </summary>
        private SheetMetalCornerReliefType cornerReliefType;
        public SheetMetalCornerReliefType CurrentCornerReliefType
        {
            get { return cornerReliefType; }
            set { cornerReliefType = value; }
        }
  
        private SheetMetalNotchType notchType;
        public SheetMetalNotchType CurrentNotchType
        {
            get { return notchType; }
            set { notchType = value; }
        }

        private SheetMetalMiterType miterType;
        public SheetMetalMiterType CurrentMiterType
        {
            get { return miterType; }
            set { miterType = value; }
        }

        private DisplaySheetMetalHemType hemType;
        public DisplaySheetMetalHemType CurrentHemType
        {
            get { return hemType; }
            set { hemType = value; }
        }

        private HemCreationOption hemCreationOption;
        public HemCreationOption CurrentHemCreationOption
        {
            get { return hemCreationOption; }
            set { hemCreationOption = value; }
        }
      
        #endregion

        #region Utilities

        /// <summary>
        /// Maps the four display hem types one to one. Any other display value, such as None,
        /// fails, and the return value and out value come from TryGetHelper.Failed.
        /// </summary>
        public static bool TryGetSheetMetalHemTypeFromDisplay(DisplaySheetMetalHemType displayHemType, out SheetMetalHemType hemType)
        {
            switch (displayHemType)
            {
                case DisplaySheetMetalHemType.Simple:
                    hemType = SheetMetalHemType.Simple;
                    return true;
                case DisplaySheetMetalHemType.UBend:
                    hemType = SheetMetalHemType.UBend;
                    return true;
                case DisplaySheetMetalHemType.Teardrop:
                    hemType = SheetMetalHemType.Teardrop;
                    return true;
                case DisplaySheetMetalHemType.Rolled:
                    hemType = SheetMetalHemType.Rolled;
                    return true;
                default:
                    return TryGetHelper.Failed(out hemType);
            }
        }

        /// <summary>
        /// The reverse of the Try mapping for the same four types; any other model hem type returns
        /// None rather than failing.
        /// </summary>
        public static DisplaySheetMetalHemType GetDisplayHemType(SheetMetalHemType hemType)
        {
            switch (hemType)
            {
                case SheetMetalHemType.Simple:
                    return DisplaySheetMetalHemType.Simple;
                case SheetMetalHemType.UBend:
                    return DisplaySheetMetalHemType.UBend;
                case SheetMetalHemType.Teardrop:
                    return DisplaySheetMetalHemType.Teardrop;
                case SheetMetalHemType.Rolled:
                    return DisplaySheetMetalHemType.Rolled;
                default:
                    return DisplaySheetMetalHemType.None;
                    
            }
        }

        #endregion

        private WatchSettingsProperty watchProperty;
        private WatchSettingsProperty watchProperty2;
        /// <summary>
        /// Both watchers share this handler, so a change to either setting refreshes both relief
        /// values from UserSettings together.
        /// </summary>
        private void SettingsChanged(object sender, PropertyChangedEventArgs e)
        {
            reliefType = OblaLio.SheetMetal.SheetMetalHelper.ConvertBendReliefEnumFromSettings(UserSettings.Default.SheetMetalSettings.DefaultBendReliefType);
            cornerReliefType = OblaLio.SheetMetal.SheetMetalHelper.ConvertCornerReliefEnumFromSettings(UserSettings.Default.SheetMetalSettings.DefaultCornerReliefType);
        }

        /// <summary>
        /// Disposes and cleans up.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Each watcher is set to null after disposal, so a repeated Dispose call skips it. The
            // base Dispose is called whether or not disposing is true.
            if (disposing)
            {
                if (watchProperty != null)
                {
                    watchProperty.Dispose();
                    watchProperty = null;
                }
                if (watchProperty2 != null)
                {
                    watchProperty2.Dispose();
                    watchProperty2 = null;
                }
            }

            base.Dispose(disposing);
        }
    }
}
