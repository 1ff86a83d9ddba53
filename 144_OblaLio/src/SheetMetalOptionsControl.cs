/*
 * Options page for the sheet metal defaults kept in UserSettings.Default.SheetMetalSettings.
 * OnLoad fills each combo box from an enum or the bend table list and sets its SelectedIndex from
 * the stored value. It data-binds the numeric boxes and check boxes to settings properties by
 * name, loads the stored colours into the pickers, builds the three line style combos and then
 * lines up the label/control columns. Combo and check box change events run EnableControls or
 * SetCornerReliefVisibility, which decide whether the ratio box or the absolute box is shown for
 * each setting. SaveChanges copies combo selections, corner relief defaults, colours and line
 * styles back into the settings, so OnLoad must run before it.
 */
#region Using directives

using DevComponents.DotNetBar.Controls;
using OblaLio.Controls;
using OblaLio.Numeric;
using OblaLio.Properties;
using OblaLio.SheetMetal;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

#endregion

namespace OblaLio
{
    internal partial class SheetMetalOptionsControl :
        BaseOptionsPanelControl,
        INumericTextBoxInfo
    {
        /// <summary>
        /// The units source is stored before InitializeComponent. CurrentUnits reads it on each
        /// access, so the numeric boxes always get the units that hasUnits reports at that moment,
        /// not a copy taken here.
        /// </summary>
        public SheetMetalOptionsControl(IHasUnits hasUnits)
        {
            this.hasUnits = hasUnits;
            InitializeComponent();
        }

        #region Base Class Overrides

        /// <summary>
        /// Sets up the page once the control loads, not in the constructor. The steps run in this
        /// order: fill and bind the controls, set visibility, load colours, build the line style
        /// combos, adjust layout, and finally hide the layer section when the application is
        /// embedded.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // In the designer nothing below runs, so the settings singleton and the bend table
            // database are not touched. Only the designer-built layout is shown.
            if (this.DesignMode)
                return;

            // The three Initialize calls must come before EnableControls. They add the combo items
            // and set each SelectedIndex, and EnableControls casts those indices to enums to
            // choose which boxes are visible.
            InitializeBasicControls();
            InitializeBendReliefControls();
            InitializeDxfExportControls();
            EnableControls();

            // The same object that the line style lines below reach through
            // UserSettings.Default.SheetMetalSettings. It is captured once here for the colour
            // assignments.
            SheetMetalSettings settings = OblaLio.UserSettings.Default.SheetMetalSettings;

            // Each handler is attached before the stored colour is assigned. If the picker raises
            // SelectedColorChanged on assignment, the initial colour then goes through
            // SetColorButtonColor together with its previous-colour field. Every picker below
            // repeats this attach-then-assign order.
            this.baseColorDropDown.SelectedColorChanged += new EventHandler(this.baseColorDropDown_SelectedColorChanged);
            this.baseColorDropDown.SelectedColor = settings.BaseColor;

            this.junctionColorDropDown.SelectedColorChanged += new EventHandler(this.junctionColorDropDown_SelectedColorChanged);
            this.junctionColorDropDown.SelectedColor = settings.JunctionColor;

            this.edgeReliefColorDropDown.SelectedColorChanged += new EventHandler(this.edgeReliefColorDropDown_SelectedColorChanged);
            this.edgeReliefColorDropDown.SelectedColor = settings.EdgeReliefColor;

            this.cornerReliefColorDropDown.SelectedColorChanged += new EventHandler(this.cornerReliefColorDropDown_SelectedColorChanged);
            this.cornerReliefColorDropDown.SelectedColor = settings.CornerReliefColor;

            this.joggleColorDropDown.SelectedColorChanged += new EventHandler(this.joggleColorDropDown_SelectedColorChanged);
            this.joggleColorDropDown.SelectedColor = settings.JoggleColor;

            this.formColorDropDown.SelectedColorChanged += new EventHandler(this.formColorDropDown_SelectedColorChanged);
            this.formColorDropDown.SelectedColor = settings.FormColor;

            this.notchColorDropDown.SelectedColorChanged += new EventHandler(this.notchColorDropDown_SelectedColorChanged);
            this.notchColorDropDown.SelectedColor = settings.NotchColor;

            this.beadColorDropDown.SelectedColorChanged += new EventHandler(this.beadColorDropDown_SelectedColorChanged);
            this.beadColorDropDown.SelectedColor = settings.BeadColor;

            this.hemColorDropDown.SelectedColorChanged += new EventHandler(this.hemColorDropDown_SelectedColorChanged);
            this.hemColorDropDown.SelectedColor = settings.HemColor;

            this.gussetColorDropDown.SelectedColorChanged += new EventHandler(this.gussetColorDropDown_SelectedColorChanged);
            this.gussetColorDropDown.SelectedColor = settings.GussetColor;

            this.tabColorDropDown.SelectedColorChanged += new EventHandler(this.tabColorDropDown_SelectedColorChanged);
            this.tabColorDropDown.SelectedColor = settings.TabColor;

            this.hingeColorDropDown.SelectedColorChanged += new EventHandler(this.hingeColorDropDown_SelectedColorChanged);
            this.hingeColorDropDown.SelectedColor = settings.HingeColor;

            this.miterColorDropDown.SelectedColorChanged += new EventHandler(this.miterColorDropDown_SelectedColorChanged);
            this.miterColorDropDown.SelectedColor = settings.MiterColor;

            this.panelBendColorDropDown.SelectedColorChanged += new EventHandler(this.panelBendColorDropDown_SelectedColorChanged);
            this.panelBendColorDropDown.SelectedColor = settings.PanelBendColor;

            // Layer colours come from the Color member of each layer settings object, not from a
            // flat colour property like the material colours above.
            this.bendUpLayerColorDropDown.SelectedColorChanged += new EventHandler(this.bendUpColorDropDown_SelectedColorChanged);
            this.bendUpLayerColorDropDown.SelectedColor = settings.LayerBendLinesUp.Color;

            this.bendDownLayerColorDropDown.SelectedColorChanged += new EventHandler(this.bendDownColorDropDown_SelectedColorChanged);
            this.bendDownLayerColorDropDown.SelectedColor = settings.LayerBendLinesDown.Color;

            this.bendDimensionsLayerColorDropDown.SelectedColorChanged += new EventHandler(this.bendDimensionsLayerColorDropDown_SelectedColorChanged);
            this.bendDimensionsLayerColorDropDown.SelectedColor = settings.LayerBendText.Color;

            this.overallDimensionsLayerColorDropDown.SelectedColorChanged += new EventHandler(this.overallDimensionsLayerColorDropDown_SelectedColorChanged);
            this.overallDimensionsLayerColorDropDown.SelectedColor = settings.LayerDimensions.Color;

            this.formsLayerColorDropDown.SelectedColorChanged += new EventHandler(this.formsLayerColorDropDown_SelectedColorChanged);
            this.formsLayerColorDropDown.SelectedColor = settings.LayerForms.Color;

            // The line style combos are built here around the designer's empty ItemPanels.
            // SaveChanges reads their Type, so it depends on OnLoad having run first.
            this.bendUpLayerLineStyleCombo = new LayerLineStyleCombo(this.bendUpLayerLineStylePanel);
            this.bendUpLayerLineStyleCombo.Type = UserSettings.Default.SheetMetalSettings.LayerBendLinesUp.LineStyleType;

            this.bendDownLayerLineStyleCombo = new LayerLineStyleCombo(this.bendDownLayerLineStylePanel);
            this.bendDownLayerLineStyleCombo.Type = UserSettings.Default.SheetMetalSettings.LayerBendLinesDown.LineStyleType;

            this.formsLayerLineStyleCombo = new LayerLineStyleCombo(this.formsLayerLineStylePanel);
            this.formsLayerLineStyleCombo.Type = UserSettings.Default.SheetMetalSettings.LayerForms.LineStyleType;

            // The markers layer has a colour picker but no line style combo, unlike the bend up,
            // bend down and forms layers.
            this.markersLayerColorDropDown.SelectedColorChanged += new EventHandler(this.markersLayerColorDropDown_SelectedColorChanged);
            this.markersLayerColorDropDown.SelectedColor = settings.LayerMarkers.Color;

            // Layout runs only after every combo has its items and selection, so any sizing done
            // inside FormHelper sees the final contents.
            AdjustControlLocation();
            DisableControlsIfNecessary();

            // When embedded, the whole layer section is hidden: header panel, labels, colour
            // panels and line style panels. The hidden pickers and combos still hold the values
            // loaded above, and SaveChanges still writes them back.
            if (ApplicationHelper.Instance.IsEmbedded)
            {
                this.panelEx5.Visible = this.bendUpLayerLabel.Visible =
                    this.bendUpLayerColorPanel.Visible = this.bendUpLayerLineStylePanel.Visible =
                    this.bendDownLayerLabel.Visible = this.bendDownLayerColorPanel.Visible =
                    this.bendDownLayerLineStylePanel.Visible = this.bendDimensionsLayerLabel.Visible =
                    this.bendDimensionsLayerColorPanel.Visible = this.formsLayerLabel.Visible =
                    this.formsLayerColorPanel.Visible = this.formsLayerLineStylePanel.Visible =
                    this.overallDimensionsLayerLabel.Visible = this.overallDimensionLayerColorPanel.Visible =
                    this.bendDimensionsLayerColorPanel.Visible = this.markersLayerLabel.Visible =
                    this.markersLayerColorPanel.Visible = false;
            }
        }

        // Move controls over (of box) if they are cut off
        private void AdjustControlLocation()
        {
            // Create lists of controls that are linked together
            Control[] leftBreakoutColumnLabels = {
                    thicknessLabel,
                    bendTableLabel,
                    bendRadiusLabel,
                    kFactorTypeLabel,
                    kFactorLabel,
                    splitFaceGapLabel,
                    junctionGapLabel,
                    junctionOverlapLabel,
                    bendAnnotationsLabel
                };
            // The left column's nine labels and nine input controls are handed to FormHelper as
            // one group with a 20-pixel gap.
            Control[] leftBreakoutColumnBoxes = {
                    thicknessTextBox,
                    bendTableComboBox,
                    kFactorTypeComboBox,
                    kFactorTextBox,
                    bendRadiusValueTypeComboBox,
                    splitFaceGapTypeComboBox,
                    junctionGapTypeComboBox,
                    junctionOverlapTextBox,
                    bendAnnotationsComboBox
                };

            // Reset "break outs" for group of labels / boxes on left side if we need to
            FormHelper.MoveControlsToRightIfNeeded(leftBreakoutColumnLabels, leftBreakoutColumnBoxes, 20);

            // bendRadiusValueTypeComboBox has two associated boxes that we don't want breaking out from under it
            FormHelper.PositionControlToRight(bendRadiusValueTypeComboBox, bendRadiusAbsoluteTextBox, 5);
            // This runs after the column move, so both value boxes follow the combo's final
            // position. The ratio box and the absolute box get the same spot because
            // SetValueVisibility shows at most one of them at a time.
            FormHelper.PositionControlToRight(bendRadiusValueTypeComboBox, bendRadiusRatioTextBox, 5);

            // Create lists of controls that are linked together
            Control[] rightBreakoutColumnLabels =
                {
                    bendReliefTypeLabel,
                    bendReliefWidthLabel,
                    bendReliefDepthLabel,
                    cornerReliefTypeLabel,
                    cornerReliefDepthLabel,
                    cornerReliefDefaultLabel1,
                    cornerReliefDefaultLabel2
                };
            // The right column covers both the bend relief group box and the corner relief group
            // box, including the two corner relief default text boxes that stand in for diameter,
            // width or height.
            Control[] rightBreakoutColumnBoxes =
                {
                    bendReliefTypeComboBox,
                    bendReliefWidthTypeComboBox,
                    bendReliefDepthTypeComboBox,
                    cornerReliefTypeComboBox,
                    cornerReliefDepthTypeComboBox,
                    cornerReliefDefaultText1,
                    cornerReliefDefaultText2
                };

            // Reset "break outs" for group of labels / boxes on right side if we need to
            FormHelper.MoveControlsToRightIfNeeded(rightBreakoutColumnLabels, rightBreakoutColumnBoxes, 20);

            // bendReliefWidthTypeComboBox, bendReliefDepthTypeComboBox and cornerReliefDepthTypeComboBox
            // have two associated boxes that we don't want breaking out from under them
            FormHelper.PositionControlToRight(bendReliefWidthTypeComboBox, absoluteWidthTextBox, 5);
            // Same pairing as for the bend radius: both width boxes share one place to the right
            // of their type combo. This must follow the column move above.
            FormHelper.PositionControlToRight(bendReliefWidthTypeComboBox, ratioWidthTextBox, 5);

            FormHelper.PositionControlToRight(bendReliefDepthTypeComboBox, absoluteDepthTextBox, 5);
            FormHelper.PositionControlToRight(bendReliefDepthTypeComboBox, ratioDepthTextBox, 5);

            // The split face gap and junction gap combos were moved with the left column, so their
            // boxes are placed only after both column moves are done.
            FormHelper.PositionControlToRight(splitFaceGapTypeComboBox, splitFaceGapAbsoluteTextBox, 5);
            FormHelper.PositionControlToRight(splitFaceGapTypeComboBox, splitFaceGapRatioTextBox, 5);

            FormHelper.PositionControlToRight(junctionGapTypeComboBox, junctionGapAbsoluteTextBox, 5);
            FormHelper.PositionControlToRight(junctionGapTypeComboBox, junctionGapRatioTextBox, 5);

            // The corner relief depth boxes follow cornerReliefDepthTypeComboBox even when
            // SetCornerReliefVisibility later hides all three.
            FormHelper.PositionControlToRight(cornerReliefDepthTypeComboBox, cornerReliefDepthAbsoluteTextBox, 5);
            FormHelper.PositionControlToRight(cornerReliefDepthTypeComboBox, cornerReliefDepthRatioTextBox, 5);

            // A group of one: the DXF rounding label and its type combo, gap 20, followed by the
            // usual placement of its ratio and absolute boxes.
            Control[] dxfExportCheckBoxLabel = { dxfRoundRadiusLabel };
            Control[] dxfExportCheckBoxes = { dxfRoundRadiusTypeComboBox };
            FormHelper.MoveControlsToRightIfNeeded(dxfExportCheckBoxLabel, dxfExportCheckBoxes, 20);

            FormHelper.PositionControlToRight(dxfRoundRadiusTypeComboBox, dxfRoundRadiusAbsoluteTextBox, 5);
            FormHelper.PositionControlToRight(dxfRoundRadiusTypeComboBox, dxfRoundRadiusRatioTextBox, 5);

            // Create lists of controls that are linked together
            Control[] MaterialColorLabels =
                {
                    baseColorLabel,
                    junctionColorLabel,
                    joggleColorLabel,
                    edgeReliefColorLabel,
                    cornerReliefColorLabel,
                    tabColorLabel,
                    miterColorLabel
                };
            // The first material colour column has seven labels and seven colour panels. Each
            // panel holds one ColorPickerDropDown.
            Control[] MaterialColorBoxes =
                {
                    baseColorPanel,
                    junctionColorPanel,
                    joggleColorPanel,
                    edgeReliefColorPanel,
                    cornerReliefColorPanel,
                    tabColorPanel,
                    miterColorPanel
                };
            // The second material colour column, for the seven remaining material colours.
            // Together with the first column this covers the 14 colours that
            // resetColorsButton_Click restores.
            Control[] MaterialColorLabels2 =
                {
                    formColorLabel,
                    beadColorLabel,
                    notchColorLabel,
                    hemColorLabel,
                    gussetColorLabel,
                    hingeColorLabel,
                    panelBendColorLabel
                };
            Control[] MaterialColorBoxes2 =
                {
                    formColorPanel,
                    beadColorPanel,
                    notchColorPanel,
                    hemColorPanel,
                    gussetColorPanel,
                    hingeColorPanel,
                    panelBendColorPanel
                };

            // Reset "break outs" for group of labels / boxes on left side if we need to
            FormHelper.PositionControlsToRight(MaterialColorLabels, MaterialColorBoxes, 5);
            // The first column's colour panels serve as the left-hand reference for the second
            // column's labels. So this call must come after the first column is placed and before
            // the second column's panels are placed next to their labels.
            FormHelper.MoveControlsToRightIfNeeded(MaterialColorBoxes, MaterialColorLabels2, 5);
            FormHelper.PositionControlsToRight(MaterialColorLabels2, MaterialColorBoxes2, 5);

            // Create lists of controls that are linked together
            Control[] LayerDetailsColourLabels =
                {
                    bendUpLayerLabel,
                    bendDownLayerLabel,
                    bendDimensionsLayerLabel,
                    overallDimensionsLayerLabel,
                    formsLayerLabel,
                    markersLayerLabel
                };
            Control[] LayerDetailsColourPanels =
                {
                    bendUpLayerColorPanel,
                    bendDownLayerColorPanel,
                    bendDimensionsLayerColorPanel,
                    overallDimensionLayerColorPanel,
                    formsLayerColorPanel,
                    markersLayerColorPanel
                };

            // The six layer labels and their colour panels are placed with a 5-pixel gap, the same
            // as the material colours.
            FormHelper.PositionControlsToRight(LayerDetailsColourLabels, LayerDetailsColourPanels, 5);

            // Move the larger line style panels over a little bit.  Can't control resize
            // of panel holding layer label and colour.
            Control[] layerLineStyleLabel =
                {
                    bendUpLayerColorPanel,
                    bendDownLayerColorPanel,
                    bendDimensionsLayerColorPanel
                };
            // The three line style panels are placed to the right of the colour panels listed
            // above, in array order.
            Control[] layerLineStyleBox =
                {
                    bendUpLayerLineStylePanel,
                    bendDownLayerLineStylePanel,
                    formsLayerLineStylePanel
                };
            // Placement first, then a further 30-pixel shift. Each line style panel ends up 5 + 30
            // pixels beyond the reference it was placed against.
            FormHelper.PositionControlsToRight(layerLineStyleLabel, layerLineStyleBox, 5);

            foreach (Control c in layerLineStyleBox)
            {
                c.Left = c.Left + 30;
            }
        }

        /// <summary>
        /// Initialize the controls to the correct values
        /// </summary>
        private void InitializeBasicControls()
        {
            // Initialize(this) gives the box this control as its INumericTextBoxInfo, which
            // supplies the units from hasUnits and errorProvider1 for validation messages.
            this.thicknessTextBox.Initialize(this);
            // The designer leaves ValidationTest at None, and this overrides it. A thickness of
            // zero is rejected while, for example, 1.5 passes.
            this.thicknessTextBox.ValidationTest = LengthNumericTextBox.ValidationTests.Positive;
            // The binding names the settings property as a string. Renaming DefaultThickness
            // without updating this text breaks the binding at run time, not at compile time.
            this.thicknessTextBox.DataBindings.Add("NumericValue", UserSettings.Default.SheetMetalSettings, "DefaultThickness");

            // The stored name picks the initial entry. A missing or unknown name falls back to the
            // leading None entry.
            InitializeBendTableCombo(this.bendTableComboBox, UserSettings.Default.SheetMetalSettings.DefaultBendTable);

            InitializeKFactorTypeCombo(this.kFactorTypeComboBox, UserSettings.Default.SheetMetalSettings.DefaultKFactorType);
            this.kFactorTextBox.Initialize(this);
            // Both ends are excluded: 0 and 1 fail validation, while, for example, 0.44 passes.
            this.kFactorTextBox.ValidationTest = NumericTextBox.ValidationTests.Range0To1Exclusive;
            this.kFactorTextBox.DataBindings.Add("NumericValue", UserSettings.Default.SheetMetalSettings, "DefaultKFactor");

            // The value type combo only decides which of the two radius boxes is visible. Both
            // boxes stay bound, so both stored values are kept whichever one is shown.
            InitializeValueTypeCombo(this.bendRadiusValueTypeComboBox, UserSettings.Default.SheetMetalSettings.DefaultInnerBendRadiusValueType);
            InitializeBendAnnotationsCombo(this.bendAnnotationsComboBox, UserSettings.Default.SheetMetalSettings.BendAnnotations);
            this.bendRadiusRatioTextBox.Initialize(this);
            // NonNegative allows 0, so a zero ratio is accepted, while Positive on the thickness
            // box would reject it.
            this.bendRadiusRatioTextBox.ValidationTest = NumericTextBox.ValidationTests.NonNegative;
            this.bendRadiusRatioTextBox.DataBindings.Add("NumericValue", UserSettings.Default.SheetMetalSettings, "DefaultInnerBendRadiusRatio");
            this.bendRadiusAbsoluteTextBox.Initialize(this);
            this.bendRadiusAbsoluteTextBox.ValidationTest = LengthNumericTextBox.ValidationTests.NonNegative;
            this.bendRadiusAbsoluteTextBox.DataBindings.Add("NumericValue", UserSettings.Default.SheetMetalSettings, "DefaultInnerBendRadius");

            // Bound by property name like the numeric boxes. The CheckedChanged handler only
            // refreshes visibility and does not write the value itself.
            this.unfoldedTrimBendLinesToPartOutlineCheckBox.DataBindings.Add("Checked", UserSettings.Default.SheetMetalSettings, "TrimBendLinesUnfolded");
        }

        private void InitializeBendReliefControls()
        {
            // Each enum value goes through ConvertBendReliefEnumFromSettings before the converter
            // turns it into display text. Items are added in Enum.GetValues order.
            SheetMetalBendReliefTypeConverter converter = new SheetMetalBendReliefTypeConverter();
            foreach (SheetMetalSettings.BendReliefType reliefType in Enum.GetValues(typeof(SheetMetalSettings.BendReliefType)))
            {
                this.bendReliefTypeComboBox.Items.Add(converter.ConvertToString(reliefType.ConvertBendReliefEnumFromSettings()));
            }

            // The stored enum value is used directly as the list index. This holds only while
            // BendReliefType values run 0, 1, 2 and so on in declaration order, matching the items
            // added above.
            this.bendReliefTypeComboBox.SelectedIndex = (int)UserSettings.Default.SheetMetalSettings.DefaultBendReliefType;

            // Width and depth each have their own value type combo and a ratio/absolute pair of
            // bound boxes. All four boxes stay bound whichever one is visible.
            InitializeValueTypeCombo(this.bendReliefWidthTypeComboBox, UserSettings.Default.SheetMetalSettings.DefaultBendReliefWidthValueType);
            this.ratioWidthTextBox.Initialize(this);
            this.ratioWidthTextBox.ValidationTest = NumericTextBox.ValidationTests.NonNegative;
            this.ratioWidthTextBox.DataBindings.Add("NumericValue", UserSettings.Default.SheetMetalSettings, "DefaultBendReliefRatioWidth");

            this.absoluteWidthTextBox.Initialize(this);
            this.absoluteWidthTextBox.ValidationTest = LengthNumericTextBox.ValidationTests.NonNegative;
            this.absoluteWidthTextBox.DataBindings.Add("NumericValue", UserSettings.Default.SheetMetalSettings, "DefaultBendReliefAbsoluteWidth");

            InitializeValueTypeCombo(this.bendReliefDepthTypeComboBox, UserSettings.Default.SheetMetalSettings.DefaultBendReliefDepthValueType);
            this.ratioDepthTextBox.Initialize(this);
            this.ratioDepthTextBox.ValidationTest = NumericTextBox.ValidationTests.NonNegative;
            this.ratioDepthTextBox.DataBindings.Add("NumericValue", UserSettings.Default.SheetMetalSettings, "DefaultBendReliefRatioDepth");

            this.absoluteDepthTextBox.Initialize(this);
            this.absoluteDepthTextBox.ValidationTest = LengthNumericTextBox.ValidationTests.NonNegative;
            this.absoluteDepthTextBox.DataBindings.Add("NumericValue", UserSettings.Default.SheetMetalSettings, "DefaultBendReliefAbsoluteDepth");

            // The split face gap boxes are bound to the DefaultFaceRip settings properties.
            InitializeValueTypeCombo(this.splitFaceGapTypeComboBox, UserSettings.Default.SheetMetalSettings.DefaultFaceRipWidthValueType);
            this.splitFaceGapRatioTextBox.Initialize(this);
            this.splitFaceGapRatioTextBox.ValidationTest = NumericTextBox.ValidationTests.NonNegative;
            this.splitFaceGapRatioTextBox.DataBindings.Add("NumericValue", UserSettings.Default.SheetMetalSettings, "DefaultFaceRipRatioWidth");

            this.splitFaceGapAbsoluteTextBox.Initialize(this);
            this.splitFaceGapAbsoluteTextBox.ValidationTest = LengthNumericTextBox.ValidationTests.NonNegative;
            this.splitFaceGapAbsoluteTextBox.DataBindings.Add("NumericValue", UserSettings.Default.SheetMetalSettings, "DefaultFaceRipAbsoluteWidth");


            // The junction gap boxes are bound to the DefaultWallClearance settings properties.
            InitializeValueTypeCombo(this.junctionGapTypeComboBox, UserSettings.Default.SheetMetalSettings.DefaultWallClearanceValueType);
            this.junctionGapRatioTextBox.Initialize(this);
            this.junctionGapRatioTextBox.ValidationTest = NumericTextBox.ValidationTests.NonNegative;
            this.junctionGapRatioTextBox.DataBindings.Add("NumericValue", UserSettings.Default.SheetMetalSettings, "DefaultWallClearanceRatio");

            this.junctionGapAbsoluteTextBox.Initialize(this);
            this.junctionGapAbsoluteTextBox.ValidationTest = LengthNumericTextBox.ValidationTests.NonNegative;
            this.junctionGapAbsoluteTextBox.DataBindings.Add("NumericValue", UserSettings.Default.SheetMetalSettings, "DefaultWallClearanceAbsolute");

            // These two boxes are not data-bound. SetCornerReliefTextBoxes fills them and
            // SaveCornerBendReliefChanges reads them back, because each one can stand for a
            // different setting depending on the relief type. AllowEmpty lets a blank box mean no
            // default, which is stored as null.
            this.cornerReliefDefaultText1.Initialize(this);
            this.cornerReliefDefaultText1.AllowEmpty = true;
            // Cue text shows while the box is empty, which is the state used to represent a null
            // default.
            this.cornerReliefDefaultText1.Cue = OblaLio.Properties.Resources.SmtCornerReliefDefaultValueCueText;
            this.cornerReliefDefaultText1.ValidationTest = LengthNumericTextBox.ValidationTests.NonNegative;

            this.cornerReliefDefaultText2.Initialize(this);
            this.cornerReliefDefaultText2.AllowEmpty = true;
            this.cornerReliefDefaultText2.Cue = OblaLio.Properties.Resources.SmtCornerReliefDefaultValueCueText;
            this.cornerReliefDefaultText2.ValidationTest = LengthNumericTextBox.ValidationTests.NonNegative;


            // Corner relief types are listed the same way as bend relief types, except that one
            // type is never offered.
            SheetMetalCornerReliefTypeConverter converter2 = new SheetMetalCornerReliefTypeConverter();
            foreach (SheetMetalSettings.CornerReliefType reliefType in Enum.GetValues(typeof(SheetMetalSettings.CornerReliefType)))
            {
                // ReliefWithDefault is skipped, so the list has one entry fewer than the enum.
                // Indices after the point where it would sit no longer equal enum values.
                if (reliefType != SheetMetalSettings.CornerReliefType.ReliefWithDefault)
                {
                    this.cornerReliefTypeComboBox.Items.Add(converter2.ConvertToString(reliefType.ConvertCornerReliefEnumFromSettings()));
                }
            }

            // The stored type is used directly as the index, like the bend relief combo. Setting
            // it raises SelectedIndexChanged, which runs SetCornerReliefVisibility.
            this.cornerReliefTypeComboBox.SelectedIndex = (int)UserSettings.Default.SheetMetalSettings.DefaultCornerReliefType;

            InitializeValueTypeCombo(this.cornerReliefDepthTypeComboBox, UserSettings.Default.SheetMetalSettings.DefaultCornerReliefDepthValueType);
            this.cornerReliefDepthRatioTextBox.Initialize(this);
            this.cornerReliefDepthRatioTextBox.ValidationTest = NumericTextBox.ValidationTests.NonNegative;
            this.cornerReliefDepthRatioTextBox.DataBindings.Add("NumericValue", UserSettings.Default.SheetMetalSettings, "DefaultCornerReliefRatioDepth");

            this.cornerReliefDepthAbsoluteTextBox.Initialize(this);
            this.cornerReliefDepthAbsoluteTextBox.ValidationTest = LengthNumericTextBox.ValidationTests.NonNegative;
            this.cornerReliefDepthAbsoluteTextBox.DataBindings.Add("NumericValue", UserSettings.Default.SheetMetalSettings, "DefaultCornerReliefAbsoluteDepth");

            // Bound check box. Its CheckedChanged handler only calls EnableControls.
            this.corners2DCheckBox.DataBindings.Add("Checked", UserSettings.Default.SheetMetalSettings, "Create2DCorners");

            // No ValidationTest is set for the overlap box, so it keeps whatever default
            // PercentNumericTextBox has.
            this.junctionOverlapTextBox.Initialize(this);

            this.junctionOverlapTextBox.DataBindings.Add("NumericValue", UserSettings.Default.SheetMetalSettings, "DefaultJunctionOverlap");
        }

        /// <summary>
        /// Maps a corner relief type to the default-size boxes it needs. Diameter is never combined
        /// with width or height. Width and height appear together only for Slot90ExternalRelief and
        /// Slot90InternalRelief, and width alone only for TearRelief and
        /// Slot90PartialAcrossBendsRelief. Any other type, including Miter and ReliefWithDefault,
        /// leaves all three false.
        /// </summary>
        private void GetCornerReliefTextBoxVisibility(SheetMetalSettings.CornerReliefType reliefType, out bool diameterVisible, out bool widthVisible, out bool heightVisible)
        {
            widthVisible = false;
            heightVisible = false;
            diameterVisible = false;
            switch (reliefType)
            {
                // For example, CircleRelief sets only diameterVisible, so SetCornerReliefTextBoxes
                // relabels box 1 as diameter and hides box 2.
                case SheetMetalSettings.CornerReliefType.CircleRelief:
                    diameterVisible = true;
                    break;
                case SheetMetalSettings.CornerReliefType.TearRelief:
                    widthVisible = true;
                    break;
                case SheetMetalSettings.CornerReliefType.Slot180Relief:
                    diameterVisible = true;
                    break;
                case SheetMetalSettings.CornerReliefType.Slot90ExternalRelief:
                    widthVisible = true;
                    heightVisible = true;
                    break;
                case SheetMetalSettings.CornerReliefType.Slot90InternalRelief:
                    widthVisible = true;
                    heightVisible = true;
                    break;
                case SheetMetalSettings.CornerReliefType.Slot90PartialOnSideRelief:
                    diameterVisible = true;
                    break;
                case SheetMetalSettings.CornerReliefType.Slot90PartialAcrossBendsRelief:
                    widthVisible = true;
                    break;
                case SheetMetalSettings.CornerReliefType.Slot90FromFlatEdgeRelief:
                    diameterVisible = true;
                    break;
                case SheetMetalSettings.CornerReliefType.Slot90FromFlatAcrossBendsRelief:
                    diameterVisible = true;
                    break;
                case SheetMetalSettings.CornerReliefType.RoundRelief:
                    diameterVisible = true;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Shows and labels the two corner relief default boxes for the selected type and loads
        /// their values from the settings. Box 1 does double duty: it holds either the diameter or
        /// the width, with its label text swapped to match.
        /// </summary>
        private void SetCornerReliefTextBoxes()
        {
            bool diameterVisible, widthVisible, heightVisible;

            // The combo index is cast straight to CornerReliefType. The visibility chosen
            // therefore assumes list positions line up with enum values.
            GetCornerReliefTextBoxVisibility((SheetMetalSettings.CornerReliefType)cornerReliefTypeComboBox.SelectedIndex,
                out diameterVisible, out widthVisible, out heightVisible);

            if (diameterVisible)
            {
                this.cornerReliefDefaultLabel1.Text = OblaLio.Properties.Resources.SmtCornerReliefDiameterLabel;
                this.cornerReliefDefaultLabel1.Visible = true;
                this.cornerReliefDefaultText1.Visible = true;

                this.cornerReliefDefaultLabel2.Visible = false;
                this.cornerReliefDefaultText2.Visible = false;

                // The box is reloaded from the stored setting, not from what was typed before.
                // Switching the type combo back and forth discards unsaved text. A null setting
                // shows as an empty box with its cue.
                double? diameter = UserSettings.Default.SheetMetalSettings.DefaultCornerReliefDiameter;
                if (diameter.HasValue)
                    this.cornerReliefDefaultText1.NumericValue = diameter.Value;
                else
                    this.cornerReliefDefaultText1.IsEmpty = true;
            }
            else
            {
                // Without a diameter, each label/box pair is shown only when its dimension
                // applies. A type with no dimensions hides both pairs.
                this.cornerReliefDefaultLabel1.Visible = widthVisible;
                this.cornerReliefDefaultText1.Visible = widthVisible;
                this.cornerReliefDefaultLabel2.Visible = heightVisible;
                this.cornerReliefDefaultText2.Visible = heightVisible;

                // Width uses box 1 and label 1, the same pair the diameter branch uses.
                if (widthVisible)
                {
                    this.cornerReliefDefaultLabel1.Text = OblaLio.Properties.Resources.SmtCornerReliefWidthLabel;
                    double? width = UserSettings.Default.SheetMetalSettings.DefaultCornerReliefWidth;
                    if (width.HasValue)
                        this.cornerReliefDefaultText1.NumericValue = width.Value;
                    else
                        this.cornerReliefDefaultText1.IsEmpty = true;
                }

                // Height always uses box 2. It is shown only together with width, per
                // GetCornerReliefTextBoxVisibility.
                if (heightVisible)
                {
                    this.cornerReliefDefaultLabel2.Text = OblaLio.Properties.Resources.SmtCornerReliefHeightLabel;
                    double? height = UserSettings.Default.SheetMetalSettings.DefaultCornerReliefHeight;
                    if (height.HasValue)
                        this.cornerReliefDefaultText2.NumericValue = height.Value;
                    else
                        this.cornerReliefDefaultText2.IsEmpty = true;
                }
            }
        }

        /// <summary>
        /// Writes the corner relief defaults from the two text boxes, choosing the settings by the
        /// same type-to-visibility mapping used when filling them. Settings that do not apply to
        /// the selected type are cleared to null, so only the dimensions of the current type
        /// survive a save.
        /// </summary>
        private void SaveCornerBendReliefChanges()
        {
            bool diameterVisible, widthVisible, heightVisible;

            GetCornerReliefTextBoxVisibility((SheetMetalSettings.CornerReliefType)cornerReliefTypeComboBox.SelectedIndex,
                out diameterVisible, out widthVisible, out heightVisible);

            if (diameterVisible)
            {
                // The raw Text is parsed here instead of NumericValue, because an empty box must
                // become null rather than a number.
                string diamStr = this.cornerReliefDefaultText1.Text;
                if (string.IsNullOrEmpty(diamStr))
                {
                    UserSettings.Default.SheetMetalSettings.DefaultCornerReliefDiameter = null;
                }
                else
                {
                    double diameter;
                    // The text is parsed in Units.Default. If parsing fails, the setting is left
                    // as it was, not cleared. For example, diameter text "abc" keeps the previous
                    // diameter, while "" sets it to null.
                    if (Length.Parse(diamStr, Units.Default, out diameter))
                        UserSettings.Default.SheetMetalSettings.DefaultCornerReliefDiameter = diameter;
                }
                // A diameter-based type has no width or height, so those two are nulled.
                UserSettings.Default.SheetMetalSettings.DefaultCornerReliefWidth = null;
                UserSettings.Default.SheetMetalSettings.DefaultCornerReliefHeight = null;
            }
            else
            {
                // The branch without a diameter always clears the diameter, even when neither
                // width nor height applies.
                UserSettings.Default.SheetMetalSettings.DefaultCornerReliefDiameter = null;

                if (widthVisible)
                {
                    string widthStr = this.cornerReliefDefaultText1.Text;
                    if (string.IsNullOrEmpty(widthStr))
                    {
                        UserSettings.Default.SheetMetalSettings.DefaultCornerReliefWidth = null;
                    }
                    else
                    {
                        double width;
                        if (Length.Parse(widthStr, Units.Default, out width))
                            UserSettings.Default.SheetMetalSettings.DefaultCornerReliefWidth = width;
                    }
                }
                else
                    UserSettings.Default.SheetMetalSettings.DefaultCornerReliefWidth = null;

                if (heightVisible)
                {
                    string heightStr = this.cornerReliefDefaultText2.Text;
                    if (string.IsNullOrEmpty(heightStr))
                    {
                        UserSettings.Default.SheetMetalSettings.DefaultCornerReliefHeight = null;
                    }
                    else
                    {
                        double height;
                        if (Length.Parse(heightStr, Units.Default, out height))
                            UserSettings.Default.SheetMetalSettings.DefaultCornerReliefHeight = height;
                    }
                }
                else
                    UserSettings.Default.SheetMetalSettings.DefaultCornerReliefHeight = null;
            }
        }

        /// <summary>
        /// Binds the DXF export settings. The absolute rounding radius must be greater than zero,
        /// while the ratio may be zero.
        /// </summary>
        private void InitializeDxfExportControls()
        {
            this.dxfRoundCornersCheckBox.DataBindings.Add("Checked", UserSettings.Default.SheetMetalSettings, "AutoRoundDXF");
            this.dxfRoundRadiusRatioTextBox.Initialize(this);
            this.dxfRoundRadiusRatioTextBox.ValidationTest = NumericTextBox.ValidationTests.NonNegative;
            this.dxfRoundRadiusRatioTextBox.DataBindings.Add("NumericValue", UserSettings.Default.SheetMetalSettings, "AutoRoundDXFRadiusRatio");
            this.dxfRoundRadiusAbsoluteTextBox.Initialize(this);
            this.dxfRoundRadiusAbsoluteTextBox.ValidationTest = LengthNumericTextBox.ValidationTests.Positive;
            this.dxfRoundRadiusAbsoluteTextBox.DataBindings.Add("NumericValue", UserSettings.Default.SheetMetalSettings, "AutoRoundDXFRadiusAbsolute");
            // The value type combo is filled after the bindings. EnableControls, called later in
            // OnLoad, reads it to decide which radius box is shown.
            InitializeValueTypeCombo(this.dxfRoundRadiusTypeComboBox, UserSettings.Default.SheetMetalSettings.AutoRoundDXFRadiusValueType);
            this.dxfExportBendExtentLinesCheckBox.DataBindings.Add("Checked", UserSettings.Default.SheetMetalSettings, "ExportBendExtentLinesDXF");
        }

        /// <summary>
        /// Fills a combo with None followed by the bend table names sorted by List.Sort's default
        /// string comparison, then selects the one equal to initialValue. For example, tables "B"
        /// and "A" with initialValue "B" give None, A, B with index 2 selected.
        /// </summary>
        private static void InitializeBendTableCombo(ComboBoxEx comboBox, string initialValue)
        {
            // None is always at index 0, whether or not the tables load. SaveChanges relies on
            // this by treating any index of 0 or less as no table.
            comboBox.Items.Add(Resources.None);

            // If BendTableDB throws BendTableLoadException, the combo keeps only None and no
            // selection is made (SelectedIndex stays -1). SaveChanges then stores null, as it does
            // for None.
            try
            {
                ICollection<BendTable> bendTables = BendTableDB.BendTables;
                List<string> bendTableNames = new List<string>(bendTables.Count);
                foreach (BendTable table in bendTables)
                {
                    bendTableNames.Add(table.Name);
                }
                bendTableNames.Sort();

                int selectionIndex = -1;
                // Counting starts at 1 because index 0 is taken by None.
                int currentIndex = 1;
                foreach (String tableName in bendTableNames)
                {
                    comboBox.Items.Add(tableName);

                    // An exact, case-sensitive match. If names repeat, the last match wins because
                    // later hits overwrite selectionIndex.
                    if (tableName == initialValue)
                        selectionIndex = currentIndex;
                    ++currentIndex;
                }

                // A null or unknown initialValue matches nothing and falls back to None.
                if (selectionIndex == -1)
                    selectionIndex = 0;

                comboBox.SelectedIndex = selectionIndex;
                // Resizing happens only on the success path, after all names are added.
                FormHelper.TryResizeComboToFitValues(comboBox);
            }
            catch (BendTableLoadException)
            {
                // ignore - the options will just be empty
            }
        }

        /// <summary>
        /// Lists the K-factor types in Enum.GetValues order and selects the stored one by its
        /// numeric value. This needs KFactorType values to equal their list positions.
        /// </summary>
        private static void InitializeKFactorTypeCombo(ComboBoxEx comboBox, SheetMetalSettings.KFactorType initialValue)
        {
            KFactorTypeTypeConverter converter = new KFactorTypeTypeConverter();
            foreach (SheetMetalSettings.KFactorType kFactorType in Enum.GetValues(typeof(SheetMetalSettings.KFactorType)))
            {
                comboBox.Items.Add(converter.ConvertToString(kFactorType));
            }
            // SaveChanges reverses this cast, so index and enum value must stay interchangeable.
            comboBox.SelectedIndex = (int)initialValue;
        }

        /// <summary>
        /// Shared by the six ratio/absolute combos. SetValueVisibility later casts the selected
        /// index back to ValueType, which only works while ValueType values match the order in
        /// which the items are added.
        /// </summary>
        private static void InitializeValueTypeCombo(ComboBoxEx comboBox, SheetMetalSettings.ValueType initialValue)
        {
            ValueTypeTypeConverter converter = new ValueTypeTypeConverter();
            foreach (SheetMetalSettings.ValueType ValueType in Enum.GetValues(typeof(SheetMetalSettings.ValueType)))
            {
                comboBox.Items.Add(converter.ConvertToString(ValueType));
            }
            comboBox.SelectedIndex = (int)initialValue;
        }

        /// <summary>
        /// Same pattern for the bend annotation style: items in Enum.GetValues order, with the
        /// stored value used as the index.
        /// </summary>
        private static void InitializeBendAnnotationsCombo(ComboBoxEx comboBox, SheetMetalSettings.BendAnnotationType initialValue)
        {
            BendAnnotationsTypeConverter converter = new BendAnnotationsTypeConverter();
            foreach (SheetMetalSettings.BendAnnotationType BendAnnotationType in Enum.GetValues(typeof(SheetMetalSettings.BendAnnotationType)))
            {
                comboBox.Items.Add(converter.ConvertToString(BendAnnotationType));
            }
            comboBox.SelectedIndex = (int)initialValue;
        }

        /// <summary>
        /// Display text for the two K-factor types. The combo shows these strings, and SaveChanges
        /// maps the index back to the enum.
        /// </summary>
        [CLSCompliant(false)]
        public class KFactorTypeTypeConverter : MappedEnumConverter
        {
            public KFactorTypeTypeConverter()
            {
                AddMapping(SheetMetalSettings.KFactorType.Variable, OblaLio.Properties.Resources.SheetMetalSettingsKFactorVariable);
                AddMapping(SheetMetalSettings.KFactorType.Constant, OblaLio.Properties.Resources.SheetMetalSettingsKFactorConstant);
            }
        }

        /// <summary>
        /// Maps each BendAnnotationType to its resource text. The combo shows these strings in
        /// Enum.GetValues order.
        /// </summary>
        [CLSCompliant(false)]
        public class BendAnnotationsTypeConverter : MappedEnumConverter
        {
            /// <summary>
            /// All five annotation types get a resource string.
            /// </summary>
            public BendAnnotationsTypeConverter()
            {
                AddMapping(SheetMetalSettings.BendAnnotationType.None, OblaLio.Properties.Resources.SheetMetalSettingsBendAnnotationNone);
                AddMapping(SheetMetalSettings.BendAnnotationType.PlusMinusAngle, OblaLio.Properties.Resources.SheetMetalSettingsBendAnnotationPlusMinusAngle);
                AddMapping(SheetMetalSettings.BendAnnotationType.PlusMinusAngleAndRadius, OblaLio.Properties.Resources.SheetMetalSettingsBendAnnotationPlusMinusAngleAndRadius);
                AddMapping(SheetMetalSettings.BendAnnotationType.UpDownAngle, OblaLio.Properties.Resources.SheetMetalSettingsBendAnnotationUpDownAngle);
                AddMapping(SheetMetalSettings.BendAnnotationType.UpDownAngleAndRadius, OblaLio.Properties.Resources.SheetMetalSettingsBendAnnotationUpDownAngleAndRadius);
            }
        }

        /// <summary>
        /// Display text for the two value types. Ratio is labelled with the thickness ratio
        /// resource, so a ratio value is relative to the sheet thickness.
        /// </summary>
        [CLSCompliant(false)]
        public class ValueTypeTypeConverter : MappedEnumConverter
        {
            public ValueTypeTypeConverter()
            {
                AddMapping(SheetMetalSettings.ValueType.AbsoluteValue, OblaLio.Properties.Resources.SheetMetalSettingsAbsoluteValue);
                AddMapping(SheetMetalSettings.ValueType.Ratio, OblaLio.Properties.Resources.SheetMetalSettingsThicknessRatio);
            }
        }

        /// <summary>
        /// Copies combo selections, the corner relief defaults, colours and line styles into the
        /// settings before the base class finishes the save. Data-bound boxes and check boxes are
        /// not written here.
        /// </summary>
        public override bool SaveChanges()
        {
            // Every enum combo is saved by casting SelectedIndex, the reverse of how it was
            // filled.
            UserSettings.Default.SheetMetalSettings.DefaultKFactorType = (SheetMetalSettings.KFactorType)kFactorTypeComboBox.SelectedIndex;

            // An index of 0 (None) or -1 (no tables loaded) both store null. Anything higher
            // stores the displayed table name.
            if (bendTableComboBox.SelectedIndex <= 0)
                UserSettings.Default.SheetMetalSettings.DefaultBendTable = null;
            else
                UserSettings.Default.SheetMetalSettings.DefaultBendTable = bendTableComboBox.SelectedItem.ToString();

            // The bend relief type is saved by index, mirroring how InitializeBendReliefControls
            // selected it.
            UserSettings.Default.SheetMetalSettings.DefaultBendReliefType = (SheetMetalSettings.BendReliefType)this.bendReliefTypeComboBox.SelectedIndex;

            UserSettings.Default.SheetMetalSettings.DefaultInnerBendRadiusValueType = (SheetMetalSettings.ValueType)this.bendRadiusValueTypeComboBox.SelectedIndex;

            UserSettings.Default.SheetMetalSettings.DefaultBendReliefWidthValueType = (SheetMetalSettings.ValueType)this.bendReliefWidthTypeComboBox.SelectedIndex;

            UserSettings.Default.SheetMetalSettings.DefaultBendReliefDepthValueType = (SheetMetalSettings.ValueType)this.bendReliefDepthTypeComboBox.SelectedIndex;

            UserSettings.Default.SheetMetalSettings.DefaultFaceRipWidthValueType = (SheetMetalSettings.ValueType)this.splitFaceGapTypeComboBox.SelectedIndex;

            UserSettings.Default.SheetMetalSettings.DefaultWallClearanceValueType = (SheetMetalSettings.ValueType)this.junctionGapTypeComboBox.SelectedIndex;

            // Corner bend reliefs
            UserSettings.Default.SheetMetalSettings.DefaultCornerReliefType = (SheetMetalSettings.CornerReliefType)this.cornerReliefTypeComboBox.SelectedIndex;
            // The corner relief type must be saved before the check below, which reads it back
            // from the settings.
            UserSettings.Default.SheetMetalSettings.DefaultCornerReliefDepthValueType = (SheetMetalSettings.ValueType)this.cornerReliefDepthTypeComboBox.SelectedIndex;

            // For a Miter type, SaveCornerBendReliefChanges is skipped, so the stored diameter,
            // width and height keep their previous values instead of being nulled.
            if (UserSettings.Default.SheetMetalSettings.DefaultCornerReliefType != SheetMetalSettings.CornerReliefType.Miter)
            {
                SaveCornerBendReliefChanges();
            }

            UserSettings.Default.SheetMetalSettings.AutoRoundDXFRadiusValueType = (SheetMetalSettings.ValueType)this.dxfRoundRadiusTypeComboBox.SelectedIndex;

            UserSettings.Default.SheetMetalSettings.BendAnnotations = (SheetMetalSettings.BendAnnotationType)this.bendAnnotationsComboBox.SelectedIndex;

            // Each picker's current colour is written back, including any defaults applied by the
            // reset button.
            SheetMetalSettings settings = OblaLio.UserSettings.Default.SheetMetalSettings;
            settings.BaseColor = this.baseColorDropDown.SelectedColor;
            settings.JunctionColor = this.junctionColorDropDown.SelectedColor;
            settings.EdgeReliefColor = this.edgeReliefColorDropDown.SelectedColor;
            settings.CornerReliefColor = this.cornerReliefColorDropDown.SelectedColor;
            settings.JoggleColor = this.joggleColorDropDown.SelectedColor;
            settings.FormColor = this.formColorDropDown.SelectedColor;
            settings.NotchColor = this.notchColorDropDown.SelectedColor;
            settings.BeadColor = this.beadColorDropDown.SelectedColor;
            settings.HemColor = this.hemColorDropDown.SelectedColor;
            settings.GussetColor = this.gussetColorDropDown.SelectedColor;
            settings.TabColor = this.tabColorDropDown.SelectedColor;
            settings.HingeColor = this.hingeColorDropDown.SelectedColor;
            settings.MiterColor = this.miterColorDropDown.SelectedColor;
            settings.PanelBendColor = this.panelBendColorDropDown.SelectedColor;

            // Layer colours are saved even when the layer section is hidden in embedded mode.
            // Those pickers still hold the values loaded in OnLoad.
            settings.LayerBendLinesUp.Color = this.bendUpLayerColorDropDown.SelectedColor;
            settings.LayerBendLinesDown.Color = this.bendDownLayerColorDropDown.SelectedColor;
            settings.LayerBendText.Color = this.bendDimensionsLayerColorDropDown.SelectedColor;
            settings.LayerDimensions.Color = this.overallDimensionsLayerColorDropDown.SelectedColor;
            settings.LayerForms.Color = this.formsLayerColorDropDown.SelectedColor;

            // These lines need the combos built in OnLoad; before OnLoad they would be null.
            settings.LayerBendLinesUp.LineStyleType = this.bendUpLayerLineStyleCombo.Type;
            settings.LayerBendLinesDown.LineStyleType = this.bendDownLayerLineStyleCombo.Type;
            settings.LayerForms.LineStyleType = this.formsLayerLineStyleCombo.Type;
            settings.LayerMarkers.Color = this.markersLayerColorDropDown.SelectedColor;

            // The base class result becomes the return value.
            return base.SaveChanges();
        }

        /// <summary>
        /// Every time the page becomes visible, the units are refreshed so length boxes reflect a
        /// unit change made elsewhere while the page was hidden.
        /// </summary>
        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            if (this.Visible)
                RefreshUnits();
        }
        #endregion

        #region Color controlltion methods

        /// <summary>
        /// Each colour handler passes its picker, its own previous-colour field by ref and the new
        /// colour to SetColorButtonColor. The twenty handlers differ only in which picker and field
        /// they use.
        /// </summary>
        private void baseColorDropDown_SelectedColorChanged(object sender, EventArgs e)
        {
            DetailingOptionsControl.SetColorButtonColor(this.baseColorDropDown, ref previousBaseColor,
                this.baseColorDropDown.SelectedColor);
        }

        private void junctionColorDropDown_SelectedColorChanged(object sender, EventArgs e)
        {
            DetailingOptionsControl.SetColorButtonColor(this.junctionColorDropDown, ref previousJunctionBaseColor,
                this.junctionColorDropDown.SelectedColor);
        }

        private void edgeReliefColorDropDown_SelectedColorChanged(object sender, EventArgs e)
        {
            DetailingOptionsControl.SetColorButtonColor(this.edgeReliefColorDropDown, ref previousEdgeReliefColor,
                this.edgeReliefColorDropDown.SelectedColor);
        }

        private void cornerReliefColorDropDown_SelectedColorChanged(object sender, EventArgs e)
        {
            DetailingOptionsControl.SetColorButtonColor(this.cornerReliefColorDropDown, ref previousCornerReliefColor,
                this.cornerReliefColorDropDown.SelectedColor);
        }

        private void joggleColorDropDown_SelectedColorChanged(object sender, EventArgs e)
        {
            DetailingOptionsControl.SetColorButtonColor(this.joggleColorDropDown, ref previousJoggleColor,
                this.joggleColorDropDown.SelectedColor);
        }

        private void formColorDropDown_SelectedColorChanged(object sender, EventArgs e)
        {
            DetailingOptionsControl.SetColorButtonColor(this.formColorDropDown, ref previousFormColor,
                this.formColorDropDown.SelectedColor);
        }

        private void notchColorDropDown_SelectedColorChanged(object sender, EventArgs e)
        {
            DetailingOptionsControl.SetColorButtonColor(this.notchColorDropDown, ref previousNotchColor,
                this.notchColorDropDown.SelectedColor);
        }

        private void beadColorDropDown_SelectedColorChanged(object sender, EventArgs e)
        {
            DetailingOptionsControl.SetColorButtonColor(this.beadColorDropDown, ref previousBeadColor,
                this.beadColorDropDown.SelectedColor);
        }

        private void hemColorDropDown_SelectedColorChanged(object sender, EventArgs e)
        {
            DetailingOptionsControl.SetColorButtonColor(this.hemColorDropDown, ref previousHemColor,
                this.hemColorDropDown.SelectedColor);
        }

        private void gussetColorDropDown_SelectedColorChanged(object sender, EventArgs e)
        {
            DetailingOptionsControl.SetColorButtonColor(this.gussetColorDropDown, ref previousGussetColor,
                this.gussetColorDropDown.SelectedColor);
        }

        private void tabColorDropDown_SelectedColorChanged(object sender, EventArgs e)
        {
            DetailingOptionsControl.SetColorButtonColor(this.tabColorDropDown, ref previousTabColor,
                this.tabColorDropDown.SelectedColor);
        }

        private void hingeColorDropDown_SelectedColorChanged(object sender, EventArgs e)
        {
            DetailingOptionsControl.SetColorButtonColor(this.hingeColorDropDown, ref previousHingeColor,
                this.hingeColorDropDown.SelectedColor);
        }

        private void miterColorDropDown_SelectedColorChanged(object sender, EventArgs e)
        {
            DetailingOptionsControl.SetColorButtonColor(this.miterColorDropDown, ref previousMiterColor,
                this.miterColorDropDown.SelectedColor);
        }

        private void panelBendColorDropDown_SelectedColorChanged(object sender, EventArgs e)
        {
            DetailingOptionsControl.SetColorButtonColor(this.panelBendColorDropDown, ref previousPanelBendColor,
                this.panelBendColorDropDown.SelectedColor);
        }

        /// <summary>
        /// The layer colour handlers follow the same pattern, each with its own previous-colour
        /// field.
        /// </summary>
        private void bendUpColorDropDown_SelectedColorChanged(object sender, EventArgs e)
        {
            DetailingOptionsControl.SetColorButtonColor(this.bendUpLayerColorDropDown, ref previousBendUpColor,
                this.bendUpLayerColorDropDown.SelectedColor);
        }

        private void bendDownColorDropDown_SelectedColorChanged(object sender, EventArgs e)
        {
            DetailingOptionsControl.SetColorButtonColor(this.bendDownLayerColorDropDown, ref previousBendDownColor,
                this.bendDownLayerColorDropDown.SelectedColor);
        }

        private void bendDimensionsLayerColorDropDown_SelectedColorChanged(object sender, EventArgs e)
        {
            DetailingOptionsControl.SetColorButtonColor(this.bendDimensionsLayerColorDropDown, ref previousBendDimensionsLayerColor,
                this.bendDimensionsLayerColorDropDown.SelectedColor);
        }

        private void overallDimensionsLayerColorDropDown_SelectedColorChanged(object sender, EventArgs e)
        {
            DetailingOptionsControl.SetColorButtonColor(this.overallDimensionsLayerColorDropDown, ref previousOverallDimensionsLayerColor,
                this.overallDimensionsLayerColorDropDown.SelectedColor);
        }

        private void formsLayerColorDropDown_SelectedColorChanged(object sender, EventArgs e)
        {
            DetailingOptionsControl.SetColorButtonColor(this.formsLayerColorDropDown, ref previousFormsLayerColor,
                this.formsLayerColorDropDown.SelectedColor);
        }

        private void markersLayerColorDropDown_SelectedColorChanged(object sender, EventArgs e)
        {
            DetailingOptionsControl.SetColorButtonColor(this.markersLayerColorDropDown, ref previousMarkersLayerColor,
                this.markersLayerColorDropDown.SelectedColor);
        }

        #endregion

        #region Objects

        /// <summary>
        /// Source of the current units. It is read through CurrentUnits each time a numeric box
        /// asks for units.
        /// </summary>
        private readonly IHasUnits hasUnits;

        /// <summary>
        /// Built in OnLoad around the line style ItemPanels. They stay null until then.
        /// </summary>
        private LayerLineStyleCombo bendUpLayerLineStyleCombo;
        private LayerLineStyleCombo bendDownLayerLineStyleCombo;
        private LayerLineStyleCombo formsLayerLineStyleCombo;

        /// <summary>
        /// One nullable previous colour per picker, twenty in all. Each is passed by ref from its
        /// handler and is null until that handler first runs.
        /// </summary>
        private Color? previousBaseColor;
        private Color? previousJunctionBaseColor;
        private Color? previousEdgeReliefColor;
        private Color? previousCornerReliefColor;
        private Color? previousJoggleColor;
        private Color? previousFormColor;
        private Color? previousNotchColor;
        private Color? previousBeadColor;
        private Color? previousHemColor;
        private Color? previousGussetColor;
        private Color? previousTabColor;
        private Color? previousHingeColor;
        private Color? previousMiterColor;
        private Color? previousPanelBendColor;
        private Color? previousBendUpColor;
        private Color? previousBendDownColor;
        private Color? previousBendDimensionsLayerColor;
        private Color? previousOverallDimensionsLayerColor;
        private Color? previousFormsLayerColor;
        private Color? previousMarkersLayerColor;

        #endregion

        #region Properties

        /// <summary>
        /// Always true for this page.
        /// </summary>
        public override bool AutoValidateControls
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Forwards to hasUnits on every read, so there is no cached unit value to go stale.
        /// </summary>
        private IUnits CurrentUnits
        {
            get
            {
                return hasUnits.Units;
            }
        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// The designer also wires kFactorTypeComboBox and bendTableComboBox to this handler. Any
        /// change in those combos therefore reruns the full visibility pass.
        /// </summary>
        private void bendRadiusValueTypeComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            EnableControls();
        }

        private void bendReliefWidthTypeComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            EnableControls();
        }

        private void bendReliefDepthTypeComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            EnableControls();
        }

        /// <summary>
        /// Reached from splitFaceGapTypeComboBox, which the designer attaches to this handler.
        /// </summary>
        private void ripReliefWidthTypeComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            EnableControls();
        }

        private void junctionGapTypeComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            EnableControls();
        }

        private void cornerReliefDepthTypeComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            EnableControls();
        }

        /// <summary>
        /// EnableControls reads only dxfRoundCornersCheckBox among the check boxes. Here the call
        /// just repeats the visibility pass for the combos.
        /// </summary>
        private void corners2DCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            EnableControls();
        }

        private void unfoldedTrimBendLinesToPartOutlineCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            EnableControls();
        }

        private void dxfRoundRadiusTypeComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            EnableControls();
        }

        private void dxfRoundCornersCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            EnableControls();
        }

        private void dxfExportBendExtentLinesCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            EnableControls();
        }

        #endregion

        #region Helper Methods

        /// <summary>
        /// Recomputes visibility and enabled state from the current control values. It has no
        /// stored state, so calling it repeatedly from many handlers gives the same result.
        /// </summary>
        private void EnableControls()
        {
            this.SetValueVisibility(this.bendRadiusValueTypeComboBox, this.bendRadiusRatioTextBox, this.bendRadiusAbsoluteTextBox);
            this.SetValueVisibility(this.bendReliefWidthTypeComboBox, this.ratioWidthTextBox, this.absoluteWidthTextBox);
            this.SetValueVisibility(this.bendReliefDepthTypeComboBox, this.ratioDepthTextBox, this.absoluteDepthTextBox);
            this.SetValueVisibility(this.splitFaceGapTypeComboBox, this.splitFaceGapRatioTextBox, this.splitFaceGapAbsoluteTextBox);
            this.SetValueVisibility(this.junctionGapTypeComboBox, this.junctionGapRatioTextBox, this.junctionGapAbsoluteTextBox);
            this.SetValueVisibility(this.dxfRoundRadiusTypeComboBox, this.dxfRoundRadiusRatioTextBox, this.dxfRoundRadiusAbsoluteTextBox);

            // The corner relief part is delegated to SetCornerReliefVisibility, which also runs on
            // its own when the corner relief type changes.
            this.SetCornerReliefVisibility();

            // The rounding label, both radius boxes and the type combo are enabled only while DXF
            // corner rounding is checked. Their visibility is still set above, so the correct box
            // shows greyed out.
            bool dxfCornersChecked = dxfRoundCornersCheckBox.Checked;
            this.dxfRoundRadiusLabel.Enabled = dxfCornersChecked;
            this.dxfRoundRadiusRatioTextBox.Enabled = dxfCornersChecked;
            this.dxfRoundRadiusAbsoluteTextBox.Enabled = dxfCornersChecked;
            this.dxfRoundRadiusTypeComboBox.Enabled = dxfCornersChecked;
        }

        /// <summary>
        /// A type change needs only the corner relief pass, which also reloads the default boxes
        /// from the settings.
        /// </summary>
        private void cornerReliefTypeComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.SetCornerReliefVisibility();
        }

        /// <summary>
        /// Chooses between the two corner relief layouts. The first list entry shows the depth type
        /// combo with its ratio or absolute box. Any other entry hides the depth controls and shows
        /// the diameter, width or height boxes that suit the type.
        /// </summary>
        private void SetCornerReliefVisibility()
        {
            // With no selection, which can occur while the combo is being filled, nothing changes.
            if (this.cornerReliefTypeComboBox.SelectedIndex == -1)
                return;

            // The first entry is the only one that uses the depth controls. It hides all four
            // default label/box controls.
            if (this.cornerReliefTypeComboBox.SelectedIndex == 0)
            {
                this.cornerReliefDepthLabel.Visible = true;
                this.cornerReliefDepthTypeComboBox.Visible = true;
                this.SetValueVisibility(this.cornerReliefDepthTypeComboBox,
                    this.cornerReliefDepthRatioTextBox, this.cornerReliefDepthAbsoluteTextBox);

                this.cornerReliefDefaultLabel1.Visible = false;
                this.cornerReliefDefaultText1.Visible = false;
                this.cornerReliefDefaultLabel2.Visible = false;
                this.cornerReliefDefaultText2.Visible = false;
            }
            else
            {
                // The default boxes are filled and shown before the depth controls are hidden.
                // Both groups sit in groupBox3.
                SetCornerReliefTextBoxes();

                this.cornerReliefDepthLabel.Visible = false;
                this.cornerReliefDepthTypeComboBox.Visible = false;
                this.cornerReliefDepthRatioTextBox.Visible = false;
                this.cornerReliefDepthAbsoluteTextBox.Visible = false;
            }
        }

        /// <summary>
        /// Shows the ratio box when the combo selects Ratio and the absolute box when it selects
        /// AbsoluteValue. An index that matches neither member, such as -1, hides both. For
        /// example, choosing Ratio on bendRadiusValueTypeComboBox shows bendRadiusRatioTextBox and
        /// hides bendRadiusAbsoluteTextBox.
        /// </summary>
        private void SetValueVisibility(ComboBoxEx comboBox, TextBox ratioTextBox, TextBox absoluteTextBox)
        {
            SheetMetalSettings.ValueType valueType = (SheetMetalSettings.ValueType)comboBox.SelectedIndex;
            ratioTextBox.Visible = (valueType == SheetMetalSettings.ValueType.Ratio);
            absoluteTextBox.Visible = (valueType == SheetMetalSettings.ValueType.AbsoluteValue);
        }

        // INumericTextBoxInfo interface implementation
        IUnits INumericTextBoxInfo.Units
        {
            // Units for every numeric box initialised with this control, read through hasUnits on
            // each access.
            get { return CurrentUnits; }
        }

        // INumericTextBoxInfo interface implementation
        ErrorProvider INumericTextBoxInfo.ErrorProvider
        {
            // The numeric boxes report validation errors through this shared provider, whose
            // container is this control.
            get { return this.errorProvider1; }
        }

        #endregion

        /// <summary>
        /// Restores the 14 material colours to the SheetMetalSettings defaults. The six layer
        /// colours and the line styles are left as they are. Nothing is stored until SaveChanges
        /// runs, and each assignment goes through the picker's change handler.
        /// </summary>
        private void resetColorsButton_Click(object sender, EventArgs e)
        {
            baseColorDropDown.SelectedColor = SheetMetalSettings.DefaultBaseColor;
            junctionColorDropDown.SelectedColor = SheetMetalSettings.DefaultJunctionColor;
            edgeReliefColorDropDown.SelectedColor = SheetMetalSettings.DefaultEdgeReliefColor;
            cornerReliefColorDropDown.SelectedColor = SheetMetalSettings.DefaultCornerReliefColor;
            joggleColorDropDown.SelectedColor = SheetMetalSettings.DefaultJoggleColor;
            formColorDropDown.SelectedColor = SheetMetalSettings.DefaultFormColor;
            notchColorDropDown.SelectedColor = SheetMetalSettings.DefaultNotchColor;
            beadColorDropDown.SelectedColor = SheetMetalSettings.DefaultBeadColor;
            hemColorDropDown.SelectedColor = SheetMetalSettings.DefaultHemColor;
            gussetColorDropDown.SelectedColor = SheetMetalSettings.DefaultGussetColor;
            tabColorDropDown.SelectedColor = SheetMetalSettings.DefaultTabColor;
            hingeColorDropDown.SelectedColor = SheetMetalSettings.DefaultHingeColor;
            miterColorDropDown.SelectedColor = SheetMetalSettings.DefaultMiterColor;
            panelBendColorDropDown.SelectedColor = SheetMetalSettings.DefaultPanelBendColor;
        }

        private void bendDownLabel_Click(object sender, EventArgs e)
        {

        }

        private void dxfRoundRadiusLabel_Click(object sender, EventArgs e)
        {

        }

        private void label1_Click(object sender, EventArgs e)
        {

        }
    }
}
