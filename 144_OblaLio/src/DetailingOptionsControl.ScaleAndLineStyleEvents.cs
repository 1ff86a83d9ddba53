/*
 * Handles the scale and line-style parts of the detailing options panel. The custom scale combo's
 * text is parsed into DefaultDrawingScale and DefaultDrawingScaleFormatOption, and the combo is
 * refilled with scales near the stored one. The trim-back checkboxes and text boxes switch one
 * shared penetration-distance value between an absolute length and a ratio. Picking a row in the
 * line-style assignment list sets which style, thickness, clip-colour and extent controls are
 * shown and fills them, and the style and thickness combos write changes back to that row's
 * assignment. UpdateControlsFromCurrentSettings pushes CurrentSettings and the panel's own
 * properties into the controls, ending with the font and graphics-style buttons.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using OblaLio.Annotations;

namespace OblaLio
{
    internal partial class DetailingOptionsControl : BaseOptionsPanelControl
    {
        /// <summary>
        /// Parses with fill set to true, so the dropdown is rebuilt around the new scale only when
        /// focus leaves the combo, not on each keystroke as in the TextChanged handler.
        /// </summary>
        private void customScaleComboBox_LostFocus(object sender, EventArgs e)
        {
            try
            {
                ReadCustomScaleIntoLocalVariables(true);
            }
            catch (FormatException)
            {
                // don't set anything if we couldn't parse the new value--stay stable with the previous value,
                // and give the user a chance to fix their mistake.
            }
        }

        /// <summary>
        /// Fill the dropdown with common view scales.
        /// Assumes that the DefaultDrawingScale and DefaultDrawingScaleFormatOption
        /// from the detail settings have been read.
        /// </summary>
        private void FillNearbyScaleValues()
        {
            // The stored format option serves as both formats for the stored scale's pair and as
            // the format for the nearby scales, so every item in the list uses the same notation.
            IScaleFormat format = ScaleHelper.FromSettings(DefaultDrawingScaleFormatOption);

            List<ScaleValuePair> scaleValues = new List<ScaleValuePair>();

            // Create a new view scale value pair using the default scale.
            ScaleValuePair propertyBasedViewScale;
            // If the stored scale cannot form a pair, it is left out and the list holds only the
            // recent and nearby scales.
            if (ScaleValuePair.TryCreate(DefaultDrawingScale, 1.0, format, format, Units, CurrentSettings, out propertyBasedViewScale))
            {
                scaleValues.Add(propertyBasedViewScale);
            }

            // Add the nearby view scale values based on the default scale.
            ScaleValuePair[] modelAndUserBasedViewScales =
                ScaleHelper.GetRecentAndNearbyViewScales(null, DefaultDrawingScale, format, Units, CurrentSettings);

            if (modelAndUserBasedViewScales.Length > 0)
            {
                scaleValues.AddRange(modelAndUserBasedViewScales);
            }

            // Sorting places the stored scale in order among its neighbours instead of first,
            // using ScaleValuePair's own ordering.
            scaleValues.Sort();

            #region Add to the combo

            // Clearing first makes repeated calls replace the list instead of appending to it;
            // each item uses the scale text as both its name and its visible text.
            customScaleComboBox.Items.Clear();
            foreach (ScaleValuePair viewScaleValue in scaleValues)
            {
                customScaleComboBox.Items.Add(new LabelItem(viewScaleValue.ScaleText, viewScaleValue.ScaleText));
            }

            #endregion

        }

        /// <summary>
        /// Reads the combo text and stores it in DefaultDrawingScale and
        /// DefaultDrawingScaleFormatOption. It returns without change when autoscale is on or the
        /// text is empty. Text that cannot be parsed throws FormatException, and both callers catch
        /// it and ignore it, so the previous scale remains. When fill is true, the dropdown is
        /// rebuilt from the newly stored values.
        /// </summary>
        private void ReadCustomScaleIntoLocalVariables(bool fill)
        {
            if (AutoscaleDrawings)
            {
                // Autoscale overrides other settings.
                return;
            }
            string scaleText = customScaleComboBox.Text;
            if (string.IsNullOrEmpty(scaleText))
            {
                return;
            }
            double scaleValue;
            IScaleFormat format;

            IScaleFormat viewScaleFormat = ScaleHelper.FromSettings(DefaultDrawingScaleFormatOption);
            // The current format is passed as a hint, but TryParse reports the format it actually
            // recognised, and that format is what gets stored.
            if (ScaleHelper.TryParse(scaleText, viewScaleFormat, out scaleValue, out format))
            {
                // The scale and the format are both written on every successful parse, so the text
                // shown later through ScaleHelper.FromSettings matches what was typed.
                DefaultDrawingScale = scaleValue;
                DefaultDrawingScaleFormatOption = ScaleHelper.ToSettings(format);
                // use the format even if the only thing that changed is the number.
            }
            else
            {
                throw new FormatException(
                    string.Format(Properties.Resources.InvalidValueFormatString, scaleText));
            }
            // The refill comes after both fields are written, because FillNearbyScaleValues reads
            // them to build the list.
            if (fill)
            {
                FillNearbyScaleValues();
            }
        }

        /// <summary>
        /// Runs on every edit without refilling the list. A partly typed value that fails to parse
        /// is ignored, while each intermediate text that does parse updates the stored scale at
        /// once.
        /// </summary>
        private void customScaleComboBox_TextChanged(object sender, EventArgs e)
        {
            try
            {
                ReadCustomScaleIntoLocalVariables(false);
            }
            catch (FormatException)
            {
                // don't set anything if we couldn't parse the new value--stay stable with the previous value,
                // and give the user a chance to fix their mistake.
            }
        }

        /// <summary>
        /// Disabling the scale controls matches ReadCustomScaleIntoLocalVariables, which ignores
        /// the combo text anyway while AutoscaleDrawings is true.
        /// </summary>
        private void autoscaleDrawingSheetCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            AutoscaleDrawings = autoscaleDrawingSheetCheckBox.Checked;

            customScaleLabel.Enabled = !AutoscaleDrawings;
            customScaleComboBox.Enabled = !AutoscaleDrawings;
        }

        /// <summary>
        /// Each trim-back box is editable only when the panel allows individual edits and its own
        /// mode checkbox is checked, so at most the box for the selected mode accepts input.
        /// </summary>
        private void trimEditBoxes_UpdateEnabled()
        {
            sectionLineArrowPenetrationDistanceTextBox.Enabled = IndividualControlsEnabled && useAbsoluteTrimBackCheckBox.Checked;
            sectionLineArrowPenetrationDistanceRatioTextBox.Enabled = IndividualControlsEnabled && useProportionTrimBackCheckBox.Checked;
        }

        /// <summary>
        /// CrossSectionArrowPenetrationDistance holds a length in absolute mode and a ratio in
        /// proportional mode. Before the mode changes, the text of the mode being left is committed
        /// while IsTrimBackProportional still names that old mode. Both boxes are then redisplayed
        /// from the committed value, and only after that is the flag set to the new checkbox state.
        /// </summary>
        private void useProportionTrimBackTextBox_CheckedChanged(object sender, EventArgs e)
        {
            // Saved so a value that fails to parse puts back the distance held before the toggle.
            double previousTrimBack = CurrentSettings.CrossSectionArrowPenetrationDistance;
            if (useProportionTrimBackCheckBox.Checked)
            {
                try
                {
                    // The proportional box has just been checked, so absolute was the mode being
                    // left, and its text is committed as a length.
                    SetLengthDetailProperty("CrossSectionArrowPenetrationDistance", sectionLineArrowPenetrationDistanceTextBox.Text);
                }
                catch (FormatException ex)
                {
                    // The parse error is shown to the user, and the old value is restored instead
                    // of leaving whatever the failed set produced.
                    UIMessageBox.Show(this, ex.Message);
                    CurrentSettings.CrossSectionArrowPenetrationDistance = previousTrimBack;
                }
                finally
                {
                    // Runs whether or not the parse succeeded, so the redisplay below reads the
                    // stored value as a length.
                    CurrentSettings.IsTrimBackProportional = false;
                }
            }
            else
            {
                try
                {
                    // Absolute mode was just chosen, so the ratio text from the mode being left is
                    // committed as a plain number into the same property.
                    SetDoubleDetailProperty("CrossSectionArrowPenetrationDistance", sectionLineArrowPenetrationDistanceRatioTextBox.Text);
                }
                catch (FormatException ex)
                {
                    UIMessageBox.Show(this, ex.Message);
                    // A bad ratio restores the distance held before the toggle.
                    CurrentSettings.CrossSectionArrowPenetrationDistance = previousTrimBack;
                }
                finally
                {
                    // Keeps the proportional interpretation during the redisplay, whether the
                    // ratio parsed or not.
                    CurrentSettings.IsTrimBackProportional = true;
                }
            }

            // The length box always shows the effective trim-back. The ratio box shows the stored
            // value directly when it is a ratio, and otherwise TrimBackRatio.
            this.sectionLineArrowPenetrationDistanceTextBox.Text = GetLengthDetailProperty("EffectiveTrimBack");

            if (CurrentSettings.IsTrimBackProportional)
            {
                sectionLineArrowPenetrationDistanceRatioTextBox.Text = GetDoubleDetailProperty("CrossSectionArrowPenetrationDistance");
            }
            else
            {
                sectionLineArrowPenetrationDistanceRatioTextBox.Text = GetDoubleDetailProperty("TrimBackRatio");
            }

            // Set back to act upon changes.
            CurrentSettings.IsTrimBackProportional = useProportionTrimBackCheckBox.Checked;

            trimEditBoxes_UpdateEnabled();
            // Reapplies the Enabled bindings after the mode flag and the box enablement have
            // changed.
            FormHelper.UpdateControlsFromBindings(this.Controls, "Enabled");
        }

        /// <summary>
        /// Writes the checkbox state straight into the setting, with no other side effects.
        /// </summary>
        private void rotateTextCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            CurrentSettings.OrdinateDimsRotateText = rotateTextCheckBox.Checked;
        }

        private void showCommonDimLineCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            CurrentSettings.OrdinateDimsShowCommonDimensionLine = showCommonDimLineCheckBox.Checked;

            // The rotate checkbox is reloaded from CurrentSettings instead of keeping its own
            // state, so it shows whatever OrdinateDimsRotateText holds after the common-line
            // change.
            rotateTextCheckBox.Checked = CurrentSettings.OrdinateDimsRotateText;
            RotateTextCheckBox_UpdateEnabled();
            FormHelper.UpdateControlsFromBindings(Controls, "Enabled");
        }

        private void RotateTextCheckBox_UpdateEnabled()
        {
            // Rotating ordinate text is editable only while the common dimension line is shown.
            rotateTextCheckBox.Enabled = IndividualControlsEnabled && showCommonDimLineCheckBox.Checked;
        }

        /// <summary>
        /// Does nothing without a selected assignment row or an existing assignment for its key.
        /// Otherwise it replaces only the style and keeps the row's line weight.
        /// </summary>
        private void lineStyleComboBox_SelectedValueChanged(object sender, EventArgs e)
        {
            if (lineStyleAssignmentListBox.SelectedIndex < 0)
            {
                return;
            }
            string key = GetLineStyleAssignmentKey((string)lineStyleAssignmentListBox.SelectedItem);
            LineStyleAssignmentPair currentValue;
            if (CurrentSettings.TryGetLineStyleAssignment(key, out currentValue))
            {
                // The combo holds style names, which are resolved to a default style and stored as
                // that style's id string.
                ILineStyle lineStyle = LineStyle.GetDefaultStyle((string)lineStyleComboBox.SelectedItem);
                CurrentSettings.ChangeAssignment(key, new LineStyleAssignmentPair(LineStyleAssignmentPair.GetLineStyleString(lineStyle.StyleId), currentValue.LineWeight));
            }
        }

        /// <summary>
        /// The combo shows translated weight strings, which are turned back into the invariant
        /// string before being stored. An empty or unrecognised entry leaves the assignment
        /// unchanged, and the row's style id is always kept.
        /// </summary>
        private void thicknessComboBox_SelectedValueChanged(object sender, EventArgs e)
        {
            if (lineStyleAssignmentListBox.SelectedIndex < 0)
            {
                return;
            }
            string key = GetLineStyleAssignmentKey((string)lineStyleAssignmentListBox.SelectedItem);
            LineStyleAssignmentPair currentValue;
            if (CurrentSettings.TryGetLineStyleAssignment(key, out currentValue))
            {
                string lineWeight = (string)thicknessComboBox.SelectedItem;
                if (string.IsNullOrEmpty(lineWeight))
                {
                    return;
                }
                string invariantLineWeight;
                if (!LineWeight.TryGetInvariantStringFromTranslatedString(lineWeight, out invariantLineWeight))
                {
                    return;
                }
                CurrentSettings.ChangeAssignment(key, new LineStyleAssignmentPair(currentValue.LineStyleId, invariantLineWeight));
            }
        }

        /// <summary>
        /// A single colour dropdown serves both clipping-edge rows and shows the detail-view or
        /// broken-view colour for the selected key. Other keys leave it untouched.
        /// </summary>
        private void UpdateClipColorDropDown()
        {
            if (lineStyleAssignmentListBox.SelectedIndex < 0)
            {
                return;
            }
            string key = GetLineStyleAssignmentKey((string)lineStyleAssignmentListBox.SelectedItem);

            if (key.Equals(UserDetailSettings.DetailViewClippingEdges) || key.Equals(UserDetailSettings.BrokenViewClippingEdgesType))
            {
                if (key.Equals(UserDetailSettings.DetailViewClippingEdges))
                {
                    this.detailViewClippedEdgesColorDropDown.SelectedColor = CurrentSettings.DetailViewClippedEdgesColor;
                    // Both branches pass previousDetailClippedEdgesColor by ref, so the two
                    // clipping rows share that field.
                    SetColorButtonColor(this.detailViewClippedEdgesColorDropDown, ref previousDetailClippedEdgesColor, CurrentSettings.DetailViewClippedEdgesColor);
                }
                else
                {
                    this.detailViewClippedEdgesColorDropDown.SelectedColor = CurrentSettings.BrokenViewClippedEdgesColor;
                    SetColorButtonColor(this.detailViewClippedEdgesColorDropDown, ref previousDetailClippedEdgesColor, CurrentSettings.BrokenViewClippedEdgesColor);
                }
                this.detailViewClippedEdgesColorDropDown.Refresh();
                this.detailViewClippedEdgesColorItemPanel.Refresh();
            }
        }

        /// <summary>
        /// Resets the editors to the default layout and then reveals controls by key. The two
        /// clipping-edge keys show the colour dropdown, and the broken-view key also shows the
        /// extent box. Seven keys hide the style combo and its label. The thickness list and both
        /// selections are then refilled from the stored assignment.
        /// </summary>
        private void lineStyleAssignmentListBox_SelectedValueChanged(object sender, EventArgs e)
        {
            if (lineStyleAssignmentListBox.SelectedIndex < 0)
            {
                return;
            }

            this.lineStyleComboBox.Visible = true;
            this.lineStyleComboBox.Enabled = true;
            this.detailViewClippedEdgesColorDropDown.Visible = false;
            this.detailViewClippedEdgesColorDropDown.Enabled = false;
            this.detailClippingEdgeColorLabel.Visible = false;
            this.detailClippingEdgeColorLabel.Enabled = false;
            this.clippingEdgesExtentTextBox.Visible = false;
            this.clippingEdgesExtentTextBox.Enabled = false;
            this.extendLabel.Visible = false;
            this.extendLabel.Enabled = false;

            // Cleared for the keys that hide the style combo, so their stored style is not
            // selected in it below.
            bool lineStyleIsNotStandard = true;
            this.label21.Visible = true;

            string key = GetLineStyleAssignmentKey((string)lineStyleAssignmentListBox.SelectedItem);

            if (key.Equals(UserDetailSettings.DetailViewClippingEdges) || key.Equals(UserDetailSettings.BrokenViewClippingEdgesType))
            {
                this.detailClippingEdgeColorLabel.Visible = true;
                this.detailClippingEdgeColorLabel.Enabled = true;
                this.detailViewClippedEdgesColorDropDown.Visible = true;
                this.detailViewClippedEdgesColorDropDown.Enabled = true;

                if (key.Equals(UserDetailSettings.DetailViewClippingEdges))
                {
                    this.detailViewClippedEdgesColorDropDown.SelectedColor = CurrentSettings.DetailViewClippedEdgesColor;
                }
                else
                {
                    this.detailViewClippedEdgesColorDropDown.SelectedColor = CurrentSettings.BrokenViewClippedEdgesColor;
                }
                if (key.Equals(UserDetailSettings.BrokenViewClippingEdgesType))
                {
                    this.clippingEdgesExtentTextBox.Visible = true;
                    this.clippingEdgesExtentTextBox.Enabled = true;
                    this.extendLabel.Visible = true;
                    this.extendLabel.Enabled = true;
                }
            }
            // The dropdown and its panel are redrawn for every key, including keys that hide the
            // dropdown.
            this.detailViewClippedEdgesColorDropDown.Refresh();
            this.detailViewClippedEdgesColorItemPanel.Refresh();

            if (key.Equals(UserDetailSettings.AreaCrossHatchingBorderLinesType) || key.Equals(UserDetailSettings.CrossHatchingType) || key.Equals(UserDetailSettings.CrossSectionCutLineTipsType) || key.Equals(UserDetailSettings.DrawingHiddenEdgesType) || key.Equals(UserDetailSettings.DrawingVisibleEdgesType) || key.Equals(UserDetailSettings.BrokenOutSectionClippingEdgesType) || key.Equals(UserDetailSettings.ProjectionArrowTipsType))
            {
                this.lineStyleComboBox.Visible = false;
                this.lineStyleComboBox.Enabled = false;
                lineStyleIsNotStandard = false;
                this.label21.Visible = false;
            }

            // Both combos are emptied before refilling, so selections from the previous row do not
            // carry over.
            thicknessComboBox.Items.Clear();
            lineStyleComboBox.Items.Clear();

            // These eight keys, which include both clipping-edge keys, get the canonic weight
            // list; every other key gets the default list.
            if (key.Equals(UserDetailSettings.AreaCrossHatchingBorderLinesType) || key.Equals(UserDetailSettings.CrossHatchingType) || key.Equals(UserDetailSettings.DetailViewClippingEdges) || key.Equals(UserDetailSettings.DrawingHiddenEdgesType) || key.Equals(UserDetailSettings.DrawingVisibleEdgesType) || key.Equals(UserDetailSettings.BrokenViewClippingEdgesType) || key.Equals(UserDetailSettings.BrokenOutSectionClippingEdgesType) || key.Equals(UserDetailSettings.ProjectionArrowTipsType))
            {
                foreach (string val in LineWeight.DefaultCanonicTranslatedLogicalLineWeightStrings)
                {
                    thicknessComboBox.Items.Add(val);
                }
            }
            else
            {
                foreach (string val in LineWeight.DefaultTranslatedLogicalLineWeightStrings)
                {
                    thicknessComboBox.Items.Add(val);
                }
            }

            foreach (ILineStyle val in LineStyle.GetDefaultStyles())
            {
                lineStyleComboBox.Items.Add(val.Name);
            }

            LineStyleAssignmentPair previousValue;
            if (CurrentSettings.TryGetLineStyleAssignment(key, out previousValue))
            {
                string translatedString;

                // The stored invariant weight is translated for display. If there is no
                // translation, the first entry is selected instead of leaving the combo blank.
                if (LineWeight.TryGetTranslatedStringFromInvariantString(previousValue.LineWeight, out translatedString))
                {
                    thicknessComboBox.SelectedItem = translatedString;
                }
                else
                {
                    // default is first item.
                    thicknessComboBox.SelectedIndex = 0;
                }

                // A missing style id or an unknown system style leaves the style combo with no
                // selection.
                LineStyleId styleId = previousValue.GetLineStyleId();
                if (styleId != null)
                {
                    ILineStyle lineStyle = LineStyle.GetSystemStyle(styleId);
                    if (lineStyle != null)
                    {
                        if (lineStyleIsNotStandard)
                        {
                            lineStyleComboBox.SelectedItem = lineStyle.Name;

                        }
                    }
                }
            }
        }

        /// <summary>
        /// Pushes every stored option into the controls. Passing false skips the generic binding
        /// pass and updates only the controls set directly here.
        /// </summary>
        private void UpdateControlsFromCurrentSettings(bool executeBindings)
        {
            if (executeBindings)
            {
                FormHelper.UpdateControlsFromBindings(this.Controls);
            }

            this.autoscaleDrawingSheetCheckBox.Checked = AutoscaleDrawings;
            this.createTotalCrossSectionsCheckBox.Checked = CreateTotalCrossSections;

            IScaleFormat format = ScaleHelper.FromSettings(DefaultDrawingScaleFormatOption);
            ScaleValuePair propertyBasedViewScale;
            // If the stored scale cannot form a pair, the combo keeps whatever text it already
            // had.
            if (ScaleValuePair.TryCreate(DefaultDrawingScale, 1.0, format, format, Units, CurrentSettings, out propertyBasedViewScale))
            {
                this.customScaleComboBox.Text = propertyBasedViewScale.ScaleText;
            }

            // The override checkbox reflects whether a creation colour is set at all; a null
            // colour means no override.
            this.overrideDisplayColorCheckBox.Checked = CurrentSettings.AnnotationCreationColor != null;
            // Both trim-back checkboxes are set from one flag, so exactly one of them ends up
            // checked.
            this.useAbsoluteTrimBackCheckBox.Checked = !CurrentSettings.IsTrimBackProportional;
            this.useProportionTrimBackCheckBox.Checked = CurrentSettings.IsTrimBackProportional;
            this.defaultGtolFontNameComboBoxItem.Text = CurrentSettings.DefaultGtolFontName;
            this.showCommonDimLineCheckBox.Checked = CurrentSettings.OrdinateDimsShowCommonDimensionLine;
            this.rotateTextCheckBox.Checked = CurrentSettings.OrdinateDimsRotateText;

            UpdateComboBoxFromSettings(this.defaultViewProjectionComboBox, CurrentSettings.DefaultViewProjection, userVisibleMultiViewProjectionValues);
            UpdateComboBoxFromSettings(this.defaultProjectionArrowStyleComboBox, CurrentSettings.ProjectionArrowsStyle, userVisibleProjectionArrowStyleValues);
            UpdateComboBoxFromSettings(this.defaultViewLayoutComboBox, CurrentSettings.DefaultViewLayout, userVisibleDefaultViewLayoutValues);
            UpdateComboBoxFromSettings(this.defaultFillStyleComboBox, CurrentSettings.DefaultFillStyle, userVisibleDefaultFillStyleValues);
            UpdateComboBoxFromSettings(this.defaultDimensionArrowShapeComboBox, CurrentSettings.DefaultDimensionArrowShape, userVisibleDefaultDimensionArrowShapeValue);
            UpdateComboBoxFromSettings(this.defaultChamferDimensionStyleComboBox, CurrentSettings.ChamferDimensionStyle, userVisibleDefaultChamferDimensionStyles);
            UpdateComboBoxFromSettings(this.defaultChamferDimensionTextStyleComboBox, CurrentSettings.ChamferDimensionTextStyle, userVisibleDefaultChamferDimensionTextStyles);
            UpdateComboBoxFromSettings(this.defaultDatumCalloutLeaderArrowShapeComboBoxItem, CurrentSettings.DatumCalloutDefaultLeaderArrowShape, userVisibleDefaultDatumCalloutArrowShapeValue);
            UpdateComboBoxFromSettings(this.defaultDimensionTextLocationComboBox, CurrentSettings.DefaultDimensionTextLocation, userVisibleTextSideConnectPointLocations);
            UpdateComboBoxFromSettings(this.detailViewNoteLayoutComboBox, CurrentSettings.DetailViewNoteLayout, userVisibleDetailViewNoteLayoutValues);
            UpdateComboBoxFromSettings(this.detailViewNoteBoundaryPlacementComboBox, CurrentSettings.DetailViewNotePlacementOnBoundary, userVisibleDetailViewNoteBoundaryPlacementValues);
            UpdateComboBoxFromSettings(this.sectionArrowDirectionDisplayStyleComboBox, CurrentSettings.CrossSectionArrowDirectionDisplayStyle, userVisibleDefaultCrossSectionArrowDisplayStyleValues);
            UpdateComboBoxFromSettings(this.virtualSharpStyleComboBoxItem, CurrentSettings.VirtualSharpRendering, userVisibleVirtualSharpRenderingTypeValues);
            UpdateComboBoxFromSettings(this.datumSymbolFrameComboBoxItem, CurrentSettings.DatumSymbolFrame, userVisibledatumSymbolFrameValues);
            UpdateComboBoxFromSettings(this.datumSymbolAttachmentComboBoxItem, CurrentSettings.DatumSymbolAttachment, userVisibledatumSymbolAttachmentValues);
            UpdateComboBoxFromSettings(this.threadDisplayStandardComboBox, CurrentSettings.ThreadDisplayStandard, GetUserVisibleThreadDisplayStandards());
            UpdateComboBoxFromSettings(this.threadDiameterDimensionDesignationTextOptionComboBoxItem, CurrentSettings.ThreadDiameterDimensionDesignationTextOption, GetUserVisibleThreadDiameterDimensionDesignationTextOptions());
            // The explicit type argument goes with a value read from the panel's
            // DefaultHatchFillStyle, not from CurrentSettings.
            UpdateComboBoxFromSettings<HatchFillStyle>(this.defaultSectionFillStyleComboBox, DefaultHatchFillStyle, GetUserVisibleHatchFillStyleValues());
            UpdateComboBoxFromSettings(this.weldingSymbolsStandardComboBoxItem, CurrentSettings.WeldingSymbolStandard, userVisibleWeldingSymbolStandardValues);
            UpdateComboBoxFromSettings(this.gdtStandardComboBoxItem, CurrentSettings.GDTStandard, userVisibleGDTStandardValues);
            UpdateComboBoxFromSettings<CosmeticSpaceType>(this.defaultNoteSpaceComboBoxItem, CurrentSettings.DefaultNoteSpace, userVisibleDefaultNoteSpaceValues);

            this.detailViewNoteScaleTextComboBox.Text = CurrentSettings.DetailViewNoteScaleText;
            this.detailViewNoteDetailTextComboBox.Text = CurrentSettings.DetailViewNoteDetailText;
            this.defaultProjectedViewLabelPrefixComboBox.Text = CurrentSettings.ProjectedViewLabelPrefix;
            this.defaultAuxiliaryViewLabelPrefixComboBox.Text = CurrentSettings.AuxiliaryViewLabelPrefix;
            this.defaultSectionNameNotePrefixComboBox.Text = CurrentSettings.DefaultSectionNameNotePrefix;
            // Selects the first assignment row so the style, thickness and clip-colour code, which
            // all return early while SelectedIndex is below zero, has a row to work on.
            if (this.lineStyleAssignmentListBox.Items.Count > 0)
            {
                this.lineStyleAssignmentListBox.SelectedIndex = 0;
            }
            this.sectionLineArrowPenetrationDistanceTextBox.Text = GetLengthDetailProperty("EffectiveTrimBack");
            if (CurrentSettings.IsTrimBackProportional)
            {
                this.sectionLineArrowPenetrationDistanceRatioTextBox.Text = GetDoubleDetailProperty("CrossSectionArrowPenetrationDistance");
            }
            else
            {
                this.sectionLineArrowPenetrationDistanceRatioTextBox.Text = GetDoubleDetailProperty("TrimBackRatio");
            }
            // With no creation colour set, the picker shows black.
            var currentColor = CurrentSettings.AnnotationCreationColor != null ? CurrentSettings.AnnotationCreationColor.Value : Color.Black;
            this.annotationCreationColorPickerDropDown.SelectedColor = currentColor;
            SetColorButtonColor(this.annotationCreationColorPickerDropDown, ref this.previousColor, currentColor);
            // Runs after the first row is selected above, so the clip colour matches that row when
            // it is a clipping-edge key.
            UpdateClipColorDropDown();

            UpdateDefaultFontForNewWindows();
            UpdateDefaultGraphicsStyle();
        }

        private void UpdateDefaultFontForNewWindows()
        {
            this.defaultFontForNewWindowsComboBox.Text = DefaultFontForNewWindows;
        }

        private void UpdateDefaultGraphicsStyle()
        {
            // Copies the image, text and mode tag of the matching mode button onto the main
            // graphics button. Shaded and any mode not listed both fall through to the shaded
            // handling.
            switch (DefaultGraphicsStyle)
            {
                case RenderingMode.Style_Shaded:
                    UpdateDefaultShadedStyle();
                    break;

                case RenderingMode.Style_Wireframe:
                    graphicsModeButtonItem.Image = wireframeButtonItem.Image;
                    graphicsModeButtonItem.Tag = RenderingMode.Style_Wireframe;
                    graphicsModeButtonItem.Text = wireframeButtonItem.Text;
                    break;

                case RenderingMode.Style_HiddenLine:
                    graphicsModeButtonItem.Image = hiddenLineButtonItem.Image;
                    graphicsModeButtonItem.Tag = RenderingMode.Style_HiddenLine;
                    graphicsModeButtonItem.Text = hiddenLineButtonItem.Text;
                    break;

                case RenderingMode.Style_HiddenLineRemoved:
                    graphicsModeButtonItem.Image = hiddenLineRemovedButtonItem.Image;
                    graphicsModeButtonItem.Tag = RenderingMode.Style_HiddenLineRemoved;
                    graphicsModeButtonItem.Text = hiddenLineRemovedButtonItem.Text;
                    break;

                default:
                    UpdateDefaultShadedStyle();
                    break;
            }
            graphicsModeButtonItem.Refresh();
        }

        /// <summary>
        /// The tag is always Style_Shaded. The enhanced image and text are used only when
        /// preferShadedEnhanced is exactly true; any other value shows the solid variant.
        /// </summary>
        private void UpdateDefaultShadedStyle()
        {
            graphicsModeButtonItem.Tag = RenderingMode.Style_Shaded;
            if (preferShadedEnhanced == true)
            {
                graphicsModeButtonItem.Image = enhancedShadedButtonItem.Image;
                graphicsModeButtonItem.Text = enhancedShadedButtonItem.Text;
            }
            else
            {
                graphicsModeButtonItem.Image = solidButtonItem.Image;
                graphicsModeButtonItem.Text = solidButtonItem.Text;
            }
        }
    }
}
