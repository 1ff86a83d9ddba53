/*
 * Edits one tolerance value of a feature control frame from a floating mini toolbar: either the
 * frame's own value or the value of one of its feature-relating tolerance zone frameworks. The
 * same edits can be replayed from journal option strings. The constructor binds each toolbar item
 * to a named UICommand that is created once and then shared, so the static Execute and Update
 * handlers find their target anew from the active window's single selected handle rather than from
 * the toolbar instance. Text boxes commit on Return or on losing focus; the Update methods parse
 * the text in display units, restore the stored value on bad input and skip unchanged values. Most
 * changes build a new ToleranceValue or framework and apply it through ModifyCommand.Execute,
 * logging a prefix plus a number that the matching TryOnJournalStep method parses back. Static
 * fields hold the open toolbar and the value-box commands, so toggle handlers can fill, enable or
 * clear the boxes that belong to them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using OblaLio.Annotations;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.Journal;
using OblaLio.Numeric;
using OblaLio.UICommands;
using OblaLio.UserInterface;
using System.Linq;
using System.Windows.Forms;
using DevComponents.DotNetBar;

namespace OblaLio
{
    /// <summary>
    /// Mini toolbar whose item panel is built by InitializeComponent. Its command handlers are
    /// static and take their state from the current selection, while each instance only binds its
    /// own items to the shared commands and keeps the value boxes in sync with the key and focus
    /// events.
    /// </summary>
    internal class FeatureControlFrameToleranceValueMiniToolbar : MiniToolbar
    {
        /// <summary>
        /// Journal option prefixes, one per editable number. An Update method writes a prefix
        /// followed by the number from double.ToString, and the TryOnJournalStep method for that
        /// prefix strips it and parses the rest with double.TryParse, so both sides use the current
        /// culture. For example, committing 0.05 in the main box logs "ToleranceValue=0.05".
        /// </summary>
        public static readonly string ModifyToleranceValuePrefix = "ToleranceValue=";
        public static readonly string ModifyToleranceValue2Prefix = "ToleranceValue2=";
        public static readonly string ModifyUnequallyDisposedProfileValuePrefix = "UnequallyDisposedProfileValue=";
        public static readonly string ModifyMinimumProjectedToleranceZoneHeightPrefix = "MinimumProjectedToleranceZoneHeight=";
        public static readonly string ModifyUnitValuePrefix = "UnitValue=";
        /// <summary>
        /// The images are loaded once for the class. CylindricalToleranceZone_Update,
        /// MaterialConditionModifier_Update and SquareUnitArea_Update compare a command's Image
        /// against these same references, so the swap happens only when the reference differs.
        /// </summary>
        private static Image cylindricalToleranceZoneImage = OblaLio.Properties.ImageResources.CylindricalToleranceZone;
        private static Image nonCylindricalToleranceZoneImage = OblaLio.Properties.ImageResources.NonCylindricalToleranceZone;
        private static Image lmcImage = OblaLio.Properties.ImageResources.LMC;
        private static Image mmcImage = OblaLio.Properties.ImageResources.MMC;
        private static Image rfsImage = OblaLio.Properties.ImageResources.RFS;
        /// <summary>
        /// These fields hold the shared commands behind the unequally disposed, projected height
        /// and unit value boxes, plus the simultaneous requirements check box. The static Update
        /// handlers of the matching toggle buttons use them to enable, fill or empty those boxes.
        /// Each constructor overwrites them with the command returned by SetUICommand.
        /// </summary>
        private static UICommand unequallyDisposedProfileValueCommand;
        private static UICommand minimumProjectedToleranceZoneHeightCommand;
        private static UICommand appliedOnUnitBasisValueCommand;
        private static UICommand specialSimultaneousRequirementsCommand;
        /// <summary>
        /// Points to the toolbar currently shown, or is null once it has closed. FromTo_Execute
        /// uses it to show or hide the second value box, and
        /// RemoveFeatureRelatingToleranceZoneFramework_Execute uses it to close the toolbar; both
        /// are static and have no instance of their own.
        /// </summary>
        private static FeatureControlFrameToleranceValueMiniToolbar currentFeatureControlFrameToleranceValueMiniToolbar;
        private IContainer components;
        private ItemPanel itemPanel1;
        private ItemContainer toleranceValueItemContainer1;
        private TextBoxItem toleranceValueTextBoxItem;
        private ButtonItem nonCylindricalToleranceZoneButtonItem;
        private ButtonItem materialConditionModifierButtonItem;
        private ButtonItem lmcButtonItem;
        private ButtonItem mmcButtonItem;
        private ButtonItem rfsButtonItem;
        private ItemContainer allAroundOrOvertemContainer;
        private ButtonItem allAroundButtonItem;
        private ButtonItem allOverButtonItem;
        private ButtonItem addFeatureRelatingToleranceZoneFrameworkButtonItem;
        private ButtonItem removeFeatureRelatingToleranceZoneFrameworkButtonItem;
        private ButtonItem repeatedDatumReferences1ButtonItem;
        private ButtonItem repeatedDatumReferences2ButtonItem;
        private ButtonItem repeatedDatumReferences3ButtonItem;
        private ItemContainer modifiersItemContainer;
        private ButtonItem projectedToleranceZoneButtonItem;
        private TextBoxItem minimumProjectedToleranceZoneHeightTextBoxItem;
        private ButtonItem unequallyDisposedProfileButtonItem;
        private TextBoxItem unequallyDisposedProfileValueTextBoxItem;
        private ButtonItem freeStateButtonItem;
        private ButtonItem tangentPlaneButtonItem;
        private ButtonItem statisticalToleranceButtonItem;
        private ButtonItem betweenButtonItem;
        private ButtonItem medianFeatureButtonItem;
        private ButtonItem isoUnequallyDisposedProfileButtonItem;
        private TextBoxItem toleranceValue2TextBoxItem;
        private ButtonItem fromToButtonItem;
        private LabelItem fromToDashItem;
        private ButtonItem appliedOnUnitBasisButtonItem;
        private ButtonItem squareUnitAreaButtonItem;
        private TextBoxItem appliedOnUnitBasisValueTextBoxItem;
        private CheckBoxItem specialSimultaneousRequirementsCheckBoxItem;

        /// <summary>
        /// Journal replay for the main tolerance value. It returns false when the option string
        /// does not start with the ToleranceValue prefix, which tells the caller to try another
        /// step. Once the prefix matches it returns true, even when the number fails to parse. The
        /// out result is true only when a change was executed.
        /// </summary>
        public static bool TryOnJournalStepModifyToleranceValueCommand(
          string journalOptionsString,
          ICollection<IEvaluation> selection,
          out bool result)
        {
            result = false;
            // The prefix test uses StartsWith, and the ToleranceValue2 prefix does not begin with
            // "ToleranceValue=", so the two steps do not claim each other's strings.
            if (!journalOptionsString.StartsWith(ModifyToleranceValuePrefix))
                return false;
            double result1;
            // A string such as "ToleranceValue=abc" is still consumed as handled, but it changes
            // nothing and leaves result false.
            if (!double.TryParse(journalOptionsString.Substring(ModifyToleranceValuePrefix.Length), out result1))
                return true;
            // The loop body always returns on its first pass. Only the first evaluation in the
            // selection is examined, and a selection whose first item is not a tolerance value
            // handle ends with result false.
            foreach (IEvaluation selection1 in (IEnumerable<IEvaluation>)selection)
            {
                if (selection1 is IToleranceValueHandle toleranceValueHandle)
                {
                    IFeatureControlFrameSymbol parent = toleranceValueHandle.Parent;
                    IFeatureControlFrame featureControlFrame = parent.FeatureControlFrame;
                    IToleranceValue toleranceValue = toleranceValueHandle.ToleranceValue;
                    // Copies the handle's current tolerance value with only the main value
                    // replaced. Across this class the other double slots get NaN and the other
                    // nullable slots stay empty when a call does not mean to change them.
                    ToleranceValue newToleranceValue = new ToleranceValue(featureControlFrame.Standard, toleranceValue, new double?(result1), new double?(double.NaN), new double?(double.NaN), new MaterialConditionModifier?(), new bool?(), new double?(double.NaN), new bool?(), new bool?(), new bool?(), new bool?(), new bool?(), new bool?(), new double?(double.NaN), new bool?());
                    ModifyCommand.Execute((IModifyCommandTask)new ModifyCommandTask((Action)(() =>
                    {
                        // This same replacement block recurs throughout the class. A framework
                        // handle's value lives inside that framework, so the frame's int indexer
                        // turns the framework into its position and the framework at that position
                        // is swapped for a copy that carries the new value and an empty int?
                        // count. Any other handle writes the frame's own ToleranceValue instead.
                        if (toleranceValueHandle is IFeatureRelatingToleranceZoneFrameworkHandle relatingToleranceZoneFrameworkHandle)
                        {
                            IFeatureRelatingToleranceZoneFramework toleranceZoneFramework = relatingToleranceZoneFrameworkHandle.FeatureRelatingToleranceZoneFramework;
                            // The inner featureControlFrame[toleranceZoneFramework] gives the
                            // framework's index, and the outer indexer assigns the replacement at
                            // that index, so the order of the frameworks is kept.
                            featureControlFrame[featureControlFrame[toleranceZoneFramework]] = (IFeatureRelatingToleranceZoneFramework)new FeatureRelatingToleranceZoneFramework(toleranceZoneFramework, (IToleranceValue)newToleranceValue, new int?());
                        }
                        else
                            featureControlFrame.ToleranceValue = (IToleranceValue)newToleranceValue;
                    })), OblaLio.Properties.Resources.ModifyToleranceValueCommand, false, FeatureControlFrameToleranceValueMiniToolbar.ModifyToleranceValuePrefix + result1.ToString());
                    // result turns true only after ModifyCommand.Execute has been called for a
                    // matching handle.
                    result = true;
                }
                // Reached for every first element, handle or not, so a matching prefix always
                // reports the string as handled.
                return true;
            }
            return true;
        }

        /// <summary>
        /// Journal replay for the unequally disposed profile value. It follows the same contract as
        /// the main value step: false for a foreign prefix, true once the prefix matches, and
        /// result true only after a change was executed.
        /// </summary>
        public static bool TryOnJournalStepModifyUnequallyDisposedProfileValueCommand(
          string journalOptionsString,
          ICollection<IEvaluation> selection,
          out bool result)
        {
            result = false;
            if (!journalOptionsString.StartsWith(ModifyUnequallyDisposedProfileValuePrefix))
                return false;
            double result1;
            if (!double.TryParse(journalOptionsString.Substring(ModifyUnequallyDisposedProfileValuePrefix.Length), out result1))
                return true;
            foreach (IEvaluation selection1 in (IEnumerable<IEvaluation>)selection)
            {
                if (selection1 is IToleranceValueHandle toleranceValueHandle)
                {
                    IFeatureControlFrameSymbol parent = toleranceValueHandle.Parent;
                    IFeatureControlFrame featureControlFrame = parent.FeatureControlFrame;
                    IToleranceValue toleranceValue = toleranceValueHandle.ToleranceValue;
                    // The parsed number goes into the unequally disposed slot and the main value
                    // slot is left empty. A negative number parses here too; no sign check is made
                    // during replay.
                    ToleranceValue newToleranceValue = new ToleranceValue(featureControlFrame.Standard, toleranceValue, new double?(), new double?(double.NaN), new double?(result1), new MaterialConditionModifier?(), new bool?(), new double?(double.NaN), new bool?(), new bool?(), new bool?(), new bool?(), new bool?(), new bool?(), new double?(double.NaN), new bool?());
                    ModifyCommand.Execute((IModifyCommandTask)new ModifyCommandTask((Action)(() =>
                    {
                        if (toleranceValueHandle is IFeatureRelatingToleranceZoneFrameworkHandle relatingToleranceZoneFrameworkHandle)
                        {
                            IFeatureRelatingToleranceZoneFramework toleranceZoneFramework = relatingToleranceZoneFrameworkHandle.FeatureRelatingToleranceZoneFramework;
                            featureControlFrame[featureControlFrame[toleranceZoneFramework]] = (IFeatureRelatingToleranceZoneFramework)new FeatureRelatingToleranceZoneFramework(toleranceZoneFramework, (IToleranceValue)newToleranceValue, new int?());
                        }
                        else
                            featureControlFrame.ToleranceValue = (IToleranceValue)newToleranceValue;
                    })), OblaLio.Properties.Resources.ModifyUnequallyDisposedProfileValueCommand, false, FeatureControlFrameToleranceValueMiniToolbar.ModifyUnequallyDisposedProfileValuePrefix + result1.ToString());
                    result = true;
                }
                return true;
            }
            return true;
        }

        /// <summary>
        /// Journal replay for the minimum projected tolerance zone height. A logged -1 comes back
        /// as -1, the same height that UpdateMinimumProjectedToleranceZoneHeight commits when the
        /// box is emptied.
        /// </summary>
        public static bool TryOnJournalStepModifyMinimumProjectedToleranceZoneHeightCommand(
          string journalOptionsString,
          ICollection<IEvaluation> selection,
          out bool result)
        {
            result = false;
            if (!journalOptionsString.StartsWith(ModifyMinimumProjectedToleranceZoneHeightPrefix))
                return false;
            double result1;
            if (!double.TryParse(journalOptionsString.Substring(ModifyMinimumProjectedToleranceZoneHeightPrefix.Length), out result1))
                return true;
            foreach (IEvaluation selection1 in (IEnumerable<IEvaluation>)selection)
            {
                if (selection1 is IToleranceValueHandle toleranceValueHandle)
                {
                    IFeatureControlFrameSymbol parent = toleranceValueHandle.Parent;
                    IFeatureControlFrame featureControlFrame = parent.FeatureControlFrame;
                    IToleranceValue toleranceValue = toleranceValueHandle.ToleranceValue;
                    // The parsed height is placed in the projected height slot, and every other
                    // slot keeps the current value.
                    ToleranceValue newToleranceValue = new ToleranceValue(featureControlFrame.Standard, toleranceValue, new double?(), new double?(double.NaN), new double?(double.NaN), new MaterialConditionModifier?(), new bool?(), new double?(result1), new bool?(), new bool?(), new bool?(), new bool?(), new bool?(), new bool?(), new double?(double.NaN), new bool?());
                    ModifyCommand.Execute((IModifyCommandTask)new ModifyCommandTask((Action)(() =>
                    {
                        if (toleranceValueHandle is IFeatureRelatingToleranceZoneFrameworkHandle relatingToleranceZoneFrameworkHandle)
                        {
                            IFeatureRelatingToleranceZoneFramework toleranceZoneFramework = relatingToleranceZoneFrameworkHandle.FeatureRelatingToleranceZoneFramework;
                            featureControlFrame[featureControlFrame[toleranceZoneFramework]] = (IFeatureRelatingToleranceZoneFramework)new FeatureRelatingToleranceZoneFramework(toleranceZoneFramework, (IToleranceValue)newToleranceValue, new int?());
                        }
                        else
                            featureControlFrame.ToleranceValue = (IToleranceValue)newToleranceValue;
                    })), OblaLio.Properties.Resources.ModifyMinimumProjectedToleranceZoneHeightCommand, false, FeatureControlFrameToleranceValueMiniToolbar.ModifyMinimumProjectedToleranceZoneHeightPrefix + result1.ToString());
                    result = true;
                }
                return true;
            }
            return true;
        }

        /// <summary>
        /// Journal replay for the applied-on-unit-basis value. Parsing accepts any number,
        /// including zero, although the text box path rejects values at or below zero.
        /// </summary>
        public static bool TryOnJournalStepModifyUnitValueCommand(
          string journalOptionsString,
          ICollection<IEvaluation> selection,
          out bool result)
        {
            result = false;
            if (!journalOptionsString.StartsWith(ModifyUnitValuePrefix))
                return false;
            double result1;
            if (!double.TryParse(journalOptionsString.Substring(ModifyUnitValuePrefix.Length), out result1))
                return true;
            foreach (IEvaluation selection1 in (IEnumerable<IEvaluation>)selection)
            {
                if (selection1 is IToleranceValueHandle toleranceValueHandle)
                {
                    IFeatureControlFrameSymbol parent = toleranceValueHandle.Parent;
                    IFeatureControlFrame featureControlFrame = parent.FeatureControlFrame;
                    IToleranceValue toleranceValue = toleranceValueHandle.ToleranceValue;
                    // The parsed number fills the unit value slot, which is the last double
                    // argument before the circular unit area flag.
                    ToleranceValue newToleranceValue = new ToleranceValue(featureControlFrame.Standard, toleranceValue, new double?(), new double?(double.NaN), new double?(double.NaN), new MaterialConditionModifier?(), new bool?(), new double?(double.NaN), new bool?(), new bool?(), new bool?(), new bool?(), new bool?(), new bool?(), new double?(result1), new bool?());
                    ModifyCommand.Execute((IModifyCommandTask)new ModifyCommandTask((Action)(() =>
                    {
                        if (toleranceValueHandle is IFeatureRelatingToleranceZoneFrameworkHandle relatingToleranceZoneFrameworkHandle)
                        {
                            IFeatureRelatingToleranceZoneFramework toleranceZoneFramework = relatingToleranceZoneFrameworkHandle.FeatureRelatingToleranceZoneFramework;
                            featureControlFrame[featureControlFrame[toleranceZoneFramework]] = (IFeatureRelatingToleranceZoneFramework)new FeatureRelatingToleranceZoneFramework(toleranceZoneFramework, (IToleranceValue)newToleranceValue, new int?());
                        }
                        else
                            featureControlFrame.ToleranceValue = (IToleranceValue)newToleranceValue;
                    })), OblaLio.Properties.Resources.ModifyUnitValueCommand, false, FeatureControlFrameToleranceValueMiniToolbar.ModifyUnitValuePrefix + result1.ToString());
                    result = true;
                }
                return true;
            }
            return true;
        }

        /// <summary>
        /// Journal replay for the second tolerance value. It differs from the others in how it
        /// treats NaN, which it takes to mean that the second value should be removed.
        /// </summary>
        public static bool TryOnJournalStepModifyToleranceValue2Command(
          string journalOptionsString,
          ICollection<IEvaluation> selection,
          out bool result)
        {
            result = false;
            if (!journalOptionsString.StartsWith(ModifyToleranceValue2Prefix))
                return false;
            double result1;
            if (!double.TryParse(journalOptionsString.Substring(ModifyToleranceValue2Prefix.Length), out result1))
                return true;
            // FromTo_Execute logs double.NaN.ToString() when it removes the second value.
            // "ToleranceValue2=NaN" therefore parses to NaN here and becomes an empty double?, so
            // the replay removes the value instead of storing NaN.
            double? value2 = new double?(result1);
            if (double.IsNaN(value2.Value))
                value2 = new double?();
            foreach (IEvaluation selection1 in (IEnumerable<IEvaluation>)selection)
            {
                if (selection1 is IToleranceValueHandle toleranceValueHandle)
                {
                    IFeatureControlFrameSymbol parent = toleranceValueHandle.Parent;
                    IFeatureControlFrame featureControlFrame = parent.FeatureControlFrame;
                    IToleranceValue toleranceValue = toleranceValueHandle.ToleranceValue;
                    // value2 may be empty at this point, which carries the removal into the new
                    // tolerance value. The main value slot stays empty so it is kept.
                    ToleranceValue newToleranceValue = new ToleranceValue(featureControlFrame.Standard, toleranceValue, new double?(), value2, new double?(double.NaN), new MaterialConditionModifier?(), new bool?(), new double?(double.NaN), new bool?(), new bool?(), new bool?(), new bool?(), new bool?(), new bool?(), new double?(double.NaN), new bool?());
                    ModifyCommand.Execute((IModifyCommandTask)new ModifyCommandTask((Action)(() =>
                    {
                        if (toleranceValueHandle is IFeatureRelatingToleranceZoneFrameworkHandle relatingToleranceZoneFrameworkHandle)
                        {
                            IFeatureRelatingToleranceZoneFramework toleranceZoneFramework = relatingToleranceZoneFrameworkHandle.FeatureRelatingToleranceZoneFramework;
                            featureControlFrame[featureControlFrame[toleranceZoneFramework]] = (IFeatureRelatingToleranceZoneFramework)new FeatureRelatingToleranceZoneFramework(toleranceZoneFramework, (IToleranceValue)newToleranceValue, new int?());
                        }
                        else
                            featureControlFrame.ToleranceValue = (IToleranceValue)newToleranceValue;
                    })), OblaLio.Properties.Resources.ModifyToleranceValue2Command, false, FeatureControlFrameToleranceValueMiniToolbar.ModifyToleranceValue2Prefix + (value2.HasValue ? value2.Value.ToString() : double.NaN.ToString()));
                    result = true;
                }
                return true;
            }
            return true;
        }

        /// <summary>
        /// The toolbar of the tolerance value the handle stands for: the value boxes show the
        /// stored values in the frame's display units, the second value only while there is one.
        /// The framework buttons follow the handle: adding one from the frame's own value, removing
        /// and repeating datum references (up to what the earlier frameworks allow) on a framework.
        /// The ISO unequally disposed button replaces the ASME one outside ASME.
        /// </summary>
        public FeatureControlFrameToleranceValueMiniToolbar(IToleranceValueHandle toleranceValueHandle)
        {
            // InitializeComponent must run first, because every SetUICommand call below needs the
            // designer items it creates.
            InitializeComponent();
            // Registers this instance as the open toolbar for the static handlers. The Closed
            // handler clears it again.
            currentFeatureControlFrameToleranceValueMiniToolbar = this;
            this.Closed += new EventHandler(this.FeatureControlFrameToleranceValueMiniToolbar_Closed);

            IFeatureControlFrameSymbol parent = toleranceValueHandle.Parent;
            IFeatureControlFrame featureControlFrame = parent.FeatureControlFrame;
            IToleranceValue toleranceValue = toleranceValueHandle.ToleranceValue;
            // Display units come from the parent symbol. All value boxes show and parse lengths in
            // these units, and the TryGet methods look them up again on every commit.
            DimensionTextHelper.GetDimensionDisplayUnits((IDimension)null, (IEvaluation)parent, out IUnits displayUnits, out IUnits _);
            // A framework handle stands for one feature-relating tolerance zone framework, not the
            // frame's own value. The add, remove and repeated datum reference buttons depend on
            // this flag.
            bool isFramework = toleranceValueHandle is IFeatureRelatingToleranceZoneFrameworkHandle;
            // Only ASME is compared directly here. Any other standard shows the ISO style
            // unequally disposed button instead of the ASME one.
            bool isAsme = featureControlFrame.Standard == GDTStandard.ASME;
            // Zero for a non-framework handle. Otherwise it is the highest repeated datum
            // reference count the earlier frameworks allow, which limits how many of the three
            // repeated buttons appear.
            int maxRepeatedDatumReferences = GetMaxRepeatedDatumReferences(toleranceValueHandle);

            // The command's Text and the box's Text are both set from the stored value, so the box
            // opens showing the current value already formatted in display units.
            UICommand toleranceValueCommand = this.SetUICommand("ToleranceValue", OblaLio.Properties.Resources.ToleranceValueCommand, ToleranceValue_Execute, ToleranceValue_Update, this.toleranceValueTextBoxItem, true);
            toleranceValueCommand.Text = OblaLio.Numeric.Length.Format(toleranceValue.Value, displayUnits, true);
            this.toleranceValueTextBoxItem.Text = toleranceValueCommand.Text;
            // The second value box, its command and the dash between the boxes are visible only
            // while the tolerance value already has a second value. FromTo_Execute toggles all
            // three later without rebuilding the toolbar.
            bool hasValue2 = toleranceValue.Value2.HasValue;
            // The second value box shares the main box's hint and its empty handlers. Edits are
            // committed through UpdateToleranceValue2, not through the command.
            UICommand toleranceValue2Command = this.SetUICommand("ToleranceValue2", OblaLio.Properties.Resources.ToleranceValueCommand, ToleranceValue_Execute, ToleranceValue_Update, this.toleranceValue2TextBoxItem, hasValue2);
            toleranceValue2Command.Text = hasValue2 ? OblaLio.Numeric.Length.Format(toleranceValue.Value2.Value, displayUnits, true) : string.Empty;
            this.toleranceValue2TextBoxItem.Text = toleranceValue2Command.Text;
            // The dash label has no command, so its visibility is set on the item directly.
            this.fromToDashItem.Visible = hasValue2;

            // The command starts with the non-cylindrical image. CylindricalToleranceZone_Update
            // swaps it to match the value on its first pass.
            this.SetUICommand("CylindricalToleranceZone", nonCylindricalToleranceZoneImage, OblaLio.Properties.Resources.CylindricalToleranceZoneCommand, CylindricalToleranceZone_Execute, CylindricalToleranceZone_Update, this.nonCylindricalToleranceZoneButtonItem, true);
            // The drop-down parent starts with the RFS image. MaterialConditionModifier_Update
            // replaces it with the image of the stored modifier.
            this.SetUICommand("MaterialConditionModifier", rfsImage, OblaLio.Properties.Resources.MaterialConditionModifierCommand, MaterialConditionModifier_Execute, MaterialConditionModifier_Update, this.materialConditionModifierButtonItem, true);
            this.SetUICommand("LeastMaterialCondition", lmcImage, OblaLio.Properties.Resources.LeastMaterialConditionCommand, LeastMaterialCondition_Execute, LeastMaterialCondition_Update, this.lmcButtonItem, true);
            this.SetUICommand("MaximumMaterialCondition", mmcImage, OblaLio.Properties.Resources.MaximumMaterialConditionCommand, MaximumMaterialCondition_Execute, MaximumMaterialCondition_Update, this.mmcButtonItem, true);
            this.SetUICommand("RegardlessOfFeatureSize", rfsImage, OblaLio.Properties.Resources.RegardlessOfFeatureSizeCommand, RegardlessOfFeatureSize_Execute, RegardlessOfFeatureSize_Update, this.rfsButtonItem, true);
            this.SetUICommand("FreeState", this.freeStateButtonItem.Image, OblaLio.Properties.Resources.FreeStateCommand, FreeState_Execute, FreeState_Update, this.freeStateButtonItem, true);
            this.SetUICommand("StatisticalTolerance", this.statisticalToleranceButtonItem.Image, OblaLio.Properties.Resources.StatisticalToleranceCommand, StatisticalTolerance_Execute, StatisticalTolerance_Update, this.statisticalToleranceButtonItem, true);
            this.SetUICommand("MedianFeature", OblaLio.Properties.ImageResources.MedianFeature, OblaLio.Properties.Resources.MedianFeatureCommand, MedianFeature_Execute, MedianFeature_Update, this.medianFeatureButtonItem, true);
            this.SetUICommand("TangentPlane", this.tangentPlaneButtonItem.Image, OblaLio.Properties.Resources.TangentPlaneCommand, TangentPlane_Execute, TangentPlane_Update, this.tangentPlaneButtonItem, true);
            // Both unequally disposed buttons run the same Execute and Update handlers and differ
            // only in name, image and visibility. Exactly one of the two is visible for any
            // standard.
            this.SetUICommand("UnequallyDisposedProfile", OblaLio.Properties.ImageResources.UnequallyDisposedProfile, OblaLio.Properties.Resources.UnequallyDisposedProfileCommand, UnequallyDisposedProfile_Execute, UnequallyDisposedProfile_Update, this.unequallyDisposedProfileButtonItem, isAsme);
            this.SetUICommand("IsoUnequallyDisposedProfile", this.isoUnequallyDisposedProfileButtonItem.Image, OblaLio.Properties.Resources.UnequallyDisposedProfileCommand, UnequallyDisposedProfile_Execute, UnequallyDisposedProfile_Update, this.isoUnequallyDisposedProfileButtonItem, !isAsme);
            // The box command is disabled on creation. UnequallyDisposedProfile_Update enables and
            // fills it once it finds a stored unequally disposed value, and clears and disables it
            // when the value is gone.
            unequallyDisposedProfileValueCommand = this.SetUICommand("UnequallyDisposedProfileValue", OblaLio.Properties.Resources.UnequallyDisposedProfileValueCommand, ToleranceValue_Execute, ToleranceValue_Update, this.unequallyDisposedProfileValueTextBoxItem, true);
            // This also makes the Update handler see a disabled command and write the text the
            // first time a value exists. Without it, a command reused from an earlier toolbar
            // could keep that toolbar's text.
            unequallyDisposedProfileValueCommand.Enabled = false;
            this.SetUICommand("ProjectedToleranceZone", this.projectedToleranceZoneButtonItem.Image, OblaLio.Properties.Resources.ProjectedToleranceZoneCommand, ProjectedToleranceZone_Execute, ProjectedToleranceZone_Update, this.projectedToleranceZoneButtonItem, true);
            // The height box follows the same pattern, driven by ProjectedToleranceZone_Update,
            // which enables it only while a projected tolerance zone is set.
            minimumProjectedToleranceZoneHeightCommand = this.SetUICommand("MinimumProjectedToleranceZoneHeight", OblaLio.Properties.Resources.ProjectedToleranceZoneCommand, ToleranceValue_Execute, ToleranceValue_Update, this.minimumProjectedToleranceZoneHeightTextBoxItem, true);
            minimumProjectedToleranceZoneHeightCommand.Enabled = false;
            this.SetUICommand("AllAroundProfile", OblaLio.Properties.ImageResources.AllAround1, OblaLio.Properties.Resources.AllAround, AllAroundProfile_Execute, AllAroundProfile_Update, this.allAroundButtonItem, true);
            this.SetUICommand("AllOverProfile", OblaLio.Properties.ImageResources.AllOver1, OblaLio.Properties.Resources.AllOver, AllOverProfile_Execute, AllOverProfile_Update, this.allOverButtonItem, true);
            this.SetUICommand("Between", this.betweenButtonItem.Image, OblaLio.Properties.Resources.Between, Between_Execute, Between_Update, this.betweenButtonItem, true);
            this.SetUICommand("FromTo", this.fromToButtonItem.Image, OblaLio.Properties.Resources.FromTo, FromTo_Execute, FromTo_Update, this.fromToButtonItem, true);
            // Add appears only on the frame's own value, and remove only on a framework value, so
            // exactly one of the two buttons is visible.
            this.SetUICommand("AddFeatureRelatingToleranceZoneFramework", OblaLio.Properties.ImageResources.AddFeatureRelatingToleranceZoneFramework, OblaLio.Properties.Resources.AddFeatureRelatingToleranceZoneFrameworkCommand, AddFeatureRelatingToleranceZoneFramework_Execute, AddFeatureRelatingToleranceZoneFramework_Update, this.addFeatureRelatingToleranceZoneFrameworkButtonItem, !isFramework);
            this.SetUICommand("RemoveFeatureRelatingToleranceZoneFramework", this.removeFeatureRelatingToleranceZoneFrameworkButtonItem.Image, OblaLio.Properties.Resources.RemoveFeatureRelatingToleranceZoneFrameworkCommand, RemoveFeatureRelatingToleranceZoneFramework_Execute, RemoveFeatureRelatingToleranceZoneFramework_Update, this.removeFeatureRelatingToleranceZoneFrameworkButtonItem, isFramework);
            // With maxRepeatedDatumReferences of 2, for example, buttons 1 and 2 are shown and
            // button 3 is hidden, because the 3 check fails.
            this.SetUICommand("RepeatedDatumReferences1", this.repeatedDatumReferences1ButtonItem.Image, OblaLio.Properties.Resources.RepeatedDatumReferences1Command, RepeatedDatumReferences1_Execute, RepeatedDatumReferences1_Update, this.repeatedDatumReferences1ButtonItem, isFramework && maxRepeatedDatumReferences >= 1);
            this.SetUICommand("RepeatedDatumReferences2", this.repeatedDatumReferences2ButtonItem.Image, OblaLio.Properties.Resources.RepeatedDatumReferences2Command, RepeatedDatumReferences2_Execute, RepeatedDatumReferences2_Update, this.repeatedDatumReferences2ButtonItem, isFramework && maxRepeatedDatumReferences >= 2);
            this.SetUICommand("RepeatedDatumReferences3", this.repeatedDatumReferences3ButtonItem.Image, OblaLio.Properties.Resources.RepeatedDatumReferences3Command, RepeatedDatumReferences3_Execute, RepeatedDatumReferences3_Update, this.repeatedDatumReferences3ButtonItem, isFramework && maxRepeatedDatumReferences >= 3);
            this.SetUICommand("AppliedOnUnitBasis", this.appliedOnUnitBasisButtonItem.Image, OblaLio.Properties.Resources.ApplyOnUnitBasisCommand, AppliedOnUnitBasis_Execute, AppliedOnUnitBasis_Update, this.appliedOnUnitBasisButtonItem, true);
            // The unit value box is enabled and filled by AppliedOnUnitBasis_Update only while a
            // unit value exists.
            appliedOnUnitBasisValueCommand = this.SetUICommand("AppliedOnUnitBasisValue", OblaLio.Properties.Resources.ApplyOnUnitBasis, ToleranceValue_Execute, ToleranceValue_Update, this.appliedOnUnitBasisValueTextBoxItem, true);
            appliedOnUnitBasisValueCommand.Enabled = false;
            this.SetUICommand("SquareUnitArea", this.squareUnitAreaButtonItem.Image, OblaLio.Properties.Resources.SetSquareUnitArea, SquareUnitArea_Execute, SquareUnitArea_Update, this.squareUnitAreaButtonItem, true);
            // The check box has no image and uses the text-only overload. Its field is kept so the
            // shared command stays reachable statically.
            specialSimultaneousRequirementsCommand = this.SetUICommand("SpecialSimultaneousRequirements", OblaLio.Properties.Resources.SimultaneousRequirementsCommand, SpecialSimultaneousRequirements_Execute, SpecialSimultaneousRequirements_Update, this.specialSimultaneousRequirementsCheckBoxItem, true);
        }

        /// <summary>
        /// Exposes the designer panel to the MiniToolbar base class.
        /// </summary>
        public override ItemPanel ItemPanel => this.itemPanel1;

        /// <summary>
        /// Runs once per toolbar, because it unsubscribes itself.
        /// </summary>
        private void FeatureControlFrameToleranceValueMiniToolbar_Closed(object sender, EventArgs e)
        {
            // Clearing the static pointer stops FromTo_Execute and
            // RemoveFeatureRelatingToleranceZoneFramework_Execute from touching a closed toolbar.
            FeatureControlFrameToleranceValueMiniToolbar.currentFeatureControlFrameToleranceValueMiniToolbar = (FeatureControlFrameToleranceValueMiniToolbar)null;
            this.Closed -= new EventHandler(this.FeatureControlFrameToleranceValueMiniToolbar_Closed);
        }

        /// <summary>
        /// Returns the most repeated datum references the framework behind the handle may use. The
        /// start value is the number of leading filled datum slots (0 to 3), lowered to the
        /// smallest count found on any framework listed before this one. Example: primary and
        /// secondary filled, tertiary empty gives 2; an earlier framework with count 1 lowers the
        /// result to 1.
        /// </summary>
        private static int GetMaxRepeatedDatumReferences(
          IToleranceValueHandle toleranceValueHandle)
        {
            if (!(toleranceValueHandle is IFeatureRelatingToleranceZoneFrameworkHandle relatingToleranceZoneFrameworkHandle))
                return 0;
            IFeatureControlFrame parent = toleranceValueHandle.Parent.FeatureControlFrame;
            IFeatureRelatingToleranceZoneFramework toleranceZoneFramework = relatingToleranceZoneFrameworkHandle.FeatureRelatingToleranceZoneFramework;
            int toleranceZoneFrameworks = 0;
            // The tertiary slot is checked first, so a filled tertiary gives 3 without looking at
            // the others. Otherwise the count is 2, 1 or 0, depending on whether the secondary or
            // only the primary is filled.
            if (parent.DatumSystem.Tertiary.IsEmpty)
                toleranceZoneFrameworks = parent.DatumSystem.Secondary.IsEmpty ? (parent.DatumSystem.Primary.IsEmpty ? 0 : 1) : 2;
            else
                toleranceZoneFrameworks = 3;
            // Frameworks are walked in order, and the loop stops at the handle's own framework.
            // Later frameworks never lower the limit.
            foreach (IFeatureRelatingToleranceZoneFramework relatingToleranceZoneFramework in parent.FeatureRelatingToleranceZoneFrameworks)
            {
                // Frameworks are compared with !=, so the stop happens at the framework object the
                // handle holds.
                if (relatingToleranceZoneFramework != toleranceZoneFramework)
                {
                    // Keeps the running minimum. A framework with count 0 before this one makes
                    // the result 0, and then no repeated button is shown.
                    if (toleranceZoneFrameworks > relatingToleranceZoneFramework.RepeatedDatumReferences)
                        toleranceZoneFrameworks = relatingToleranceZoneFramework.RepeatedDatumReferences;
                }
                else
                    break;
            }
            return toleranceZoneFrameworks;
        }

        /// <summary>
        /// Puts the caret in the main value box when the toolbar appears, so typing edits the value
        /// at once.
        /// </summary>
        protected override void OnShown(EventArgs e)
        {
            // While a context menu is open, focus is left where it is.
            if (MenuManager.Instance.IsContextMenuOpen)
                return;
            this.toleranceValueTextBoxItem.Focus();
        }

        /// <summary>
        /// Parses the main box in display units. It accepts zero and positive values only and
        /// returns false for unparsable text or anything below zero by Accuracy.CompareDoubles.
        /// value is -1 on failure.
        /// </summary>
        private bool TryGetToleranceValueFromTextBox(
          IToleranceValueHandle toleranceValueHandle,
          out double value)
        {
            value = -1.0;
            IFeatureControlFrameSymbol parent = toleranceValueHandle.Parent;
            IFeatureControlFrame featureControlFrame = parent.FeatureControlFrame;
            DimensionTextHelper.GetDimensionDisplayUnits((IDimension)null, (IEvaluation)parent, out IUnits displayUnits, out IUnits _);
            double result;
            // Example: "-0.1" parses but compares below zero, so it fails, and
            // UpdateToleranceValue puts the stored value back into the box.
            if (!OblaLio.Numeric.Length.Parse(this.toleranceValueTextBoxItem.Text, displayUnits, out result) || Accuracy.CompareDoubles(result, 0.0) < 0)
                return false;
            value = result;
            return true;
        }

        /// <summary>
        /// Commits the main value box. It works only with a single selected handle in the active
        /// window. Bad input restores the stored text, an equal value does nothing, and a new value
        /// is applied and logged so TryOnJournalStepModifyToleranceValueCommand can replay it.
        /// </summary>
        private void UpdateToleranceValue()
        {
            IInteractionWindow window;
            IToleranceValueHandle valueHandle;
            if (!TryGetWindowAndToleranceValueHandle(out window, out valueHandle))
                return;
            IFeatureControlFrameSymbol parent1 = valueHandle.Parent;
            IFeatureControlFrame frame = parent1.FeatureControlFrame;
            IToleranceValue toleranceValue1 = valueHandle.ToleranceValue;
            double result;
            // On failure the box is rewritten from the stored value, so invalid text never stays
            // on screen after Return or a focus change.
            if (!this.TryGetToleranceValueFromTextBox(valueHandle, out result))
            {
                DimensionTextHelper.GetDimensionDisplayUnits((IDimension)null, (IEvaluation)parent1, out IUnits displayUnits, out IUnits _);
                this.toleranceValueTextBoxItem.Text = OblaLio.Numeric.Length.Format(toleranceValue1.Value, displayUnits, true);
            }
            else
            {
                // Accuracy.EqualDoubles stops a commit when the text only reformats the same
                // value, so leaving the box unchanged adds no modify step.
                if (Accuracy.EqualDoubles(toleranceValue1.Value, result))
                    return;
                // Only the main value slot is set, and the frame's standard is passed along with
                // the current value that is copied.
                ToleranceValue newToleranceValue = new ToleranceValue(frame.Standard, valueHandle.ToleranceValue, new double?(result), new double?(double.NaN), new double?(double.NaN), new MaterialConditionModifier?(), new bool?(), new double?(double.NaN), new bool?(), new bool?(), new bool?(), new bool?(), new bool?(), new bool?(), new double?(double.NaN), new bool?());
                ModifyCommand.Execute((IModifyCommandTask)new ModifyCommandTask((Action)(() =>
                {
                    if (valueHandle is IFeatureRelatingToleranceZoneFrameworkHandle relatingToleranceZoneFrameworkHandle)
                    {
                        IFeatureRelatingToleranceZoneFramework toleranceZoneFramework = relatingToleranceZoneFrameworkHandle.FeatureRelatingToleranceZoneFramework;
                        frame[frame[toleranceZoneFramework]] = (IFeatureRelatingToleranceZoneFramework)new FeatureRelatingToleranceZoneFramework(toleranceZoneFramework, (IToleranceValue)newToleranceValue, new int?());
                    }
                    else
                        frame.ToleranceValue = (IToleranceValue)newToleranceValue;
                })), OblaLio.Properties.Resources.ModifyToleranceValueCommand, false, FeatureControlFrameToleranceValueMiniToolbar.ModifyToleranceValuePrefix + result.ToString());
            }
        }

        /// <summary>
        /// Same check as the main box, applied to the second value box: zero or more in display
        /// units. value is -1 on failure.
        /// </summary>
        private bool TryGetToleranceValue2FromTextBox(
          IToleranceValueHandle toleranceValueHandle,
          out double value)
        {
            value = -1.0;
            IFeatureControlFrameSymbol parent = toleranceValueHandle.Parent;
            IFeatureControlFrame featureControlFrame = parent.FeatureControlFrame;
            DimensionTextHelper.GetDimensionDisplayUnits((IDimension)null, (IEvaluation)parent, out IUnits displayUnits, out IUnits _);
            double result;
            // Empty text fails here as well. Clearing the box does not remove the second value;
            // UpdateToleranceValue2 then restores the text.
            if (!OblaLio.Numeric.Length.Parse(this.toleranceValue2TextBoxItem.Text, displayUnits, out result) || Accuracy.CompareDoubles(result, 0.0) < 0)
                return false;
            value = result;
            return true;
        }

        /// <summary>
        /// Commits the second value box. Invalid text restores the stored second value, or an empty
        /// box when there is none. A parsed value is skipped when it equals the stored one.
        /// Otherwise it is written and logged with the ToleranceValue2 prefix.
        /// </summary>
        private void UpdateToleranceValue2()
        {
            IInteractionWindow window;
            IToleranceValueHandle valueHandle;
            if (!TryGetWindowAndToleranceValueHandle(out window, out valueHandle))
                return;
            IFeatureControlFrameSymbol parent1 = valueHandle.Parent;
            IFeatureControlFrame frame = parent1.FeatureControlFrame;
            IToleranceValue toleranceValue1 = valueHandle.ToleranceValue;
            double result;
            if (!this.TryGetToleranceValue2FromTextBox(valueHandle, out result))
            {
                // A tolerance value without a second value shows an empty box.
                if (toleranceValue1.Value2.HasValue)
                {
                    DimensionTextHelper.GetDimensionDisplayUnits((IDimension)null, (IEvaluation)parent1, out IUnits displayUnits, out IUnits _);
                    this.toleranceValue2TextBoxItem.Text = OblaLio.Numeric.Length.Format(toleranceValue1.Value2.Value, displayUnits, true);
                }
                else
                    this.toleranceValue2TextBoxItem.Text = string.Empty;
                return;
            }
            // When no second value is stored, any valid number counts as a change and is written,
            // which adds a second value.
            if (toleranceValue1.Value2.HasValue && Accuracy.EqualDoubles(toleranceValue1.Value2.Value, result))
                return;
            // Only the second value slot is set. The main value slot stays empty and keeps the
            // current value.
            ToleranceValue newToleranceValue = new ToleranceValue(frame.Standard, valueHandle.ToleranceValue, new double?(), new double?(result), new double?(double.NaN), new MaterialConditionModifier?(), new bool?(), new double?(double.NaN), new bool?(), new bool?(), new bool?(), new bool?(), new bool?(), new bool?(), new double?(double.NaN), new bool?());
            ModifyCommand.Execute((IModifyCommandTask)new ModifyCommandTask((Action)(() =>
            {
                if (valueHandle is IFeatureRelatingToleranceZoneFrameworkHandle relatingToleranceZoneFrameworkHandle)
                {
                    IFeatureRelatingToleranceZoneFramework toleranceZoneFramework = relatingToleranceZoneFrameworkHandle.FeatureRelatingToleranceZoneFramework;
                    frame[frame[toleranceZoneFramework]] = (IFeatureRelatingToleranceZoneFramework)new FeatureRelatingToleranceZoneFramework(toleranceZoneFramework, (IToleranceValue)newToleranceValue, new int?());
                }
                else
                    frame.ToleranceValue = (IToleranceValue)newToleranceValue;
            })), OblaLio.Properties.Resources.ModifyToleranceValue2Command, false, FeatureControlFrameToleranceValueMiniToolbar.ModifyToleranceValue2Prefix + result.ToString());
        }

        /// <summary>
        /// Parses the unequally disposed value. Negative values are rejected only for ASME frames,
        /// so an ISO frame accepts an offset such as -0.05. value defaults to 0.0 rather than -1.
        /// </summary>
        private bool TryGetUnequallyDisposedProfileValueFromTextBox(
          IToleranceValueHandle toleranceValueHandle,
          out double value)
        {
            value = 0.0;
            IFeatureControlFrameSymbol parent = toleranceValueHandle.Parent;
            IFeatureControlFrame featureControlFrame = parent.FeatureControlFrame;
            DimensionTextHelper.GetDimensionDisplayUnits((IDimension)null, (IEvaluation)parent, out IUnits displayUnits, out IUnits _);
            double result;
            // For a non-ASME frame, only a parse failure returns false.
            if (!OblaLio.Numeric.Length.Parse(this.unequallyDisposedProfileValueTextBoxItem.Text, displayUnits, out result) || featureControlFrame.Standard == GDTStandard.ASME && Accuracy.CompareDoubles(result, 0.0) < 0)
                return false;
            value = result;
            return true;
        }

        /// <summary>
        /// Commits the unequally disposed value box. On bad input it rewrites the box in the same
        /// form UnequallyDisposedProfile_Update uses: a plain length for ASME, and a signed one for
        /// other standards.
        /// </summary>
        private void UpdateUnequallyDisposedProfileValue()
        {
            IInteractionWindow window;
            IToleranceValueHandle valueHandle;
            if (!TryGetWindowAndToleranceValueHandle(out window, out valueHandle))
                return;
            IFeatureControlFrameSymbol parent = valueHandle.Parent;
            IFeatureControlFrame frame = parent.FeatureControlFrame;
            IToleranceValue toleranceValue1 = valueHandle.ToleranceValue;
            double result;
            if (!this.TryGetUnequallyDisposedProfileValueFromTextBox(valueHandle, out result))
            {
                DimensionTextHelper.GetDimensionDisplayUnits((IDimension)null, (IEvaluation)parent, out IUnits displayUnits, out IUnits _);
                string str = string.Empty;
                // ASME shows the stored value unsigned, because ASME input is never negative here.
                if (frame.Standard == GDTStandard.ASME)
                {
                    str = OblaLio.Numeric.Length.Format(toleranceValue1.UnequallyDisposedProfileValue.Value, displayUnits, true);
                }
                else
                {
                    // Non-negative values get an explicit "+". Negative ones take their sign from
                    // the allow-negative format options passed to Length.Format.
                    if (toleranceValue1.UnequallyDisposedProfileValue.Value >= 0.0)
                        str += "+";
                    str += OblaLio.Numeric.Length.Format(toleranceValue1.UnequallyDisposedProfileValue.Value, displayUnits, OblaLio.Numeric.Length.FormatOptions.DefaultAllowNegative, true, true, new double?(), true, true, false);
                }
                this.unequallyDisposedProfileValueTextBoxItem.Text = str;
                return;
            }
            // Reads the stored value through .Value. This path runs while the box is enabled,
            // which UnequallyDisposedProfile_Update allows only when a value exists.
            if (Accuracy.EqualDoubles(toleranceValue1.UnequallyDisposedProfileValue.Value, result))
                return;
            ToleranceValue newToleranceValue = new ToleranceValue(frame.Standard, valueHandle.ToleranceValue, new double?(), new double?(double.NaN), new double?(result), new MaterialConditionModifier?(), new bool?(), new double?(double.NaN), new bool?(), new bool?(), new bool?(), new bool?(), new bool?(), new bool?(), new double?(double.NaN), new bool?());
            ModifyCommand.Execute((IModifyCommandTask)new ModifyCommandTask((Action)(() =>
            {
                if (valueHandle is IFeatureRelatingToleranceZoneFrameworkHandle relatingToleranceZoneFrameworkHandle)
                {
                    IFeatureRelatingToleranceZoneFramework toleranceZoneFramework = relatingToleranceZoneFrameworkHandle.FeatureRelatingToleranceZoneFramework;
                    frame[frame[toleranceZoneFramework]] = (IFeatureRelatingToleranceZoneFramework)new FeatureRelatingToleranceZoneFramework(toleranceZoneFramework, (IToleranceValue)newToleranceValue, new int?());
                }
                else
                    frame.ToleranceValue = (IToleranceValue)newToleranceValue;
            })), OblaLio.Properties.Resources.ModifyUnequallyDisposedProfileValueCommand, false, FeatureControlFrameToleranceValueMiniToolbar.ModifyUnequallyDisposedProfileValuePrefix + result.ToString());
        }

        /// <summary>
        /// Parses the projected height. Blank or whitespace text returns false before parsing, and
        /// negative values are rejected. UpdateMinimumProjectedToleranceZoneHeight reads a blank
        /// box as a request to drop the height.
        /// </summary>
        private bool TryGetMinimumProjectedToleranceZoneHeightFromTextBox(
          IToleranceValueHandle toleranceValueHandle,
          out double value)
        {
            value = -1.0;
            IFeatureControlFrameSymbol parent = toleranceValueHandle.Parent;
            IFeatureControlFrame featureControlFrame = parent.FeatureControlFrame;
            DimensionTextHelper.GetDimensionDisplayUnits((IDimension)null, (IEvaluation)parent, out IUnits displayUnits, out IUnits _);
            string heightText = this.minimumProjectedToleranceZoneHeightTextBoxItem.Text;
            double result;
            // The whitespace test comes first, so blank text can be told apart later by checking
            // the box again.
            if (string.IsNullOrWhiteSpace(heightText) || !OblaLio.Numeric.Length.Parse(heightText, displayUnits, out result) || Accuracy.CompareDoubles(result, 0.0) < 0)
                return false;
            value = result;
            return true;
        }

        /// <summary>
        /// Commits the height box. Bad text restores the stored height. A blank box while a height
        /// is stored commits -1, the same height ProjectedToleranceZone_Execute passes. Example:
        /// stored 5, box emptied: the text is reset to the formatted 5, result is -1, and the
        /// change is logged as "MinimumProjectedToleranceZoneHeight=-1".
        /// </summary>
        private void UpdateMinimumProjectedToleranceZoneHeight()
        {
            IInteractionWindow window;
            IToleranceValueHandle valueHandle;
            if (!TryGetWindowAndToleranceValueHandle(out window, out valueHandle))
                return;
            IFeatureControlFrameSymbol parent = valueHandle.Parent;
            IFeatureControlFrame frame = parent.FeatureControlFrame;
            IToleranceValue toleranceValue1 = valueHandle.ToleranceValue;
            double result = 0.0;
            // On failure result is reset to 0, and -1 is chosen only for the blank box with a
            // stored height. Every other failure leaves 0 and returns below.
            if (!this.TryGetMinimumProjectedToleranceZoneHeightFromTextBox(valueHandle, out result))
            {
                result = 0.0;
                if (toleranceValue1.MinimumProjectedToleranceZoneHeight.HasValue)
                {
                    // The blank test must run before the text is rewritten on the next line. After
                    // that the box no longer looks blank.
                    if (string.IsNullOrWhiteSpace(this.minimumProjectedToleranceZoneHeightTextBoxItem.Text))
                        result = -1.0;
                    DimensionTextHelper.GetDimensionDisplayUnits((IDimension)null, (IEvaluation)parent, out IUnits displayUnits, out IUnits _);
                    this.minimumProjectedToleranceZoneHeightTextBoxItem.Text = OblaLio.Numeric.Length.Format(toleranceValue1.MinimumProjectedToleranceZoneHeight.Value, displayUnits, true);
                }
                else
                    this.minimumProjectedToleranceZoneHeightTextBoxItem.Text = string.Empty;
                // Only a negative result goes on to the write. Other failures end here with the
                // box restored.
                if (result >= 0.0)
                    return;
            }
            // Skips the write when the new height equals the stored one. A valid height typed
            // while none is stored is always written.
            if (toleranceValue1.MinimumProjectedToleranceZoneHeight.HasValue && Accuracy.EqualDoubles(toleranceValue1.MinimumProjectedToleranceZoneHeight.Value, result))
                return;
            // The height slot gets result, which is either a parsed value of zero or more or the
            // -1 from an emptied box.
            ToleranceValue newToleranceValue = new ToleranceValue(frame.Standard, valueHandle.ToleranceValue, new double?(), new double?(double.NaN), new double?(double.NaN), new MaterialConditionModifier?(), new bool?(), new double?(result), new bool?(), new bool?(), new bool?(), new bool?(), new bool?(), new bool?(), new double?(double.NaN), new bool?());
            ModifyCommand.Execute((IModifyCommandTask)new ModifyCommandTask((Action)(() =>
            {
                if (valueHandle is IFeatureRelatingToleranceZoneFrameworkHandle relatingToleranceZoneFrameworkHandle)
                {
                    IFeatureRelatingToleranceZoneFramework toleranceZoneFramework = relatingToleranceZoneFrameworkHandle.FeatureRelatingToleranceZoneFramework;
                    frame[frame[toleranceZoneFramework]] = (IFeatureRelatingToleranceZoneFramework)new FeatureRelatingToleranceZoneFramework(toleranceZoneFramework, (IToleranceValue)newToleranceValue, new int?());
                }
                else
                    frame.ToleranceValue = (IToleranceValue)newToleranceValue;
            })), OblaLio.Properties.Resources.ModifyMinimumProjectedToleranceZoneHeightCommand, false, FeatureControlFrameToleranceValueMiniToolbar.ModifyMinimumProjectedToleranceZoneHeightPrefix + result.ToString());
        }

        /// <summary>
        /// Parses the unit value and, unlike the other boxes, rejects zero as well as negatives
        /// through the &lt;= 0 comparison. A typed "0" is therefore restored to the stored value.
        /// </summary>
        private bool TryGetUnitValueFromTextBox(
          IToleranceValueHandle toleranceValueHandle,
          out double value)
        {
            value = -1.0;
            IFeatureControlFrameSymbol parent = toleranceValueHandle.Parent;
            IFeatureControlFrame featureControlFrame = parent.FeatureControlFrame;
            DimensionTextHelper.GetDimensionDisplayUnits((IDimension)null, (IEvaluation)parent, out IUnits displayUnits, out IUnits _);
            double result;
            // value is -1 on failure. A positive result is needed for a unit basis length.
            if (!OblaLio.Numeric.Length.Parse(this.appliedOnUnitBasisValueTextBoxItem.Text, displayUnits, out result) || Accuracy.CompareDoubles(result, 0.0) <= 0)
                return false;
            value = result;
            return true;
        }

        /// <summary>
        /// Commits the unit value box. Bad input restores the stored unit value, or an empty box
        /// when there is none. A different positive value is written and logged with the UnitValue
        /// prefix.
        /// </summary>
        private void UpdateUnitValue()
        {
            IInteractionWindow window;
            IToleranceValueHandle valueHandle;
            if (!TryGetWindowAndToleranceValueHandle(out window, out valueHandle))
                return;
            IFeatureControlFrameSymbol parent1 = valueHandle.Parent;
            IFeatureControlFrame frame = parent1.FeatureControlFrame;
            IToleranceValue toleranceValue1 = valueHandle.ToleranceValue;
            double result;
            if (!this.TryGetUnitValueFromTextBox(valueHandle, out result))
            {
                // An empty stored unit value gives an empty box, matching
                // AppliedOnUnitBasis_Update.
                if (toleranceValue1.UnitValue.HasValue)
                {
                    DimensionTextHelper.GetDimensionDisplayUnits((IDimension)null, (IEvaluation)parent1, out IUnits displayUnits, out IUnits _);
                    this.appliedOnUnitBasisValueTextBoxItem.Text = OblaLio.Numeric.Length.Format(toleranceValue1.UnitValue.Value, displayUnits, true);
                }
                else
                    this.appliedOnUnitBasisValueTextBoxItem.Text = string.Empty;
                return;
            }
            // Equal values are skipped only when a unit value is stored. Otherwise any valid entry
            // is written.
            if (toleranceValue1.UnitValue.HasValue && Accuracy.EqualDoubles(toleranceValue1.UnitValue.Value, result))
                return;
            ToleranceValue newToleranceValue = new ToleranceValue(frame.Standard, valueHandle.ToleranceValue, new double?(), new double?(double.NaN), new double?(double.NaN), new MaterialConditionModifier?(), new bool?(), new double?(double.NaN), new bool?(), new bool?(), new bool?(), new bool?(), new bool?(), new bool?(), new double?(result), new bool?());
            ModifyCommand.Execute((IModifyCommandTask)new ModifyCommandTask((Action)(() =>
            {
                if (valueHandle is IFeatureRelatingToleranceZoneFrameworkHandle relatingToleranceZoneFrameworkHandle)
                {
                    IFeatureRelatingToleranceZoneFramework toleranceZoneFramework = relatingToleranceZoneFrameworkHandle.FeatureRelatingToleranceZoneFramework;
                    frame[frame[toleranceZoneFramework]] = (IFeatureRelatingToleranceZoneFramework)new FeatureRelatingToleranceZoneFramework(toleranceZoneFramework, (IToleranceValue)newToleranceValue, new int?());
                }
                else
                    frame.ToleranceValue = (IToleranceValue)newToleranceValue;
            })), OblaLio.Properties.Resources.ModifyUnitValueCommand, false, FeatureControlFrameToleranceValueMiniToolbar.ModifyUnitValuePrefix + result.ToString());
        }

        /// <summary>
        /// Overload for image buttons whose hint doubles as their text.
        /// </summary>
        private UICommand SetUICommand(
          string commandName,
          Image image,
          string hint,
          UICommandEventHandler execute,
          EventHandler update,
          BaseItem item,
          bool visible)
        {
            return this.SetUICommand(commandName, image, hint, hint, execute, update, item, visible);
        }

        /// <summary>
        /// Overload for text boxes and check boxes, with no image and the text used as the hint.
        /// </summary>
        private UICommand SetUICommand(
          string commandName,
          string text,
          UICommandEventHandler execute,
          EventHandler update,
          BaseItem item,
          bool visible)
        {
            return this.SetUICommand(commandName, (Image)null, text, text, execute, update, item, visible);
        }

        /// <summary>
        /// Overload with no image and separate text and hint.
        /// </summary>
        private UICommand SetUICommand(
          string commandName,
          string text,
          string hint,
          UICommandEventHandler execute,
          EventHandler update,
          BaseItem item,
          bool visible)
        {
            return this.SetUICommand(commandName, (Image)null, text, hint, execute, update, item, visible);
        }

        /// <summary>
        /// Finds or creates the command registered under commandName, binds the toolbar item to it
        /// and sets both visibilities. The Execute and Update handlers are attached only when the
        /// command is first created, so later toolbars reuse the same command and handlers.
        /// Handlers never receive the toolbar instance for that reason.
        /// </summary>
        private UICommand SetUICommand(
          string commandName,
          Image image,
          string text,
          string hint,
          UICommandEventHandler execute,
          EventHandler update,
          BaseItem item,
          bool visible)
        {
            object tag = 0;
            // A name already in UICommandNameToCommands is reused as it stands. The image, text
            // and hint passed here then apply only to the first toolbar that created the command.
            if (!UICommandManager.Instance.UICommands.UICommandNameToCommands.TryGetValue(commandName, out UICommand command))
            {
                command = new UICommand()
                {
                    CommandName = commandName,
                    Image = image,
                    Text = text,
                    Hint = hint,
                    Tag = tag
                };
                // Attaching here and nowhere else keeps each handler subscribed once, however many
                // toolbars are opened.
                command.Execute += execute;
                command.Update += update;
                UICommandManager.Instance.UICommands.Add(command);
            }
            // Each new toolbar's item is bound to the shared command, so the command's state
            // drives this instance's item.
            UICommandManager.Instance.SetUICommand((System.ComponentModel.IComponent)item, command);
            // Visibility is set on every call, so a reused command takes the visibility this
            // toolbar needs, such as the ASME or ISO button.
            command.Visible = visible;
            item.Visible = visible;
            return command;
        }

        /// <summary>
        /// Finds the handle every handler works on. It needs an active window with exactly one
        /// selected evaluation. It takes that evaluation, or its parent, as a tolerance value
        /// handle, swaps an invalid handle for a valid one when one can be found, and rejects
        /// deleted handles.
        /// </summary>
        private static bool TryGetWindowAndToleranceValueHandle(
          out IInteractionWindow window,
          out IToleranceValueHandle toleranceValueHandle)
        {
            window = (IInteractionWindow)null;
            toleranceValueHandle = (IToleranceValueHandle)null;
            window = InteractionWindow.ActiveWindow;
            // No window, or a selection of zero or several items, ends the search, and every
            // caller then does nothing.
            if (window == null || window.RootContext.Selection.Count != 1)
                return false;
            IEvaluation evaluation = ((IEnumerable<IEvaluation>)window.RootContext.Selection).First<IEvaluation>();
            toleranceValueHandle = evaluation as IToleranceValueHandle;
            // Falls back to the parent when the selected element sits inside a tolerance value
            // handle.
            if (toleranceValueHandle == null)
                toleranceValueHandle = evaluation.Parent as IToleranceValueHandle;
            if (toleranceValueHandle == null)
                return false;
            // A handle that is no longer valid is looked up again through
            // TryFindValidFeatureControlFrameSymbolElementHandle. If nothing is found, the handle
            // becomes null and the method returns false.
            if (!toleranceValueHandle.IsValid)
            {
                toleranceValueHandle = !toleranceValueHandle.TryFindValidFeatureControlFrameSymbolElementHandle<IToleranceValueHandle>(out IToleranceValueHandle handle) ? (IToleranceValueHandle)null : handle;
            }
            // A deleted handle returns false even when it was found.
            return toleranceValueHandle != null && !toleranceValueHandle.IsDeleted;
        }

        /// <summary>
        /// Combines the sender cast with the handle lookup for the static handlers. A sender that
        /// is not a UICommand returns false without searching.
        /// </summary>
        private static bool TryGetCommandWindowAndToleranceValueHandle(
          object sender,
          out UICommand command,
          out IInteractionWindow window,
          out IToleranceValueHandle toleranceValueHandle)
        {
            window = (IInteractionWindow)null;
            toleranceValueHandle = (IToleranceValueHandle)null;
            command = sender as UICommand;
            return command != null && FeatureControlFrameToleranceValueMiniToolbar.TryGetWindowAndToleranceValueHandle(out window, out toleranceValueHandle);
        }

        /// <summary>
        /// The value boxes carry commands only for binding and visibility. Their edits go through
        /// the KeyUp and LostFocus handlers, so both handlers are empty.
        /// </summary>
        private static void ToleranceValue_Execute(object sender, UICommandEventArgs e)
        {
        }

        private static void ToleranceValue_Update(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Toggles between a cylindrical and a non-cylindrical tolerance zone on the handle's
        /// value.
        /// </summary>
        private static void CylindricalToleranceZone_Execute(object sender, UICommandEventArgs e)
        {
            if (!FeatureControlFrameToleranceValueMiniToolbar.TryGetCommandWindowAndToleranceValueHandle(sender, out UICommand uiCommand, out IInteractionWindow window, out IToleranceValueHandle toleranceValueHandle))
                return;
            IFeatureControlFrameSymbol parent = toleranceValueHandle.Parent;
            IFeatureControlFrame featureControlFrame = parent.FeatureControlFrame;
            IToleranceValue toleranceValue = toleranceValueHandle.ToleranceValue;
            // The non-cylindrical flag slot gets the negated current flag, and all other slots
            // keep their values.
            ToleranceValue newToleranceValue = new ToleranceValue(featureControlFrame.Standard, toleranceValue, new double?(), new double?(double.NaN), new double?(double.NaN), new MaterialConditionModifier?(), new bool?(), new double?(double.NaN), new bool?(), new bool?(), new bool?(), new bool?(), new bool?(), new bool?(!toleranceValue.NonCylindricalToleranceZone), new double?(double.NaN), new bool?());
            // The undo label is chosen from the state before the toggle. A non-cylindrical zone is
            // labelled as being set to cylindrical, and the other way round.
            ModifyCommand.Execute((IModifyCommandTask)new ModifyCommandTask((Action)(() =>
            {
                if (toleranceValueHandle is IFeatureRelatingToleranceZoneFrameworkHandle relatingToleranceZoneFrameworkHandle)
                {
                    IFeatureRelatingToleranceZoneFramework toleranceZoneFramework = relatingToleranceZoneFrameworkHandle.FeatureRelatingToleranceZoneFramework;
                    featureControlFrame[featureControlFrame[toleranceZoneFramework]] = (IFeatureRelatingToleranceZoneFramework)new FeatureRelatingToleranceZoneFramework(toleranceZoneFramework, (IToleranceValue)newToleranceValue, new int?());
                }
                else
                    featureControlFrame.ToleranceValue = (IToleranceValue)newToleranceValue;
            })), toleranceValue.NonCylindricalToleranceZone ? OblaLio.Properties.Resources.SetCylindricalToleranceZone : OblaLio.Properties.Resources.SetNonCylindricalToleranceZone);
        }

        /// <summary>
        /// Keeps the button image in step with the stored zone type.
        /// </summary>
        private static void CylindricalToleranceZone_Update(object sender, EventArgs e)
        {
            if (!FeatureControlFrameToleranceValueMiniToolbar.TryGetCommandWindowAndToleranceValueHandle(sender, out UICommand uiCommand, out IInteractionWindow _, out IToleranceValueHandle toleranceValueHandle))
                return;
            _ = toleranceValueHandle.Parent.FeatureControlFrame;
            if (toleranceValueHandle.ToleranceValue.NonCylindricalToleranceZone)
            {
                // The reference check skips setting an image that is already shown.
                if (uiCommand.Image == FeatureControlFrameToleranceValueMiniToolbar.nonCylindricalToleranceZoneImage)
                    return;
                uiCommand.Image = FeatureControlFrameToleranceValueMiniToolbar.nonCylindricalToleranceZoneImage;
            }
            else
            {
                if (uiCommand.Image == FeatureControlFrameToleranceValueMiniToolbar.cylindricalToleranceZoneImage)
                    return;
                uiCommand.Image = FeatureControlFrameToleranceValueMiniToolbar.cylindricalToleranceZoneImage;
            }
        }

        /// <summary>
        /// The drop-down parent does nothing when clicked. The LMC, MMC and RFS sub-items set the
        /// modifier through their own commands.
        /// </summary>
        private static void MaterialConditionModifier_Execute(object sender, UICommandEventArgs e)
        {
        }

        /// <summary>
        /// Shows the stored material condition modifier as the drop-down's image.
        /// </summary>
        private static void MaterialConditionModifier_Update(object sender, EventArgs e)
        {
            if (!FeatureControlFrameToleranceValueMiniToolbar.TryGetCommandWindowAndToleranceValueHandle(sender, out UICommand uiCommand, out IInteractionWindow _, out IToleranceValueHandle toleranceValueHandle))
                return;
            _ = toleranceValueHandle.Parent.FeatureControlFrame;
            // Modifier values other than these three cases leave the current image as it is.
            switch (toleranceValueHandle.ToleranceValue.Modifier)
            {
                case MaterialConditionModifier.RegardlessOfFeatureSize:
                    if (uiCommand.Image == FeatureControlFrameToleranceValueMiniToolbar.rfsImage)
                        break;
                    uiCommand.Image = FeatureControlFrameToleranceValueMiniToolbar.rfsImage;
                    break;
                case MaterialConditionModifier.MaximumMaterialCondition:
                    if (uiCommand.Image == FeatureControlFrameToleranceValueMiniToolbar.mmcImage)
                        break;
                    uiCommand.Image = FeatureControlFrameToleranceValueMiniToolbar.mmcImage;
                    break;
                case MaterialConditionModifier.LeastMaterialCondition:
                    if (uiCommand.Image == FeatureControlFrameToleranceValueMiniToolbar.lmcImage)
                        break;
                    uiCommand.Image = FeatureControlFrameToleranceValueMiniToolbar.lmcImage;
                    break;
            }
        }

        /// <summary>
        /// Sets the modifier to least material condition. The command text serves as the undo
        /// label.
        /// </summary>
        private static void LeastMaterialCondition_Execute(object sender, UICommandEventArgs e)
        {
            if (!FeatureControlFrameToleranceValueMiniToolbar.TryGetCommandWindowAndToleranceValueHandle(sender, out UICommand uiCommand, out IInteractionWindow window, out IToleranceValueHandle toleranceValueHandle))
                return;
            IFeatureControlFrameSymbol parent = toleranceValueHandle.Parent;
            IFeatureControlFrame featureControlFrame = parent.FeatureControlFrame;
            IToleranceValue toleranceValue = toleranceValueHandle.ToleranceValue;
            // The modifier slot gets an explicit value. The MMC and RFS handlers differ only in
            // the enum value they pass.
            ToleranceValue newToleranceValue = new ToleranceValue(featureControlFrame.Standard, toleranceValue, new double?(), new double?(double.NaN), new double?(double.NaN), new MaterialConditionModifier?(MaterialConditionModifier.LeastMaterialCondition), new bool?(), new double?(double.NaN), new bool?(), new bool?(), new bool?(), new bool?(), new bool?(), new bool?(), new double?(double.NaN), new bool?());
            ModifyCommand.Execute((IModifyCommandTask)new ModifyCommandTask((Action)(() =>
            {
                if (toleranceValueHandle is IFeatureRelatingToleranceZoneFrameworkHandle relatingToleranceZoneFrameworkHandle)
                {
                    IFeatureRelatingToleranceZoneFramework toleranceZoneFramework = relatingToleranceZoneFrameworkHandle.FeatureRelatingToleranceZoneFramework;
                    featureControlFrame[featureControlFrame[toleranceZoneFramework]] = (IFeatureRelatingToleranceZoneFramework)new FeatureRelatingToleranceZoneFramework(toleranceZoneFramework, (IToleranceValue)newToleranceValue, new int?());
                }
                else
                    featureControlFrame.ToleranceValue = (IToleranceValue)newToleranceValue;
            })), uiCommand.Text);
        }

        /// <summary>
        /// Empty, because the drop-down parent's image already reflects the chosen modifier.
        /// </summary>
        private static void LeastMaterialCondition_Update(object sender, EventArgs e)
        {
        }

        private static void MaximumMaterialCondition_Execute(object sender, UICommandEventArgs e)
        {
            if (!FeatureControlFrameToleranceValueMiniToolbar.TryGetCommandWindowAndToleranceValueHandle(sender, out UICommand uiCommand, out IInteractionWindow window, out IToleranceValueHandle toleranceValueHandle))
                return;
            IFeatureControlFrameSymbol parent = toleranceValueHandle.Parent;
            IFeatureControlFrame featureControlFrame = parent.FeatureControlFrame;
            IToleranceValue toleranceValue = toleranceValueHandle.ToleranceValue;
            ToleranceValue newToleranceValue = new ToleranceValue(featureControlFrame.Standard, toleranceValue, new double?(), new double?(double.NaN), new double?(double.NaN), new MaterialConditionModifier?(MaterialConditionModifier.MaximumMaterialCondition), new bool?(), new double?(double.NaN), new bool?(), new bool?(), new bool?(), new bool?(), new bool?(), new bool?(), new double?(double.NaN), new bool?());
            ModifyCommand.Execute((IModifyCommandTask)new ModifyCommandTask((Action)(() =>
            {
                if (toleranceValueHandle is IFeatureRelatingToleranceZoneFrameworkHandle relatingToleranceZoneFrameworkHandle)
                {
                    IFeatureRelatingToleranceZoneFramework toleranceZoneFramework = relatingToleranceZoneFrameworkHandle.FeatureRelatingToleranceZoneFramework;
                    featureControlFrame[featureControlFrame[toleranceZoneFramework]] = (IFeatureRelatingToleranceZoneFramework)new FeatureRelatingToleranceZoneFramework(toleranceZoneFramework, (IToleranceValue)newToleranceValue, new int?());
                }
                else
                    featureControlFrame.ToleranceValue = (IToleranceValue)newToleranceValue;
            })), uiCommand.Text);
        }

        private static void MaximumMaterialCondition_Update(object sender, EventArgs e)
        {
        }

        private static void RegardlessOfFeatureSize_Execute(object sender, UICommandEventArgs e)
        {
            if (!FeatureControlFrameToleranceValueMiniToolbar.TryGetCommandWindowAndToleranceValueHandle(sender, out UICommand uiCommand, out IInteractionWindow window, out IToleranceValueHandle toleranceValueHandle))
                return;
            IFeatureControlFrameSymbol parent = toleranceValueHandle.Parent;
            IFeatureControlFrame featureControlFrame = parent.FeatureControlFrame;
            IToleranceValue toleranceValue = toleranceValueHandle.ToleranceValue;
            ToleranceValue newToleranceValue = new ToleranceValue(featureControlFrame.Standard, toleranceValue, new double?(), new double?(double.NaN), new double?(double.NaN), new MaterialConditionModifier?(MaterialConditionModifier.RegardlessOfFeatureSize), new bool?(), new double?(double.NaN), new bool?(), new bool?(), new bool?(), new bool?(), new bool?(), new bool?(), new double?(double.NaN), new bool?());
            ModifyCommand.Execute((IModifyCommandTask)new ModifyCommandTask((Action)(() =>
            {
                if (toleranceValueHandle is IFeatureRelatingToleranceZoneFrameworkHandle relatingToleranceZoneFrameworkHandle)
                {
                    IFeatureRelatingToleranceZoneFramework toleranceZoneFramework = relatingToleranceZoneFrameworkHandle.FeatureRelatingToleranceZoneFramework;
                    featureControlFrame[featureControlFrame[toleranceZoneFramework]] = (IFeatureRelatingToleranceZoneFramework)new FeatureRelatingToleranceZoneFramework(toleranceZoneFramework, (IToleranceValue)newToleranceValue, new int?());
                }
                else
                    featureControlFrame.ToleranceValue = (IToleranceValue)newToleranceValue;
            })), uiCommand.Text);
        }

        private static void RegardlessOfFeatureSize_Update(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Toggles the free state modifier on the handle's value.
        /// </summary>
        private static void FreeState_Execute(object sender, UICommandEventArgs e)
        {
            if (!FeatureControlFrameToleranceValueMiniToolbar.TryGetCommandWindowAndToleranceValueHandle(sender, out UICommand uiCommand, out IInteractionWindow window, out IToleranceValueHandle toleranceValueHandle))
                return;
            IFeatureControlFrameSymbol parent = toleranceValueHandle.Parent;
            IFeatureControlFrame featureControlFrame = parent.FeatureControlFrame;
            IToleranceValue toleranceValue = toleranceValueHandle.ToleranceValue;
            // The free state slot gets the negated current flag.
            ToleranceValue newToleranceValue = new ToleranceValue(featureControlFrame.Standard, toleranceValue, new double?(), new double?(double.NaN), new double?(double.NaN), new MaterialConditionModifier?(), new bool?(), new double?(double.NaN), new bool?(!toleranceValue.FreeState), new bool?(), new bool?(), new bool?(), new bool?(), new bool?(), new double?(double.NaN), new bool?());
            ModifyCommand.Execute((IModifyCommandTask)new ModifyCommandTask((Action)(() =>
            {
                if (toleranceValueHandle is IFeatureRelatingToleranceZoneFrameworkHandle relatingToleranceZoneFrameworkHandle)
                {
                    IFeatureRelatingToleranceZoneFramework toleranceZoneFramework = relatingToleranceZoneFrameworkHandle.FeatureRelatingToleranceZoneFramework;
                    featureControlFrame[featureControlFrame[toleranceZoneFramework]] = (IFeatureRelatingToleranceZoneFramework)new FeatureRelatingToleranceZoneFramework(toleranceZoneFramework, (IToleranceValue)newToleranceValue, new int?());
                }
                else
                    featureControlFrame.ToleranceValue = (IToleranceValue)newToleranceValue;
            })), uiCommand.Text);
        }

        /// <summary>
        /// Check state follows the stored free state flag, and the same pattern is used for
        /// statistical tolerance, median feature and tangent plane.
        /// </summary>
        private static void FreeState_Update(object sender, EventArgs e)
        {
            if (!FeatureControlFrameToleranceValueMiniToolbar.TryGetCommandWindowAndToleranceValueHandle(sender, out UICommand uiCommand, out IInteractionWindow _, out IToleranceValueHandle toleranceValueHandle))
                return;
            IToleranceValue toleranceValue = toleranceValueHandle.ToleranceValue;
            uiCommand.Checked = toleranceValue.FreeState;
        }

        /// <summary>
        /// Toggles the statistical tolerance flag, which can be on only for an ASME frame.
        /// </summary>
        private static void StatisticalTolerance_Execute(object sender, UICommandEventArgs e)
        {
            if (!FeatureControlFrameToleranceValueMiniToolbar.TryGetCommandWindowAndToleranceValueHandle(sender, out UICommand uiCommand, out IInteractionWindow window, out IToleranceValueHandle toleranceValueHandle))
                return;
            IFeatureControlFrameSymbol parent = toleranceValueHandle.Parent;
            IFeatureControlFrame featureControlFrame = parent.FeatureControlFrame;
            IToleranceValue toleranceValue = toleranceValueHandle.ToleranceValue;
            // Outside ASME the slot always receives false, so clicking there clears the flag and
            // never sets it.
            ToleranceValue newToleranceValue = new ToleranceValue(featureControlFrame.Standard, toleranceValue, new double?(), new double?(double.NaN), new double?(double.NaN), new MaterialConditionModifier?(), new bool?(), new double?(double.NaN), new bool?(), new bool?(), new bool?(featureControlFrame.Standard == GDTStandard.ASME && !toleranceValue.StatisticalTolerance), new bool?(), new bool?(), new bool?(), new double?(double.NaN), new bool?());
            ModifyCommand.Execute((IModifyCommandTask)new ModifyCommandTask((Action)(() =>
            {
                if (toleranceValueHandle is IFeatureRelatingToleranceZoneFrameworkHandle relatingToleranceZoneFrameworkHandle)
                {
                    IFeatureRelatingToleranceZoneFramework toleranceZoneFramework = relatingToleranceZoneFrameworkHandle.FeatureRelatingToleranceZoneFramework;
                    featureControlFrame[featureControlFrame[toleranceZoneFramework]] = (IFeatureRelatingToleranceZoneFramework)new FeatureRelatingToleranceZoneFramework(toleranceZoneFramework, (IToleranceValue)newToleranceValue, new int?());
                }
                else
                    featureControlFrame.ToleranceValue = (IToleranceValue)newToleranceValue;
            })), uiCommand.Text);
        }

        private static void StatisticalTolerance_Update(object sender, EventArgs e)
        {
            if (!FeatureControlFrameToleranceValueMiniToolbar.TryGetCommandWindowAndToleranceValueHandle(sender, out UICommand uiCommand, out IInteractionWindow _, out IToleranceValueHandle toleranceValueHandle))
                return;
            IToleranceValue toleranceValue = toleranceValueHandle.ToleranceValue;
            uiCommand.Checked = toleranceValue.StatisticalTolerance;
        }

        /// <summary>
        /// Toggles the median feature flag, which can be on only for an ISO GPS frame.
        /// </summary>
        private static void MedianFeature_Execute(object sender, UICommandEventArgs e)
        {
            if (!FeatureControlFrameToleranceValueMiniToolbar.TryGetCommandWindowAndToleranceValueHandle(sender, out UICommand uiCommand, out IInteractionWindow window, out IToleranceValueHandle toleranceValueHandle))
                return;
            IFeatureControlFrameSymbol parent = toleranceValueHandle.Parent;
            IFeatureControlFrame featureControlFrame = parent.FeatureControlFrame;
            IToleranceValue toleranceValue = toleranceValueHandle.ToleranceValue;
            // Any standard other than ISOGPS writes false into the median feature slot.
            ToleranceValue newToleranceValue = new ToleranceValue(featureControlFrame.Standard, toleranceValue, new double?(), new double?(double.NaN), new double?(double.NaN), new MaterialConditionModifier?(), new bool?(), new double?(double.NaN), new bool?(), new bool?(), new bool?(), new bool?(featureControlFrame.Standard == GDTStandard.ISOGPS && !toleranceValue.MedianFeature), new bool?(), new bool?(), new double?(double.NaN), new bool?());
            ModifyCommand.Execute((IModifyCommandTask)new ModifyCommandTask((Action)(() =>
            {
                if (toleranceValueHandle is IFeatureRelatingToleranceZoneFrameworkHandle relatingToleranceZoneFrameworkHandle)
                {
                    IFeatureRelatingToleranceZoneFramework toleranceZoneFramework = relatingToleranceZoneFrameworkHandle.FeatureRelatingToleranceZoneFramework;
                    featureControlFrame[featureControlFrame[toleranceZoneFramework]] = (IFeatureRelatingToleranceZoneFramework)new FeatureRelatingToleranceZoneFramework(toleranceZoneFramework, (IToleranceValue)newToleranceValue, new int?());
                }
                else
                    featureControlFrame.ToleranceValue = (IToleranceValue)newToleranceValue;
            })), uiCommand.Text);
        }

        private static void MedianFeature_Update(object sender, EventArgs e)
        {
            if (!FeatureControlFrameToleranceValueMiniToolbar.TryGetCommandWindowAndToleranceValueHandle(sender, out UICommand uiCommand, out IInteractionWindow _, out IToleranceValueHandle toleranceValueHandle))
                return;
            IToleranceValue toleranceValue = toleranceValueHandle.ToleranceValue;
            uiCommand.Checked = toleranceValue.MedianFeature;
        }

        /// <summary>
        /// Toggles the tangent plane flag, which can be on only for an ASME frame.
        /// </summary>
        private static void TangentPlane_Execute(object sender, UICommandEventArgs e)
        {
            if (!FeatureControlFrameToleranceValueMiniToolbar.TryGetCommandWindowAndToleranceValueHandle(sender, out UICommand uiCommand, out IInteractionWindow window, out IToleranceValueHandle toleranceValueHandle))
                return;
            IFeatureControlFrameSymbol parent = toleranceValueHandle.Parent;
            IFeatureControlFrame featureControlFrame = parent.FeatureControlFrame;
            IToleranceValue toleranceValue = toleranceValueHandle.ToleranceValue;
            // Outside ASME the tangent plane slot gets false.
            ToleranceValue newToleranceValue = new ToleranceValue(featureControlFrame.Standard, toleranceValue, new double?(), new double?(double.NaN), new double?(double.NaN), new MaterialConditionModifier?(), new bool?(), new double?(double.NaN), new bool?(), new bool?(featureControlFrame.Standard == GDTStandard.ASME && !toleranceValue.TangentPlane), new bool?(), new bool?(), new bool?(), new bool?(), new double?(double.NaN), new bool?());
            ModifyCommand.Execute((IModifyCommandTask)new ModifyCommandTask((Action)(() =>
            {
                if (toleranceValueHandle is IFeatureRelatingToleranceZoneFrameworkHandle relatingToleranceZoneFrameworkHandle)
                {
                    IFeatureRelatingToleranceZoneFramework toleranceZoneFramework = relatingToleranceZoneFrameworkHandle.FeatureRelatingToleranceZoneFramework;
                    featureControlFrame[featureControlFrame[toleranceZoneFramework]] = (IFeatureRelatingToleranceZoneFramework)new FeatureRelatingToleranceZoneFramework(toleranceZoneFramework, (IToleranceValue)newToleranceValue, new int?());
                }
                else
                    featureControlFrame.ToleranceValue = (IToleranceValue)newToleranceValue;
            })), uiCommand.Text);
        }

        private static void TangentPlane_Update(object sender, EventArgs e)
        {
            if (!FeatureControlFrameToleranceValueMiniToolbar.TryGetCommandWindowAndToleranceValueHandle(sender, out UICommand uiCommand, out IInteractionWindow _, out IToleranceValueHandle toleranceValueHandle))
                return;
            IToleranceValue toleranceValue = toleranceValueHandle.ToleranceValue;
            uiCommand.Checked = toleranceValue.TangentPlane;
        }

        /// <summary>
        /// Adds or removes the unequally disposed profile value. Adding starts it at 0.0, and
        /// removing passes an empty double? where the other handlers pass NaN.
        /// </summary>
        private static void UnequallyDisposedProfile_Execute(object sender, UICommandEventArgs e)
        {
            if (!FeatureControlFrameToleranceValueMiniToolbar.TryGetCommandWindowAndToleranceValueHandle(sender, out UICommand uiCommand, out IInteractionWindow window, out IToleranceValueHandle toleranceValueHandle))
                return;
            IFeatureControlFrameSymbol parent = toleranceValueHandle.Parent;
            IFeatureControlFrame featureControlFrame = parent.FeatureControlFrame;
            IToleranceValue toleranceValue = toleranceValueHandle.ToleranceValue;
            double? disposedProfileValue = toleranceValue.UnequallyDisposedProfileValue;
            // With no stored value the new one is 0.0; with a stored value the slot is emptied.
            ToleranceValue newToleranceValue = !disposedProfileValue.HasValue ? new ToleranceValue(featureControlFrame.Standard, toleranceValue, new double?(), new double?(double.NaN), new double?(0.0), new MaterialConditionModifier?(), new bool?(), new double?(double.NaN), new bool?(), new bool?(), new bool?(), new bool?(), new bool?(), new bool?(), new double?(double.NaN), new bool?()) : new ToleranceValue(featureControlFrame.Standard, toleranceValue, new double?(), new double?(double.NaN), new double?(), new MaterialConditionModifier?(), new bool?(), new double?(double.NaN), new bool?(), new bool?(), new bool?(), new bool?(), new bool?(), new bool?(), new double?(double.NaN), new bool?());
            ModifyCommandTask task = new ModifyCommandTask((Action)(() =>
            {
                if (toleranceValueHandle is IFeatureRelatingToleranceZoneFrameworkHandle relatingToleranceZoneFrameworkHandle)
                {
                    IFeatureRelatingToleranceZoneFramework toleranceZoneFramework = relatingToleranceZoneFrameworkHandle.FeatureRelatingToleranceZoneFramework;
                    featureControlFrame[featureControlFrame[toleranceZoneFramework]] = (IFeatureRelatingToleranceZoneFramework)new FeatureRelatingToleranceZoneFramework(toleranceZoneFramework, (IToleranceValue)newToleranceValue, new int?());
                }
                else
                    featureControlFrame.ToleranceValue = (IToleranceValue)newToleranceValue;
            }));
            // Reads the old tolerance value again before Execute, so the label names the action
            // being taken: remove when a value existed, add otherwise.
            disposedProfileValue = toleranceValue.UnequallyDisposedProfileValue;
            OblaLio.Commands.ModifyCommand.Execute((IModifyCommandTask)task, disposedProfileValue.HasValue ? OblaLio.Properties.Resources.RemoveUnequallyDisposedProfile : OblaLio.Properties.Resources.AddUnequallyDisposedProfile);
        }

        /// <summary>
        /// Checks the button while an unequally disposed value exists, and enables and fills the
        /// shared value box only on the switch from disabled to enabled.
        /// </summary>
        private static void UnequallyDisposedProfile_Update(object sender, EventArgs e)
        {
            if (!FeatureControlFrameToleranceValueMiniToolbar.TryGetCommandWindowAndToleranceValueHandle(sender, out UICommand uiCommand, out IInteractionWindow _, out IToleranceValueHandle toleranceValueHandle))
                return;
            IFeatureControlFrameSymbol parent = toleranceValueHandle.Parent;
            IFeatureControlFrame featureControlFrame = parent.FeatureControlFrame;
            IToleranceValue toleranceValue = toleranceValueHandle.ToleranceValue;
            if (toleranceValue.UnequallyDisposedProfileValue.HasValue)
            {
                uiCommand.Checked = true;
                // Once the box is enabled, later update passes return here and leave alone
                // whatever the user is typing.
                if (FeatureControlFrameToleranceValueMiniToolbar.unequallyDisposedProfileValueCommand.Enabled)
                    return;
                DimensionTextHelper.GetDimensionDisplayUnits((IDimension)null, (IEvaluation)parent, out IUnits displayUnits, out IUnits _);
                string valueText = string.Empty;
                if (featureControlFrame.Standard == GDTStandard.ASME)
                {
                    valueText = OblaLio.Numeric.Length.Format(toleranceValue.UnequallyDisposedProfileValue.Value, displayUnits, true);
                }
                else
                {
                    // Same signed format as UpdateUnequallyDisposedProfileValue: a "+" before
                    // non-negative values when not ASME.
                    if (toleranceValue.UnequallyDisposedProfileValue.Value >= 0.0)
                        valueText += "+";
                    valueText += OblaLio.Numeric.Length.Format(toleranceValue.UnequallyDisposedProfileValue.Value, displayUnits, OblaLio.Numeric.Length.FormatOptions.DefaultAllowNegative, true, true, new double?(), true, true, false);
                }
                FeatureControlFrameToleranceValueMiniToolbar.unequallyDisposedProfileValueCommand.Text = valueText;
                FeatureControlFrameToleranceValueMiniToolbar.unequallyDisposedProfileValueCommand.Enabled = true;
            }
            else
            {
                uiCommand.Checked = false;
                // Clearing happens only on the switch from enabled to disabled, which avoids
                // writing the same empty text again on every pass.
                if (!FeatureControlFrameToleranceValueMiniToolbar.unequallyDisposedProfileValueCommand.Enabled)
                    return;
                FeatureControlFrameToleranceValueMiniToolbar.unequallyDisposedProfileValueCommand.Text = string.Empty;
                FeatureControlFrameToleranceValueMiniToolbar.unequallyDisposedProfileValueCommand.Enabled = false;
            }
        }

        /// <summary>
        /// Toggles the projected tolerance zone and passes -1 for the minimum height at the same
        /// time, so the height starts over on each toggle.
        /// </summary>
        private static void ProjectedToleranceZone_Execute(object sender, UICommandEventArgs e)
        {
            if (!FeatureControlFrameToleranceValueMiniToolbar.TryGetCommandWindowAndToleranceValueHandle(sender, out UICommand uiCommand, out IInteractionWindow window, out IToleranceValueHandle toleranceValueHandle))
                return;
            IFeatureControlFrameSymbol parent = toleranceValueHandle.Parent;
            IFeatureControlFrame featureControlFrame = parent.FeatureControlFrame;
            IToleranceValue toleranceValue = toleranceValueHandle.ToleranceValue;
            // The projected flag slot gets the negated flag, and the height slot gets -1 in both
            // directions.
            ToleranceValue newToleranceValue = new ToleranceValue(featureControlFrame.Standard, toleranceValue, new double?(), new double?(double.NaN), new double?(double.NaN), new MaterialConditionModifier?(), new bool?(!toleranceValue.ProjectedToleranceZone), new double?(-1.0), new bool?(), new bool?(), new bool?(), new bool?(), new bool?(), new bool?(), new double?(double.NaN), new bool?());
            ModifyCommand.Execute((IModifyCommandTask)new ModifyCommandTask((Action)(() =>
            {
                if (toleranceValueHandle is IFeatureRelatingToleranceZoneFrameworkHandle relatingToleranceZoneFrameworkHandle)
                {
                    IFeatureRelatingToleranceZoneFramework toleranceZoneFramework = relatingToleranceZoneFrameworkHandle.FeatureRelatingToleranceZoneFramework;
                    featureControlFrame[featureControlFrame[toleranceZoneFramework]] = (IFeatureRelatingToleranceZoneFramework)new FeatureRelatingToleranceZoneFramework(toleranceZoneFramework, (IToleranceValue)newToleranceValue, new int?());
                }
                else
                    featureControlFrame.ToleranceValue = (IToleranceValue)newToleranceValue;
            })), uiCommand.Text);
        }

        /// <summary>
        /// Checks the button from the projected flag and keeps the height box enabled only while
        /// the zone is projected. Its text follows the stored height.
        /// </summary>
        private static void ProjectedToleranceZone_Update(object sender, EventArgs e)
        {
            if (!FeatureControlFrameToleranceValueMiniToolbar.TryGetCommandWindowAndToleranceValueHandle(sender, out UICommand uiCommand, out IInteractionWindow _, out IToleranceValueHandle toleranceValueHandle))
                return;
            IFeatureControlFrameSymbol parent = toleranceValueHandle.Parent;
            _ = parent.FeatureControlFrame;
            IToleranceValue toleranceValue = toleranceValueHandle.ToleranceValue;
            uiCommand.Checked = toleranceValue.ProjectedToleranceZone;
            // Unlike the unequally disposed box, the text is compared on every pass. This keeps
            // the box in step after a journal replay or a toggle changes the height.
            if (toleranceValue.ProjectedToleranceZone)
            {
                FeatureControlFrameToleranceValueMiniToolbar.minimumProjectedToleranceZoneHeightCommand.Enabled = true;
                if (toleranceValue.MinimumProjectedToleranceZoneHeight.HasValue)
                {
                    DimensionTextHelper.GetDimensionDisplayUnits((IDimension)null, (IEvaluation)parent, out IUnits displayUnits, out IUnits _);
                    string str = OblaLio.Numeric.Length.Format(toleranceValue.MinimumProjectedToleranceZoneHeight.Value, displayUnits, true);
                    // Writes only when the formatted height differs from the box text. For
                    // example, a stored 5 already shown needs no write.
                    if (!(FeatureControlFrameToleranceValueMiniToolbar.minimumProjectedToleranceZoneHeightCommand.Text != str))
                        return;
                    FeatureControlFrameToleranceValueMiniToolbar.minimumProjectedToleranceZoneHeightCommand.Text = str;
                }
                else
                {
                    if (string.IsNullOrWhiteSpace(FeatureControlFrameToleranceValueMiniToolbar.minimumProjectedToleranceZoneHeightCommand.Text))
                        return;
                    FeatureControlFrameToleranceValueMiniToolbar.minimumProjectedToleranceZoneHeightCommand.Text = string.Empty;
                }
            }
            else
            {
                // Without a projected zone the box is disabled and emptied, so no stale height
                // stays visible.
                FeatureControlFrameToleranceValueMiniToolbar.minimumProjectedToleranceZoneHeightCommand.Enabled = false;
                if (string.IsNullOrWhiteSpace(FeatureControlFrameToleranceValueMiniToolbar.minimumProjectedToleranceZoneHeightCommand.Text))
                    return;
                FeatureControlFrameToleranceValueMiniToolbar.minimumProjectedToleranceZoneHeightCommand.Text = string.Empty;
            }
        }

        /// <summary>
        /// Removes all-around when it is set. Otherwise it starts the interactive SetAllAroundTool,
        /// which applies the change later.
        /// </summary>
        private static void AllAroundProfile_Execute(object sender, UICommandEventArgs e)
        {
            if (!FeatureControlFrameToleranceValueMiniToolbar.TryGetCommandWindowAndToleranceValueHandle(sender, out UICommand uiCommand, out IInteractionWindow window, out IToleranceValueHandle toleranceValueHandle))
                return;
            IFeatureControlFrame featureControlFrame = toleranceValueHandle.Parent.FeatureControlFrame;
            // The removal clears the flag and pops one feature inside a single modify task.
            if (featureControlFrame.AllAround)
            {
                OblaLio.Commands.ModifyCommand.Execute((IModifyCommandTask)new ModifyCommandTask((Action)(() =>
                {
                    featureControlFrame.AllAround = false;
                    // The popped feature is discarded. The pop result is not checked.
                    featureControlFrame.TryPopFeature(out IFeature _);
                })), uiCommand.Text);
            }
            else
                window.PushTool((IInteractionTool)new SetAllAroundTool(window, featureControlFrame, uiCommand.Text));
        }

        private static void AllAroundProfile_Update(object sender, EventArgs e)
        {
            if (!FeatureControlFrameToleranceValueMiniToolbar.TryGetCommandWindowAndToleranceValueHandle(sender, out UICommand uiCommand, out IInteractionWindow _, out IToleranceValueHandle toleranceValueHandle))
                return;
            IFeatureControlFrame featureControlFrame = toleranceValueHandle.Parent.FeatureControlFrame;
            uiCommand.Checked = featureControlFrame.AllAround;
        }

        /// <summary>
        /// Toggles all-over inside one modify task. The branches depend on whether the frame's
        /// feature is an all-over feature and whether the AllOver flag is set.
        /// </summary>
        private static void AllOverProfile_Execute(object sender, UICommandEventArgs e)
        {
            if (!FeatureControlFrameToleranceValueMiniToolbar.TryGetCommandWindowAndToleranceValueHandle(sender, out UICommand uiCommand, out IInteractionWindow window, out IToleranceValueHandle toleranceValueHandle))
                return;
            IFeatureControlFrame featureControlFrame = toleranceValueHandle.Parent.FeatureControlFrame;
            OblaLio.Commands.ModifyCommand.Execute((IModifyCommandTask)new ModifyCommandTask((Action)(() =>
            {
                // A set flag on a feature that is not an all-over feature is only cleared; no
                // feature is popped.
                if (!(featureControlFrame.Feature is IAllOverFeature) && featureControlFrame.AllOver)
                {
                    featureControlFrame.AllOver = false;
                }
                else
                {
                    IFeature feature;
                    if (!featureControlFrame.AllOver)
                    {
                        IAllOverFeature allOverFeature = (IAllOverFeature)null;
                        // Reuses an all-over feature already attached to the feature's parent
                        // before creating a new one from the current feature's nominal faces.
                        if (!AllOverFeature.TryGetFeature(featureControlFrame.Feature.Parent, out allOverFeature))
                        {
                            // CreateFeatureCommand is applied directly, inside this modify task,
                            // and its feature is used only when Result is true.
                            CreateFeatureCommand featureCommand = new CreateFeatureCommand(Enumerable.ToList<INominalFace>(Enumerable.Cast<INominalFace>(featureControlFrame.Feature.NominalFaces)), CompositeFeatureType.AllOver);
                            featureCommand.Apply();
                            if (featureCommand.Result)
                                allOverFeature = featureCommand.Feature as IAllOverFeature;
                        }
                        if (allOverFeature != null)
                        {
                            // Pops every feature before pushing the all-over one, so it ends up as
                            // the only feature. If no all-over feature was found or created,
                            // nothing changes.
                            while (featureControlFrame.TryPopFeature(out feature)) { }
                            featureControlFrame.PushFeature((IFeature)allOverFeature);
                            featureControlFrame.Feature.Update();
                        }
                    }
                    else
                        featureControlFrame.TryPopFeature(out feature);
                }
            })), uiCommand.Text);
        }

        private static void AllOverProfile_Update(object sender, EventArgs e)
        {
            if (!FeatureControlFrameToleranceValueMiniToolbar.TryGetCommandWindowAndToleranceValueHandle(sender, out UICommand uiCommand, out IInteractionWindow _, out IToleranceValueHandle toleranceValueHandle))
                return;
            IFeatureControlFrame featureControlFrame = toleranceValueHandle.Parent.FeatureControlFrame;
            uiCommand.Checked = featureControlFrame.AllOver;
        }

        /// <summary>
        /// The Between button has three branches. It removes designated extremities when there are
        /// any. On a between feature it either turns a from-to back into between or removes the
        /// between feature. Otherwise it starts SetBetweenTool.
        /// </summary>
        private static void Between_Execute(object sender, UICommandEventArgs e)
        {
            if (!FeatureControlFrameToleranceValueMiniToolbar.TryGetCommandWindowAndToleranceValueHandle(sender, out UICommand uiCommand, out IInteractionWindow window, out IToleranceValueHandle toleranceValueHandle))
                return;
            IFeatureControlFrame featureControlFrame = toleranceValueHandle.Parent.FeatureControlFrame;
            // Designated extremities win over a between feature. Both are cleared with a single
            // SetDesignatedExtremities(null, null).
            if (featureControlFrame.TryGetDesignatedExtremities(out IDesignatedExtremity _, out IDesignatedExtremity _))
                OblaLio.Commands.ModifyCommand.Execute((IModifyCommandTask)new ModifyCommandTask((Action)(() => featureControlFrame.SetDesignatedExtremities((IDesignatedExtremity)null, (IDesignatedExtremity)null))), OblaLio.Properties.Resources.RemoveLimitedRegionOrGroupOfFeaturesCommand);
            else if (featureControlFrame.Feature is IBetweenFeature)
            {
                // A second value on a between feature marks the from-to form, which this button
                // converts back to between by dropping the second value.
                double? value2 = featureControlFrame.ToleranceValue.Value2;
                if (value2.HasValue)
                {
                    // An empty double? in the second value slot removes it. The change is written
                    // to the frame's own ToleranceValue, even when the handle is a framework.
                    ToleranceValue newToleranceValue = new ToleranceValue(featureControlFrame.Standard, featureControlFrame.ToleranceValue, new double?(), new double?(), new double?(double.NaN), new MaterialConditionModifier?(), new bool?(), new double?(double.NaN), new bool?(), new bool?(), new bool?(), new bool?(), new bool?(), new bool?(), new double?(double.NaN), new bool?());
                    ModifyCommandTask task = new ModifyCommandTask((Action)(() => featureControlFrame.ToleranceValue = (IToleranceValue)newToleranceValue));
                    // The step is logged with the ToleranceValue prefix and the current main
                    // value.
                    OblaLio.Commands.ModifyCommand.Execute((IModifyCommandTask)task, OblaLio.Properties.Resources.ModifyToleranceValueCommand, false, FeatureControlFrameToleranceValueMiniToolbar.ModifyToleranceValuePrefix + featureControlFrame.ToleranceValue.Value.ToString());
                }
                else
                    OblaLio.Commands.ModifyCommand.Execute((IModifyCommandTask)new ModifyCommandTask((Action)(() => featureControlFrame.TryPopFeature(out IFeature _))), OblaLio.Properties.Resources.RemoveLimitedRegionOrGroupOfFeaturesCommand);
            }
            else
                window.PushTool((IInteractionTool)new SetBetweenTool(window, featureControlFrame, OblaLio.Properties.Resources.SetLimitedRegionOrGroupOfFeaturesCommand));
        }

        /// <summary>
        /// Between is disabled while a second value exists, so from-to must be undone through its
        /// own button. It is checked for designated extremities, or for a between feature without a
        /// second value.
        /// </summary>
        private static void Between_Update(object sender, EventArgs e)
        {
            if (!FeatureControlFrameToleranceValueMiniToolbar.TryGetCommandWindowAndToleranceValueHandle(sender, out UICommand uiCommand, out IInteractionWindow _, out IToleranceValueHandle toleranceValueHandle))
                return;
            IFeatureControlFrame featureControlFrame = toleranceValueHandle.Parent.FeatureControlFrame;
            // Reads the frame's own tolerance value, not the handle's, so a framework handle
            // follows the frame's second value.
            uiCommand.Enabled = !featureControlFrame.ToleranceValue.Value2.HasValue;
            uiCommand.Checked = featureControlFrame.TryGetDesignatedExtremities(out IDesignatedExtremity _, out IDesignatedExtremity _) || featureControlFrame.Feature is IBetweenFeature && !featureControlFrame.ToleranceValue.Value2.HasValue;
        }

        /// <summary>
        /// Mirrors Between_Execute, but on a between feature it toggles the second value. The
        /// second value starts equal to the main value, or is removed. The open toolbar's second
        /// box is shown or hidden before the change is committed.
        /// </summary>
        private static void FromTo_Execute(object sender, UICommandEventArgs e)
        {
            if (!FeatureControlFrameToleranceValueMiniToolbar.TryGetCommandWindowAndToleranceValueHandle(sender, out UICommand uiCommand, out IInteractionWindow window, out IToleranceValueHandle toleranceValueHandle))
                return;
            IFeatureControlFrameSymbol parent = toleranceValueHandle.Parent;
            IFeatureControlFrame featureControlFrame = parent.FeatureControlFrame;
            if (featureControlFrame.TryGetDesignatedExtremities(out IDesignatedExtremity _, out IDesignatedExtremity _))
                OblaLio.Commands.ModifyCommand.Execute((IModifyCommandTask)new ModifyCommandTask((Action)(() => featureControlFrame.SetDesignatedExtremities((IDesignatedExtremity)null, (IDesignatedExtremity)null))), OblaLio.Properties.Resources.RemoveLimitedRegionOrGroupOfFeaturesCommand);
            else if (featureControlFrame.Feature is IBetweenFeature)
            {
                // Example: main value 0.1 with no second value gives a second value of 0.1, and
                // the journal logs "ToleranceValue2=0.1".
                double? value2;
                if (!featureControlFrame.ToleranceValue.Value2.HasValue)
                    value2 = new double?(featureControlFrame.ToleranceValue.Value);
                else
                    value2 = new double?();
                // Only a toolbar that is still open gets its box updated. With no open toolbar,
                // only the tolerance value changes.
                if (FeatureControlFrameToleranceValueMiniToolbar.currentFeatureControlFrameToleranceValueMiniToolbar != null)
                {
                    if (UICommandManager.Instance.UICommands.UICommandNameToCommands.TryGetValue("ToleranceValue2", out UICommand toleranceValue2Command))
                    {
                        if (value2.HasValue)
                        {
                            DimensionTextHelper.GetDimensionDisplayUnits((IDimension)null, (IEvaluation)parent, out IUnits displayUnits, out IUnits _);
                            toleranceValue2Command.Visible = true;
                            toleranceValue2Command.Text = OblaLio.Numeric.Length.Format(value2.Value, displayUnits, true);
                            FeatureControlFrameToleranceValueMiniToolbar.currentFeatureControlFrameToleranceValueMiniToolbar.fromToDashItem.Visible = true;
                            FeatureControlFrameToleranceValueMiniToolbar.currentFeatureControlFrameToleranceValueMiniToolbar.toleranceValue2TextBoxItem.Visible = true;
                            FeatureControlFrameToleranceValueMiniToolbar.currentFeatureControlFrameToleranceValueMiniToolbar.PerformLayout();
                            // Lays out, raises the application's Idle event and repaints straight
                            // away, so the shown box appears at once. The hide branch below does
                            // the same.
                            System.Windows.Forms.Application.RaiseIdle((EventArgs)ForcedIdleEventArgs.Empty);
                            FeatureControlFrameToleranceValueMiniToolbar.currentFeatureControlFrameToleranceValueMiniToolbar.Refresh();
                        }
                        else
                        {
                            toleranceValue2Command.Visible = false;
                            toleranceValue2Command.Text = string.Empty;
                            FeatureControlFrameToleranceValueMiniToolbar.currentFeatureControlFrameToleranceValueMiniToolbar.fromToDashItem.Visible = false;
                            FeatureControlFrameToleranceValueMiniToolbar.currentFeatureControlFrameToleranceValueMiniToolbar.toleranceValue2TextBoxItem.Visible = false;
                            FeatureControlFrameToleranceValueMiniToolbar.currentFeatureControlFrameToleranceValueMiniToolbar.PerformLayout();
                            System.Windows.Forms.Application.RaiseIdle((EventArgs)ForcedIdleEventArgs.Empty);
                            FeatureControlFrameToleranceValueMiniToolbar.currentFeatureControlFrameToleranceValueMiniToolbar.Refresh();
                        }
                    }
                }

                // Written to the frame's own ToleranceValue, as in Between_Execute.
                ToleranceValue newToleranceValue = new ToleranceValue(featureControlFrame.Standard, featureControlFrame.ToleranceValue, new double?(), value2, new double?(double.NaN), new MaterialConditionModifier?(), new bool?(), new double?(double.NaN), new bool?(), new bool?(), new bool?(), new bool?(), new bool?(), new bool?(), new double?(double.NaN), new bool?());
                string commandName = FeatureControlFrameToleranceValueMiniToolbar.ModifyToleranceValue2Prefix;
                // A removal logs NaN, which TryOnJournalStepModifyToleranceValue2Command turns
                // back into an empty second value.
                string str = value2.HasValue ? value2.Value.ToString() : double.NaN.ToString();
                OblaLio.Commands.ModifyCommand.Execute((IModifyCommandTask)new ModifyCommandTask((Action)(() => featureControlFrame.ToleranceValue = (IToleranceValue)newToleranceValue)), OblaLio.Properties.Resources.ModifyToleranceValue2Command, false, commandName + str);
            }
            else
                window.PushTool((IInteractionTool)new SetBetweenTool(window, featureControlFrame, OblaLio.Properties.Resources.SetLimitedRegionOrGroupOfFeaturesCommand));
        }

        /// <summary>
        /// Checked for designated extremities, or for a between feature that has a second value,
        /// which is the reverse of Between_Update's test.
        /// </summary>
        private static void FromTo_Update(object sender, EventArgs e)
        {
            if (!FeatureControlFrameToleranceValueMiniToolbar.TryGetCommandWindowAndToleranceValueHandle(sender, out UICommand uiCommand, out IInteractionWindow _, out IToleranceValueHandle toleranceValueHandle))
                return;
            IFeatureControlFrame featureControlFrame = toleranceValueHandle.Parent.FeatureControlFrame;
            uiCommand.Checked = featureControlFrame.TryGetDesignatedExtremities(out IDesignatedExtremity _, out IDesignatedExtremity _) || featureControlFrame.Feature is IBetweenFeature && featureControlFrame.ToleranceValue.Value2.HasValue;
        }

        /// <summary>
        /// Appends a new framework to the frame. Its repeated datum reference count is copied from
        /// the last existing framework. With no framework yet, the count is 3, 2 or 1, depending on
        /// the filled datum slots.
        /// </summary>
        private static void AddFeatureRelatingToleranceZoneFramework_Execute(
          object sender,
          UICommandEventArgs e)
        {
            if (!FeatureControlFrameToleranceValueMiniToolbar.TryGetCommandWindowAndToleranceValueHandle(sender, out UICommand uiCommand, out IInteractionWindow window, out IToleranceValueHandle toleranceValueHandle))
                return;
            IFeatureControlFrame featureControlFrame = toleranceValueHandle.Parent.FeatureControlFrame;
            // Default of 1 when only the primary slot or no slot is filled. Example: primary and
            // secondary filled with no frameworks gives 2.
            int repeatedDatumReferences = 1;
            if (featureControlFrame.FeatureRelatingToleranceZoneFrameworksCount > 0)
            {
                // Each pass overwrites the count, so the value left is the last framework's.
                foreach (IFeatureRelatingToleranceZoneFramework relatingToleranceZoneFramework in featureControlFrame.FeatureRelatingToleranceZoneFrameworks)
                    repeatedDatumReferences = relatingToleranceZoneFramework.RepeatedDatumReferences;
            }
            else if (!featureControlFrame.DatumSystem.Tertiary.IsEmpty)
                repeatedDatumReferences = 3;
            else if (!featureControlFrame.DatumSystem.Secondary.IsEmpty)
                repeatedDatumReferences = 2;
            // The new framework starts with tolerance value 0.0001 and the frame's standard. It is
            // built with an overload that takes no existing value to copy.
            FeatureRelatingToleranceZoneFramework newValue = new FeatureRelatingToleranceZoneFramework((IToleranceValue)new ToleranceValue(featureControlFrame.Standard, 0.0001, new double?(), new double?(), new MaterialConditionModifier?(), new bool?(), new double?(), new bool?(), new bool?(), new bool?(), new bool?(), new bool?(), new bool?(), new double?(), new bool?()), repeatedDatumReferences);
            OblaLio.Commands.ModifyCommand.Execute((IModifyCommandTask)new ModifyCommandTask((Action)(() => featureControlFrame.AddFeatureRelatingToleranceZoneFramework((IFeatureRelatingToleranceZoneFramework)newValue))), uiCommand.Text);
        }

        /// <summary>
        /// Decides whether another framework may be added.
        /// </summary>
        private static void AddFeatureRelatingToleranceZoneFramework_Update(
          object sender,
          EventArgs e)
        {
            if (!FeatureControlFrameToleranceValueMiniToolbar.TryGetCommandWindowAndToleranceValueHandle(sender, out UICommand uiCommand, out IInteractionWindow _, out IToleranceValueHandle toleranceValueHandle))
                return;
            IFeatureControlFrame featureControlFrame = toleranceValueHandle.Parent.FeatureControlFrame;
            // someFeature is true for a patterned feature, or for a cylindrical surface feature
            // with more than one nominal face.
            bool someFeature = featureControlFrame.TryGetPattern(out IPattern _) || featureControlFrame.Feature is ICylindricalSurfaceFeature && featureControlFrame.Feature.NominalFacesCount > 1;
            bool primary = !featureControlFrame.DatumSystem.Primary.IsEmpty;
            bool isProfileOfASurface = featureControlFrame.GeometricCharacteristicSymbol == GeometricCharacteristicSymbol.PROFILE_OF_A_SURFACE;
            bool isPosition = featureControlFrame.GeometricCharacteristicSymbol == GeometricCharacteristicSymbol.POSITION;
            // notAsmeProfileCase is false only for an ASME frame with a primary datum that is either profile of
            // a surface or position on such a feature.
            bool notAsmeProfileCase = !(featureControlFrame.Standard == GDTStandard.ASME && primary && (isProfileOfASurface || someFeature && isPosition));
            bool isFormOrProfile = featureControlFrame.GeometricCharacteristicSymbol == GeometricCharacteristicSymbol.STRAIGHTNESS || featureControlFrame.GeometricCharacteristicSymbol == GeometricCharacteristicSymbol.FLATNESS || featureControlFrame.GeometricCharacteristicSymbol == GeometricCharacteristicSymbol.PROFILE_OF_A_LINE || featureControlFrame.GeometricCharacteristicSymbol == GeometricCharacteristicSymbol.PROFILE_OF_A_SURFACE;
            // Disabled only when the frame already has a framework, the symbol is straightness,
            // flatness or a profile, and the ASME case above does not hold. For example, an ISO
            // flatness frame with one framework cannot get a second, while an ASME surface profile
            // frame with a primary datum always can.
            uiCommand.Enabled = !(notAsmeProfileCase && isFormOrProfile) || featureControlFrame.FeatureRelatingToleranceZoneFrameworksCount == 0;
        }

        /// <summary>
        /// Removes the framework the handle belongs to and closes the open toolbar, whose handle
        /// pointed at that framework.
        /// </summary>
        private static void RemoveFeatureRelatingToleranceZoneFramework_Execute(
          object sender,
          UICommandEventArgs e)
        {
            if (!FeatureControlFrameToleranceValueMiniToolbar.TryGetCommandWindowAndToleranceValueHandle(sender, out UICommand uiCommand, out IInteractionWindow window, out IToleranceValueHandle toleranceValueHandle) || !(toleranceValueHandle is IFeatureRelatingToleranceZoneFrameworkHandle relatingToleranceZoneFrameworkHandle))
                return;
            IFeatureControlFrame featureControlFrame = toleranceValueHandle.Parent.FeatureControlFrame;
            // The framework is removed by its index in the frame, found through the int indexer
            // when the task runs.
            OblaLio.Commands.ModifyCommand.Execute((IModifyCommandTask)new ModifyCommandTask((Action)(() => featureControlFrame.RemoveFeatureRelatingToleranceZoneFramework(featureControlFrame[relatingToleranceZoneFrameworkHandle.FeatureRelatingToleranceZoneFramework]))), uiCommand.Text);
            // Close is reached only while a toolbar is registered, and the Closed handler then
            // clears the registration.
            if (FeatureControlFrameToleranceValueMiniToolbar.currentFeatureControlFrameToleranceValueMiniToolbar == null)
                return;
            FeatureControlFrameToleranceValueMiniToolbar.currentFeatureControlFrameToleranceValueMiniToolbar.Close();
        }

        private static void RemoveFeatureRelatingToleranceZoneFramework_Update(
          object sender,
          EventArgs e)
        {
        }

        /// <summary>
        /// Toggles a count of 1 on this framework and lowers any later framework above the new
        /// count. This keeps later frameworks at or below earlier ones, which
        /// GetMaxRepeatedDatumReferences relies on.
        /// </summary>
        private static void RepeatedDatumReferences1_Execute(object sender, UICommandEventArgs e)
        {
            if (!FeatureControlFrameToleranceValueMiniToolbar.TryGetCommandWindowAndToleranceValueHandle(sender, out UICommand uiCommand, out IInteractionWindow window, out IToleranceValueHandle toleranceValueHandle) || !(toleranceValueHandle is IFeatureRelatingToleranceZoneFrameworkHandle relatingToleranceZoneFrameworkHandle))
                return;
            IFeatureControlFrame featureControlFrame = toleranceValueHandle.Parent.FeatureControlFrame;
            IFeatureRelatingToleranceZoneFramework toleranceZoneFramework = relatingToleranceZoneFrameworkHandle.FeatureRelatingToleranceZoneFramework;
            int index = featureControlFrame[toleranceZoneFramework];
            // Clicking the count already set turns it off (0); any other count becomes 1.
            int repeatedCount = toleranceZoneFramework.RepeatedDatumReferences == 1 ? 0 : 1;
            OblaLio.Commands.ModifyCommand.Execute((IModifyCommandTask)new ModifyCommandTask((Action)(() => {
                // Starts at the handle's own framework and runs to the end of the list. Frameworks
                // before it are never changed.
                for (int index1 = index; index1 < featureControlFrame.FeatureRelatingToleranceZoneFrameworksCount; ++index1)
                {
                    // Example: counts [3,3,2], button 1 on index 0: repeatedCount 1, index 0
                    // becomes 1, index 1 (3 > 1) becomes 1, index 2 (2 > 1) becomes 1. Turning off
                    // to 0 lowers every later nonzero count to 0.
                    if (index1 == index || repeatedCount < featureControlFrame[index1].RepeatedDatumReferences)
                    {
                        // Passes a null tolerance value and the new count, where the
                        // value-changing calls pass a tolerance value and an empty int?.
                        FeatureRelatingToleranceZoneFramework newValue = new FeatureRelatingToleranceZoneFramework(featureControlFrame[index1], (IToleranceValue)null, new int?(repeatedCount));
                        featureControlFrame[index1] = (IFeatureRelatingToleranceZoneFramework)newValue;
                    }
                }
            })), uiCommand.Text);
        }

        /// <summary>
        /// Checked when this framework's count is exactly 1. Handles that are not framework handles
        /// return early.
        /// </summary>
        private static void RepeatedDatumReferences1_Update(object sender, EventArgs e)
        {
            if (!FeatureControlFrameToleranceValueMiniToolbar.TryGetCommandWindowAndToleranceValueHandle(sender, out UICommand uiCommand, out IInteractionWindow _, out IToleranceValueHandle toleranceValueHandle) || !(toleranceValueHandle is IFeatureRelatingToleranceZoneFrameworkHandle relatingToleranceZoneFrameworkHandle))
                return;
            IFeatureRelatingToleranceZoneFramework toleranceZoneFramework = relatingToleranceZoneFrameworkHandle.FeatureRelatingToleranceZoneFramework;
            uiCommand.Checked = toleranceZoneFramework.RepeatedDatumReferences == 1;
        }

        /// <summary>
        /// Same toggle and cascade as RepeatedDatumReferences1_Execute, with a count of 2.
        /// </summary>
        private static void RepeatedDatumReferences2_Execute(object sender, UICommandEventArgs e)
        {
            if (!FeatureControlFrameToleranceValueMiniToolbar.TryGetCommandWindowAndToleranceValueHandle(sender, out UICommand uiCommand, out IInteractionWindow window, out IToleranceValueHandle toleranceValueHandle) || !(toleranceValueHandle is IFeatureRelatingToleranceZoneFrameworkHandle relatingToleranceZoneFrameworkHandle))
                return;
            IFeatureControlFrame featureControlFrame = toleranceValueHandle.Parent.FeatureControlFrame;
            IFeatureRelatingToleranceZoneFramework toleranceZoneFramework = relatingToleranceZoneFrameworkHandle.FeatureRelatingToleranceZoneFramework;
            int index = featureControlFrame[toleranceZoneFramework];
            int repeatedCount = toleranceZoneFramework.RepeatedDatumReferences == 2 ? 0 : 2;
            OblaLio.Commands.ModifyCommand.Execute((IModifyCommandTask)new ModifyCommandTask((Action)(() =>
            {
                for (int index1 = index; index1 < featureControlFrame.FeatureRelatingToleranceZoneFrameworksCount; ++index1)
                {
                    if (index1 == index || repeatedCount < featureControlFrame[index1].RepeatedDatumReferences)
                    {
                        FeatureRelatingToleranceZoneFramework newValue = new FeatureRelatingToleranceZoneFramework(featureControlFrame[index1], (IToleranceValue)null, new int?(repeatedCount));
                        featureControlFrame[index1] = (IFeatureRelatingToleranceZoneFramework)newValue;
                    }
                }
            })), uiCommand.Text);
        }

        private static void RepeatedDatumReferences2_Update(object sender, EventArgs e)
        {
            if (!FeatureControlFrameToleranceValueMiniToolbar.TryGetCommandWindowAndToleranceValueHandle(sender, out UICommand uiCommand, out IInteractionWindow _, out IToleranceValueHandle toleranceValueHandle) || !(toleranceValueHandle is IFeatureRelatingToleranceZoneFrameworkHandle relatingToleranceZoneFrameworkHandle))
                return;
            IFeatureRelatingToleranceZoneFramework toleranceZoneFramework = relatingToleranceZoneFrameworkHandle.FeatureRelatingToleranceZoneFramework;
            uiCommand.Checked = toleranceZoneFramework.RepeatedDatumReferences == 2;
        }

        /// <summary>
        /// Same toggle and cascade with a count of 3. For example, counts [2,2,1] with button 3 on
        /// index 0 give [3,2,1], because no later count exceeds 3.
        /// </summary>
        private static void RepeatedDatumReferences3_Execute(object sender, UICommandEventArgs e)
        {
            if (!FeatureControlFrameToleranceValueMiniToolbar.TryGetCommandWindowAndToleranceValueHandle(sender, out UICommand uiCommand, out IInteractionWindow window, out IToleranceValueHandle toleranceValueHandle) || !(toleranceValueHandle is IFeatureRelatingToleranceZoneFrameworkHandle relatingToleranceZoneFrameworkHandle))
                return;
            IFeatureControlFrame featureControlFrame = toleranceValueHandle.Parent.FeatureControlFrame;
            IFeatureRelatingToleranceZoneFramework toleranceZoneFramework = relatingToleranceZoneFrameworkHandle.FeatureRelatingToleranceZoneFramework;
            int index = featureControlFrame[toleranceZoneFramework];
            int repeatedCount = toleranceZoneFramework.RepeatedDatumReferences == 3 ? 0 : 3;
            OblaLio.Commands.ModifyCommand.Execute((IModifyCommandTask)new ModifyCommandTask((Action)(() =>
            {
                for (int index1 = index; index1 < featureControlFrame.FeatureRelatingToleranceZoneFrameworksCount; ++index1)
                {
                    if (index1 == index || repeatedCount < featureControlFrame[index1].RepeatedDatumReferences)
                    {
                        FeatureRelatingToleranceZoneFramework newValue = new FeatureRelatingToleranceZoneFramework(featureControlFrame[index1], (IToleranceValue)null, new int?(repeatedCount));
                        featureControlFrame[index1] = (IFeatureRelatingToleranceZoneFramework)newValue;
                    }
                }
            })), uiCommand.Text);
        }

        private static void RepeatedDatumReferences3_Update(object sender, EventArgs e)
        {
            if (!FeatureControlFrameToleranceValueMiniToolbar.TryGetCommandWindowAndToleranceValueHandle(sender, out UICommand uiCommand, out IInteractionWindow _, out IToleranceValueHandle toleranceValueHandle) || !(toleranceValueHandle is IFeatureRelatingToleranceZoneFrameworkHandle relatingToleranceZoneFrameworkHandle))
                return;
            IFeatureRelatingToleranceZoneFramework toleranceZoneFramework = relatingToleranceZoneFrameworkHandle.FeatureRelatingToleranceZoneFramework;
            uiCommand.Checked = toleranceZoneFramework.RepeatedDatumReferences == 3;
        }

        /// <summary>
        /// Adds or removes the applied-on-unit-basis value. Adding starts it at 0.001, which passes
        /// TryGetUnitValueFromTextBox's positive check. Removing passes an empty double? in the
        /// unit slot.
        /// </summary>
        private static void AppliedOnUnitBasis_Execute(object sender, UICommandEventArgs e)
        {
            if (!FeatureControlFrameToleranceValueMiniToolbar.TryGetCommandWindowAndToleranceValueHandle(sender, out UICommand uiCommand, out IInteractionWindow window, out IToleranceValueHandle toleranceValueHandle))
                return;
            IFeatureControlFrameSymbol parent = toleranceValueHandle.Parent;
            IFeatureControlFrame featureControlFrame = parent.FeatureControlFrame;
            IToleranceValue toleranceValue = toleranceValueHandle.ToleranceValue;
            double? unitValue = toleranceValue.UnitValue;
            // NaN in the unit slot elsewhere keeps the value, while an empty double? here removes
            // it.
            ToleranceValue newToleranceValue = !unitValue.HasValue ? new ToleranceValue(featureControlFrame.Standard, toleranceValue, new double?(), new double?(double.NaN), new double?(double.NaN), new MaterialConditionModifier?(), new bool?(), new double?(double.NaN), new bool?(), new bool?(), new bool?(), new bool?(), new bool?(), new bool?(), new double?(0.001), new bool?()) : new ToleranceValue(featureControlFrame.Standard, toleranceValue, new double?(), new double?(double.NaN), new double?(double.NaN), new MaterialConditionModifier?(), new bool?(), new double?(double.NaN), new bool?(), new bool?(), new bool?(), new bool?(), new bool?(), new bool?(), new double?(), new bool?());
            ModifyCommandTask task = new ModifyCommandTask((Action)(() =>
            {
                if (toleranceValueHandle is IFeatureRelatingToleranceZoneFrameworkHandle relatingToleranceZoneFrameworkHandle)
                {
                    IFeatureRelatingToleranceZoneFramework toleranceZoneFramework = relatingToleranceZoneFrameworkHandle.FeatureRelatingToleranceZoneFramework;
                    featureControlFrame[featureControlFrame[toleranceZoneFramework]] = (IFeatureRelatingToleranceZoneFramework)new FeatureRelatingToleranceZoneFramework(toleranceZoneFramework, (IToleranceValue)newToleranceValue, new int?());
                }
                else
                    featureControlFrame.ToleranceValue = (IToleranceValue)newToleranceValue;
            }));
            // Read from the old tolerance value before Execute, so the label names the step taken:
            // DoNotApplyOnUnitBasis when a unit value existed.
            unitValue = toleranceValue.UnitValue;
            OblaLio.Commands.ModifyCommand.Execute((IModifyCommandTask)task, unitValue.HasValue ? OblaLio.Properties.Resources.DoNotApplyOnUnitBasis : OblaLio.Properties.Resources.ApplyOnUnitBasis);
        }

        /// <summary>
        /// Checks the button while a unit value exists, and fills and enables the unit box only on
        /// the switch from disabled to enabled, so text being typed is kept.
        /// </summary>
        private static void AppliedOnUnitBasis_Update(object sender, EventArgs e)
        {
            if (!FeatureControlFrameToleranceValueMiniToolbar.TryGetCommandWindowAndToleranceValueHandle(sender, out UICommand uiCommand, out IInteractionWindow _, out IToleranceValueHandle toleranceValueHandle))
                return;
            IFeatureControlFrameSymbol parent = toleranceValueHandle.Parent;
            _ = parent.FeatureControlFrame;
            IToleranceValue toleranceValue = toleranceValueHandle.ToleranceValue;
            if (toleranceValue.UnitValue.HasValue)
            {
                uiCommand.Checked = true;
                // Already enabled means already filled, so later passes stop here.
                if (FeatureControlFrameToleranceValueMiniToolbar.appliedOnUnitBasisValueCommand.Enabled)
                    return;
                DimensionTextHelper.GetDimensionDisplayUnits((IDimension)null, (IEvaluation)parent, out IUnits displayUnits, out IUnits _);
                string str = OblaLio.Numeric.Length.Format(toleranceValue.UnitValue.Value, displayUnits, true);
                FeatureControlFrameToleranceValueMiniToolbar.appliedOnUnitBasisValueCommand.Text = str;
                FeatureControlFrameToleranceValueMiniToolbar.appliedOnUnitBasisValueCommand.Enabled = true;
            }
            else
            {
                uiCommand.Checked = false;
                if (!FeatureControlFrameToleranceValueMiniToolbar.appliedOnUnitBasisValueCommand.Enabled)
                    return;
                FeatureControlFrameToleranceValueMiniToolbar.appliedOnUnitBasisValueCommand.Text = string.Empty;
                FeatureControlFrameToleranceValueMiniToolbar.appliedOnUnitBasisValueCommand.Enabled = false;
            }
        }

        /// <summary>
        /// Toggles the circular unit area flag. The undo label is taken from the state before the
        /// toggle.
        /// </summary>
        private static void SquareUnitArea_Execute(object sender, UICommandEventArgs e)
        {
            if (!FeatureControlFrameToleranceValueMiniToolbar.TryGetCommandWindowAndToleranceValueHandle(sender, out UICommand uiCommand, out IInteractionWindow window, out IToleranceValueHandle toleranceValueHandle))
                return;
            IFeatureControlFrameSymbol parent = toleranceValueHandle.Parent;
            IFeatureControlFrame featureControlFrame = parent.FeatureControlFrame;
            IToleranceValue toleranceValue = toleranceValueHandle.ToleranceValue;
            // Only the last slot, the circular unit area flag, gets a value: the negated current
            // flag.
            ToleranceValue newToleranceValue = new ToleranceValue(featureControlFrame.Standard, toleranceValue, new double?(), new double?(double.NaN), new double?(double.NaN), new MaterialConditionModifier?(), new bool?(), new double?(double.NaN), new bool?(), new bool?(), new bool?(), new bool?(), new bool?(), new bool?(), new double?(double.NaN), new bool?(!toleranceValue.CircularUnitArea));
            ModifyCommand.Execute((IModifyCommandTask)new ModifyCommandTask((Action)(() =>
            {
                if (toleranceValueHandle is IFeatureRelatingToleranceZoneFrameworkHandle relatingToleranceZoneFrameworkHandle)
                {
                    IFeatureRelatingToleranceZoneFramework toleranceZoneFramework = relatingToleranceZoneFrameworkHandle.FeatureRelatingToleranceZoneFramework;
                    featureControlFrame[featureControlFrame[toleranceZoneFramework]] = (IFeatureRelatingToleranceZoneFramework)new FeatureRelatingToleranceZoneFramework(toleranceZoneFramework, (IToleranceValue)newToleranceValue, new int?());
                }
                else
                    featureControlFrame.ToleranceValue = (IToleranceValue)newToleranceValue;
            })), toleranceValue.CircularUnitArea ? OblaLio.Properties.Resources.SetSquareUnitArea : OblaLio.Properties.Resources.SetCircularUnitArea);
        }

        /// <summary>
        /// Shows the unit area shape with the tolerance zone images: a circular area shows the
        /// cylindrical zone image and a square area the non-cylindrical one.
        /// </summary>
        private static void SquareUnitArea_Update(object sender, EventArgs e)
        {
            if (!FeatureControlFrameToleranceValueMiniToolbar.TryGetCommandWindowAndToleranceValueHandle(sender, out UICommand uiCommand, out IInteractionWindow _, out IToleranceValueHandle toleranceValueHandle))
                return;
            _ = toleranceValueHandle.Parent.FeatureControlFrame;
            // The reference checks skip assigning an image that is already set.
            if (toleranceValueHandle.ToleranceValue.CircularUnitArea)
            {
                if (uiCommand.Image == FeatureControlFrameToleranceValueMiniToolbar.cylindricalToleranceZoneImage)
                    return;
                uiCommand.Image = FeatureControlFrameToleranceValueMiniToolbar.cylindricalToleranceZoneImage;
            }
            else
            {
                if (uiCommand.Image == FeatureControlFrameToleranceValueMiniToolbar.nonCylindricalToleranceZoneImage)
                    return;
                uiCommand.Image = FeatureControlFrameToleranceValueMiniToolbar.nonCylindricalToleranceZoneImage;
            }
        }

        /// <summary>
        /// Toggles the frame's special simultaneous requirements flag. ASME frames are labelled as
        /// separate requirements, and others as simultaneous requirements.
        /// </summary>
        private static void SpecialSimultaneousRequirements_Execute(object sender, UICommandEventArgs e)
        {
            if (!FeatureControlFrameToleranceValueMiniToolbar.TryGetCommandWindowAndToleranceValueHandle(sender, out UICommand uiCommand, out IInteractionWindow window, out IToleranceValueHandle toleranceValueHandle))
                return;
            IFeatureControlFrame featureControlFrame = toleranceValueHandle.Parent.FeatureControlFrame;
            // The label depends on both the standard and the flag before the toggle: set when the
            // flag is off, remove when it is on.
            string commandName = featureControlFrame.Standard != GDTStandard.ASME ? (featureControlFrame.SpecialSimultaneousRequirements ? OblaLio.Properties.Resources.RemoveSimultaneousRequirements : OblaLio.Properties.Resources.SetSimultaneousRequirements) : (featureControlFrame.SpecialSimultaneousRequirements ? OblaLio.Properties.Resources.RemoveSeparateRequirements : OblaLio.Properties.Resources.SetSeparateRequirements);
            OblaLio.Commands.ModifyCommand.Execute((IModifyCommandTask)new ModifyCommandTask((Action)(() => featureControlFrame.SpecialSimultaneousRequirements = !featureControlFrame.SpecialSimultaneousRequirements)), commandName);
        }

        /// <summary>
        /// The check box follows the frame-level flag, so every tolerance value handle of the same
        /// frame shows the same state.
        /// </summary>
        private static void SpecialSimultaneousRequirements_Update(object sender, EventArgs e)
        {
            if (!FeatureControlFrameToleranceValueMiniToolbar.TryGetCommandWindowAndToleranceValueHandle(sender, out UICommand uiCommand, out IInteractionWindow _, out IToleranceValueHandle toleranceValueHandle))
                return;
            IFeatureControlFrame featureControlFrame = toleranceValueHandle.Parent.FeatureControlFrame;
            uiCommand.Checked = featureControlFrame.SpecialSimultaneousRequirements;
        }

        /// <summary>
        /// Designer-wired Load handler that does nothing.
        /// </summary>
        private void FeatureControlFrameToleranceValueMiniToolbar_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Commits the main box when focus leaves it.
        /// </summary>
        private void toleranceValueTextBoxItem_LostFocus(object sender, EventArgs e)
        {
            // While a journal runs, a focus change commits nothing, so only the replayed journal
            // steps change the value.
            if (JournalManager.Instance.IsJournalRunning)
                return;
            this.UpdateToleranceValue();
        }

        /// <summary>
        /// Return commits the main box at once. Other keys only edit the text.
        /// </summary>
        private void toleranceValueTextBoxItem_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode != Keys.Return)
                return;
            this.UpdateToleranceValue();
        }

        /// <summary>
        /// Focus-loss commit for the unequally disposed box, skipped while a journal runs.
        /// </summary>
        private void unequallyDisposedProfileValueTextBoxItem_LostFocus(object sender, EventArgs e)
        {
            if (JournalManager.Instance.IsJournalRunning)
                return;
            this.UpdateUnequallyDisposedProfileValue();
        }

        /// <summary>
        /// Return commits the unequally disposed box.
        /// </summary>
        private void unequallyDisposedProfileValueTextBoxItem_KeyUp(
          object sender,
          KeyEventArgs e)
        {
            if (e.KeyCode != Keys.Return)
                return;
            this.UpdateUnequallyDisposedProfileValue();
        }

        /// <summary>
        /// Focus-loss commit for the height box, skipped while a journal runs. A blank box here
        /// drops the stored height.
        /// </summary>
        private void minimumProjectedToleranceZoneHeightTextBoxItem_LostFocus(
          object sender,
          EventArgs e)
        {
            if (JournalManager.Instance.IsJournalRunning)
                return;
            this.UpdateMinimumProjectedToleranceZoneHeight();
        }

        /// <summary>
        /// Return commits the height box.
        /// </summary>
        private void minimumProjectedToleranceZoneHeightTextBoxItem_KeyUp(
          object sender,
          KeyEventArgs e)
        {
            if (e.KeyCode != Keys.Return)
                return;
            this.UpdateMinimumProjectedToleranceZoneHeight();
        }

        /// <summary>
        /// Return commits the second value box.
        /// </summary>
        private void toleranceValue2TextBoxItem_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode != Keys.Return)
                return;
            this.UpdateToleranceValue2();
        }

        /// <summary>
        /// Focus-loss commit for the second value box, skipped while a journal runs.
        /// </summary>
        private void toleranceValue2TextBoxItem_LostFocus(object sender, EventArgs e)
        {
            if (JournalManager.Instance.IsJournalRunning)
                return;
            this.UpdateToleranceValue2();
        }

        /// <summary>
        /// Return commits the unit value box.
        /// </summary>
        private void appliedOnUnitBasisValueTextBoxItem_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode != Keys.Return)
                return;
            this.UpdateUnitValue();
        }

        /// <summary>
        /// Focus-loss commit for the unit value box, skipped while a journal runs.
        /// </summary>
        private void appliedOnUnitBasisValueTextBoxItem_LostFocus(object sender, EventArgs e)
        {
            if (JournalManager.Instance.IsJournalRunning)
                return;
            this.UpdateUnitValue();
        }

        /// <summary>
        /// Standard disposal: the components container, when present, is disposed before the base
        /// form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
                this.components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the vertical item panel with three rows. The first row holds the zone shape, the
        /// main and second values with their dash, the unit basis items and the modifier drop-down.
        /// The second row holds the projected, unequally disposed and flag modifiers. The third row
        /// holds the extent, framework and requirements items. It also wires KeyUp and LostFocus
        /// for all five text boxes.
        /// </summary>
        private void InitializeComponent()
        {
            this.itemPanel1 = new DevComponents.DotNetBar.ItemPanel();
            this.toleranceValueItemContainer1 = new DevComponents.DotNetBar.ItemContainer();
            this.nonCylindricalToleranceZoneButtonItem = new DevComponents.DotNetBar.ButtonItem();
            this.toleranceValueTextBoxItem = new DevComponents.DotNetBar.TextBoxItem();
            this.fromToDashItem = new DevComponents.DotNetBar.LabelItem();
            this.toleranceValue2TextBoxItem = new DevComponents.DotNetBar.TextBoxItem();
            this.appliedOnUnitBasisButtonItem = new DevComponents.DotNetBar.ButtonItem();
            this.squareUnitAreaButtonItem = new DevComponents.DotNetBar.ButtonItem();
            this.appliedOnUnitBasisValueTextBoxItem = new DevComponents.DotNetBar.TextBoxItem();
            this.materialConditionModifierButtonItem = new DevComponents.DotNetBar.ButtonItem();
            this.lmcButtonItem = new DevComponents.DotNetBar.ButtonItem();
            this.mmcButtonItem = new DevComponents.DotNetBar.ButtonItem();
            this.rfsButtonItem = new DevComponents.DotNetBar.ButtonItem();
            this.modifiersItemContainer = new DevComponents.DotNetBar.ItemContainer();
            this.projectedToleranceZoneButtonItem = new DevComponents.DotNetBar.ButtonItem();
            this.minimumProjectedToleranceZoneHeightTextBoxItem = new DevComponents.DotNetBar.TextBoxItem();
            this.unequallyDisposedProfileButtonItem = new DevComponents.DotNetBar.ButtonItem();
            this.isoUnequallyDisposedProfileButtonItem = new DevComponents.DotNetBar.ButtonItem();
            this.unequallyDisposedProfileValueTextBoxItem = new DevComponents.DotNetBar.TextBoxItem();
            this.freeStateButtonItem = new DevComponents.DotNetBar.ButtonItem();
            this.tangentPlaneButtonItem = new DevComponents.DotNetBar.ButtonItem();
            this.statisticalToleranceButtonItem = new DevComponents.DotNetBar.ButtonItem();
            this.medianFeatureButtonItem = new DevComponents.DotNetBar.ButtonItem();
            this.allAroundOrOvertemContainer = new DevComponents.DotNetBar.ItemContainer();
            this.allAroundButtonItem = new DevComponents.DotNetBar.ButtonItem();
            this.allOverButtonItem = new DevComponents.DotNetBar.ButtonItem();
            this.betweenButtonItem = new DevComponents.DotNetBar.ButtonItem();
            this.fromToButtonItem = new DevComponents.DotNetBar.ButtonItem();
            this.addFeatureRelatingToleranceZoneFrameworkButtonItem = new DevComponents.DotNetBar.ButtonItem();
            this.removeFeatureRelatingToleranceZoneFrameworkButtonItem = new DevComponents.DotNetBar.ButtonItem();
            this.repeatedDatumReferences1ButtonItem = new DevComponents.DotNetBar.ButtonItem();
            this.repeatedDatumReferences2ButtonItem = new DevComponents.DotNetBar.ButtonItem();
            this.repeatedDatumReferences3ButtonItem = new DevComponents.DotNetBar.ButtonItem();
            this.specialSimultaneousRequirementsCheckBoxItem = new DevComponents.DotNetBar.CheckBoxItem();
            this.SuspendLayout();
            this.itemPanel1.BackgroundStyle.BackColor = Color.White;
            this.itemPanel1.BackgroundStyle.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.itemPanel1.BackgroundStyle.BorderBottomWidth = 1;
            this.itemPanel1.BackgroundStyle.BorderColor = Color.FromArgb(127, 157, 185);
            this.itemPanel1.BackgroundStyle.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.itemPanel1.BackgroundStyle.BorderLeftWidth = 1;
            this.itemPanel1.BackgroundStyle.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.itemPanel1.BackgroundStyle.BorderRightWidth = 1;
            this.itemPanel1.BackgroundStyle.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.itemPanel1.BackgroundStyle.BorderTopWidth = 1;
            this.itemPanel1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemPanel1.BackgroundStyle.PaddingBottom = 1;
            this.itemPanel1.BackgroundStyle.PaddingLeft = 1;
            this.itemPanel1.BackgroundStyle.PaddingRight = 1;
            this.itemPanel1.BackgroundStyle.PaddingTop = 1;
            this.itemPanel1.ContainerControlProcessDialogKey = true;
            this.itemPanel1.Dock = DockStyle.Fill;
            this.itemPanel1.DragDropSupport = true;
            this.itemPanel1.Items.AddRange(new DevComponents.DotNetBar.BaseItem[]
            {
        (DevComponents.DotNetBar.BaseItem) this.toleranceValueItemContainer1,
        (DevComponents.DotNetBar.BaseItem) this.modifiersItemContainer,
        (DevComponents.DotNetBar.BaseItem) this.allAroundOrOvertemContainer
            });
            this.itemPanel1.ItemSpacing = 0;
            this.itemPanel1.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.itemPanel1.LicenseKey = "YOUR-DOTNETBAR-LICENSE-KEY";
            this.itemPanel1.Location = new Point(0, 0);
            this.itemPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.itemPanel1.Name = "itemPanel1";
            this.itemPanel1.Size = new Size(312, 85);
            this.itemPanel1.TabIndex = 1;
            this.itemPanel1.Text = "itemPanel1";
            this.toleranceValueItemContainer1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.toleranceValueItemContainer1.Name = "toleranceValueItemContainer1";
            this.toleranceValueItemContainer1.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[]
            {
        (DevComponents.DotNetBar.BaseItem) this.nonCylindricalToleranceZoneButtonItem,
        (DevComponents.DotNetBar.BaseItem) this.toleranceValueTextBoxItem,
        (DevComponents.DotNetBar.BaseItem) this.fromToDashItem,
        (DevComponents.DotNetBar.BaseItem) this.toleranceValue2TextBoxItem,
        (DevComponents.DotNetBar.BaseItem) this.appliedOnUnitBasisButtonItem,
        (DevComponents.DotNetBar.BaseItem) this.squareUnitAreaButtonItem,
        (DevComponents.DotNetBar.BaseItem) this.appliedOnUnitBasisValueTextBoxItem,
        (DevComponents.DotNetBar.BaseItem) this.materialConditionModifierButtonItem
            });
            this.toleranceValueItemContainer1.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.nonCylindricalToleranceZoneButtonItem.Name = "nonCylindricalToleranceZoneButtonItem";
            this.nonCylindricalToleranceZoneButtonItem.Text = "NC";
            this.toleranceValueTextBoxItem.Name = "toleranceValueTextBoxItem";
            this.toleranceValueTextBoxItem.TextBoxWidth = 48;
            this.toleranceValueTextBoxItem.WatermarkColor = SystemColors.GrayText;
            this.toleranceValueTextBoxItem.KeyUp += new KeyEventHandler(this.toleranceValueTextBoxItem_KeyUp);
            this.toleranceValueTextBoxItem.LostFocus += new EventHandler(this.toleranceValueTextBoxItem_LostFocus);
            this.fromToDashItem.ImageTextSpacing = 0;
            this.fromToDashItem.Name = "fromToDashItem";
            this.fromToDashItem.Text = "-";
            this.toleranceValue2TextBoxItem.Name = "toleranceValue2TextBoxItem";
            this.toleranceValue2TextBoxItem.TextBoxWidth = 48;
            this.toleranceValue2TextBoxItem.WatermarkColor = SystemColors.GrayText;
            this.toleranceValue2TextBoxItem.KeyUp += new KeyEventHandler(this.toleranceValue2TextBoxItem_KeyUp);
            this.toleranceValue2TextBoxItem.LostFocus += new EventHandler(this.toleranceValue2TextBoxItem_LostFocus);
            this.appliedOnUnitBasisButtonItem.Name = "appliedOnUnitBasisButtonItem";
            this.appliedOnUnitBasisButtonItem.Text = " /";
            this.squareUnitAreaButtonItem.Name = "squareUnitAreaButtonItem";
            this.squareUnitAreaButtonItem.Text = "SA";
            this.appliedOnUnitBasisValueTextBoxItem.Name = "appliedOnUnitBasisValueTextBoxItem";
            this.appliedOnUnitBasisValueTextBoxItem.TextBoxWidth = 48;
            this.appliedOnUnitBasisValueTextBoxItem.WatermarkColor = SystemColors.GrayText;
            this.appliedOnUnitBasisValueTextBoxItem.KeyUp += new KeyEventHandler(this.appliedOnUnitBasisValueTextBoxItem_KeyUp);
            this.appliedOnUnitBasisValueTextBoxItem.LostFocus += new EventHandler(this.appliedOnUnitBasisValueTextBoxItem_LostFocus);
            this.materialConditionModifierButtonItem.Name = "materialConditionModifierButtonItem";
            this.materialConditionModifierButtonItem.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[3]
            {
        this.lmcButtonItem,
        this.mmcButtonItem,
        this.rfsButtonItem
            });
            this.materialConditionModifierButtonItem.Text = "  ";
            this.lmcButtonItem.Image = (Image)OblaLio.Properties.ImageResources.LMC;
            this.lmcButtonItem.Name = "lmcButtonItem";
            this.lmcButtonItem.Text = "LMC";
            this.mmcButtonItem.Image = (Image)OblaLio.Properties.ImageResources.MMC;
            this.mmcButtonItem.Name = "mmcButtonItem";
            this.mmcButtonItem.Text = "MMC";
            this.rfsButtonItem.Name = "rfsButtonItem";
            this.rfsButtonItem.Text = "RFS";
            this.modifiersItemContainer.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.modifiersItemContainer.ItemSpacing = 3;
            this.modifiersItemContainer.Name = "modifiersItemContainer";
            this.modifiersItemContainer.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[]
            {
        (DevComponents.DotNetBar.BaseItem) this.projectedToleranceZoneButtonItem,
        (DevComponents.DotNetBar.BaseItem) this.minimumProjectedToleranceZoneHeightTextBoxItem,
        (DevComponents.DotNetBar.BaseItem) this.unequallyDisposedProfileButtonItem,
        (DevComponents.DotNetBar.BaseItem) this.isoUnequallyDisposedProfileButtonItem,
        (DevComponents.DotNetBar.BaseItem) this.unequallyDisposedProfileValueTextBoxItem,
        (DevComponents.DotNetBar.BaseItem) this.freeStateButtonItem,
        (DevComponents.DotNetBar.BaseItem) this.tangentPlaneButtonItem,
        (DevComponents.DotNetBar.BaseItem) this.statisticalToleranceButtonItem,
        (DevComponents.DotNetBar.BaseItem) this.medianFeatureButtonItem
            });
            this.modifiersItemContainer.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.projectedToleranceZoneButtonItem.Image = (Image)OblaLio.Properties.ImageResources.ProjectedToleranceZone;
            this.projectedToleranceZoneButtonItem.Name = "projectedToleranceZoneButtonItem";
            this.projectedToleranceZoneButtonItem.Text = "P";
            this.minimumProjectedToleranceZoneHeightTextBoxItem.Name = "minimumProjectedToleranceZoneHeightTextBoxItem";
            this.minimumProjectedToleranceZoneHeightTextBoxItem.Text = "textBoxItem1";
            this.minimumProjectedToleranceZoneHeightTextBoxItem.TextBoxWidth = 50;
            this.minimumProjectedToleranceZoneHeightTextBoxItem.WatermarkColor = SystemColors.GrayText;
            this.minimumProjectedToleranceZoneHeightTextBoxItem.KeyUp += new KeyEventHandler(this.minimumProjectedToleranceZoneHeightTextBoxItem_KeyUp);
            this.minimumProjectedToleranceZoneHeightTextBoxItem.LostFocus += new EventHandler(this.minimumProjectedToleranceZoneHeightTextBoxItem_LostFocus);
            this.unequallyDisposedProfileButtonItem.Image = (Image)OblaLio.Properties.ImageResources.UnequallyDisposedProfile;
            this.unequallyDisposedProfileButtonItem.Name = "unequallyDisposedProfileButtonItem";
            this.unequallyDisposedProfileButtonItem.Text = "U";
            this.isoUnequallyDisposedProfileButtonItem.Name = "isoUnequallyDisposedProfileButtonItem";
            this.isoUnequallyDisposedProfileButtonItem.Text = "  UZ";
            this.unequallyDisposedProfileValueTextBoxItem.Name = "unequallyDisposedProfileValueTextBoxItem";
            this.unequallyDisposedProfileValueTextBoxItem.TextBoxWidth = 53;
            this.unequallyDisposedProfileValueTextBoxItem.WatermarkColor = SystemColors.GrayText;
            this.unequallyDisposedProfileValueTextBoxItem.KeyUp += new KeyEventHandler(this.unequallyDisposedProfileValueTextBoxItem_KeyUp);
            this.unequallyDisposedProfileValueTextBoxItem.LostFocus += new EventHandler(this.unequallyDisposedProfileValueTextBoxItem_LostFocus);
            this.freeStateButtonItem.Image = (Image)OblaLio.Properties.ImageResources.FreeState;
            this.freeStateButtonItem.Name = "freeStateButtonItem";
            this.freeStateButtonItem.Text = "F";
            this.tangentPlaneButtonItem.Image = (Image)OblaLio.Properties.ImageResources.TangentPlane;
            this.tangentPlaneButtonItem.Name = "tangentPlaneButtonItem";
            this.tangentPlaneButtonItem.Text = "T";
            this.statisticalToleranceButtonItem.Image = (Image)OblaLio.Properties.ImageResources.StatisticalTolerance;
            this.statisticalToleranceButtonItem.Name = "statisticalToleranceButtonItem";
            this.statisticalToleranceButtonItem.Text = "ST";
            this.medianFeatureButtonItem.Image = (Image)OblaLio.Properties.ImageResources.MedianFeature;
            this.medianFeatureButtonItem.Name = "medianFeatureButtonItem";
            this.medianFeatureButtonItem.Text = "MF";
            this.allAroundOrOvertemContainer.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.allAroundOrOvertemContainer.Name = "allAroundOrOvertemContainer";
            this.allAroundOrOvertemContainer.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[]
            {
        (DevComponents.DotNetBar.BaseItem) this.allAroundButtonItem,
        (DevComponents.DotNetBar.BaseItem) this.allOverButtonItem,
        (DevComponents.DotNetBar.BaseItem) this.betweenButtonItem,
        (DevComponents.DotNetBar.BaseItem) this.fromToButtonItem,
        (DevComponents.DotNetBar.BaseItem) this.addFeatureRelatingToleranceZoneFrameworkButtonItem,
        (DevComponents.DotNetBar.BaseItem) this.removeFeatureRelatingToleranceZoneFrameworkButtonItem,
        (DevComponents.DotNetBar.BaseItem) this.repeatedDatumReferences1ButtonItem,
        (DevComponents.DotNetBar.BaseItem) this.repeatedDatumReferences2ButtonItem,
        (DevComponents.DotNetBar.BaseItem) this.repeatedDatumReferences3ButtonItem,
        (DevComponents.DotNetBar.BaseItem) this.specialSimultaneousRequirementsCheckBoxItem
            });
            this.allAroundOrOvertemContainer.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.allAroundButtonItem.Image = (Image)OblaLio.Properties.ImageResources.AllAround1;
            this.allAroundButtonItem.Name = "allAroundButtonItem";
            this.allAroundButtonItem.Text = "All Around";
            this.allOverButtonItem.Image = (Image)OblaLio.Properties.ImageResources.AllOver1;
            this.allOverButtonItem.Name = "allOverButtonItem";
            this.allOverButtonItem.Text = "All Around";
            this.betweenButtonItem.Image = (Image)OblaLio.Properties.ImageResources.Between1;
            this.betweenButtonItem.Name = "betweenButtonItem";
            this.betweenButtonItem.Text = "Between";
            this.fromToButtonItem.Image = (Image)OblaLio.Properties.ImageResources.FromTo;
            this.fromToButtonItem.Name = "fromToButtonItem";
            this.fromToButtonItem.Text = "Between";
            this.addFeatureRelatingToleranceZoneFrameworkButtonItem.Image = (Image)OblaLio.Properties.ImageResources.AddFeatureRelatingToleranceZoneFramework;
            this.addFeatureRelatingToleranceZoneFrameworkButtonItem.Name = "addFeatureRelatingToleranceZoneFrameworkButtonItem";
            this.addFeatureRelatingToleranceZoneFrameworkButtonItem.Text = "Add FRTZF";
            this.removeFeatureRelatingToleranceZoneFrameworkButtonItem.Image = (Image)OblaLio.Properties.ImageResources.RemoveFeatureRelatingToleranceZoneFramework;
            this.removeFeatureRelatingToleranceZoneFrameworkButtonItem.Name = "removeFeatureRelatingToleranceZoneFrameworkButtonItem";
            this.removeFeatureRelatingToleranceZoneFrameworkButtonItem.Text = "Remove FRTZF";
            this.repeatedDatumReferences1ButtonItem.Image = (Image)OblaLio.Properties.ImageResources.RepeatedDatumReferences1;
            this.repeatedDatumReferences1ButtonItem.Name = "repeatedDatumReferences1ButtonItem";
            this.repeatedDatumReferences1ButtonItem.Text = "Repeated Datum References 1";
            this.repeatedDatumReferences2ButtonItem.Image = (Image)OblaLio.Properties.ImageResources.RepeatedDatumReferences2;
            this.repeatedDatumReferences2ButtonItem.Name = "repeatedDatumReferences2ButtonItem";
            this.repeatedDatumReferences2ButtonItem.Text = "Repeated Datum References 2";
            this.repeatedDatumReferences3ButtonItem.Image = (Image)OblaLio.Properties.ImageResources.RepeatedDatumReferences3;
            this.repeatedDatumReferences3ButtonItem.Name = "repeatedDatumReferences3ButtonItem";
            this.repeatedDatumReferences3ButtonItem.Text = "Repeated Datum References 3";
            this.specialSimultaneousRequirementsCheckBoxItem.Name = "specialSimultaneousRequirementsCheckBoxItem";
            this.specialSimultaneousRequirementsCheckBoxItem.Text = "SEP REQT";
            this.AutoScaleDimensions = new SizeF(6f, 13f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(312, 85);
            this.Controls.Add((Control)this.itemPanel1);
            this.Name = nameof(FeatureControlFrameToleranceValueMiniToolbar);
            this.Load += new EventHandler(this.FeatureControlFrameToleranceValueMiniToolbar_Load);
            this.ResumeLayout(false);
        }
    }
}
