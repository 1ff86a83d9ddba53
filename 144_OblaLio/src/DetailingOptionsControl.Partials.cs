/*
 * Edits the drafting and detailing options by copying values between this panel's controls and a
 * working settings object, CurrentSettings. InitializeCurrentDetailSettings takes separate
 * snapshots of the document settings and the sheet settings. The scope combo box and the preset
 * buttons reload CurrentSettings from those snapshots or from built-in defaults, then push the
 * values back into the controls. ValidateChanges parses the free-text fields and rolls back on any
 * failure. SaveChanges reads every control, stores per-user values in UserSettings.Default and may
 * run a settings command whose write targets depend on the chosen scope. The GD&T font and the
 * default font for new windows are kept in step when both are standard symbol fonts.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using OblaLio.Commands;
using OblaLio.Controls;
using OblaLio.UserInterface;
using Style=DevComponents.DotNetBar.Style;

namespace OblaLio
{
    internal partial class DetailingOptionsControl
    {
        #region Private Methods (14)

        /// <summary>
        /// Reads every control back into CurrentSettings and into this panel's own fields. Each
        /// enum combo box is paired with the list of values the user can see, and
        /// GetEnumFromComboBox receives both. Free-text prefix boxes are copied as typed. Passing
        /// false skips the binding push, so bound properties keep what they hold and only the
        /// explicit reads below run.
        /// </summary>
        private void UpdateCurrentSettingsFromControls(bool executeBindings)
        {
            if (executeBindings) //Need to handle situation where validating fails
                FormHelper.UpdateControlBindings(Controls);
            CurrentSettings.DefaultDimensionTextLocation =
                GetEnumFromComboBox(defaultDimensionTextLocationComboBox, userVisibleTextSideConnectPointLocations);
            CurrentSettings.DefaultFillStyle =
                GetEnumFromComboBox(defaultFillStyleComboBox, userVisibleDefaultFillStyleValues);
            CurrentSettings.ChamferDimensionStyle =
                GetEnumFromComboBox(defaultChamferDimensionStyleComboBox, userVisibleDefaultChamferDimensionStyles);
            CurrentSettings.ChamferDimensionTextStyle =
                GetEnumFromComboBox(
                    defaultChamferDimensionTextStyleComboBox, userVisibleDefaultChamferDimensionTextStyles);
            CurrentSettings.DefaultDimensionArrowShape =
                GetEnumFromComboBox(defaultDimensionArrowShapeComboBox, userVisibleDefaultDimensionArrowShapeValue);
            CurrentSettings.DatumCalloutDefaultLeaderArrowShape =
                GetEnumFromComboBox(
                    defaultDatumCalloutLeaderArrowShapeComboBoxItem, userVisibleDefaultDatumCalloutArrowShapeValue);
            CurrentSettings.DefaultViewProjection = GetEnumFromComboBox(defaultViewProjectionComboBox, userVisibleMultiViewProjectionValues);
            CurrentSettings.ProjectionArrowsStyle = GetEnumFromComboBox(defaultProjectionArrowStyleComboBox, userVisibleProjectionArrowStyleValues);
            CurrentSettings.DefaultViewLayout = GetEnumFromComboBox(
                defaultViewLayoutComboBox, userVisibleDefaultViewLayoutValues);
            CurrentSettings.DetailViewNoteLayout = GetEnumFromComboBox(
                detailViewNoteLayoutComboBox, userVisibleDetailViewNoteLayoutValues);
            CurrentSettings.DetailViewNoteScaleText = detailViewNoteScaleTextComboBox.Text;
            CurrentSettings.DetailViewNoteDetailText = detailViewNoteDetailTextComboBox.Text;
            CurrentSettings.AuxiliaryViewLabelPrefix = defaultAuxiliaryViewLabelPrefixComboBox.Text;
            CurrentSettings.ProjectedViewLabelPrefix = defaultProjectedViewLabelPrefixComboBox.Text;
            CurrentSettings.DefaultSectionNameNotePrefix = defaultSectionNameNotePrefixComboBox.Text;
            CurrentSettings.CrossSectionArrowDirectionDisplayStyle = GetEnumFromComboBox(
                sectionArrowDirectionDisplayStyleComboBox, userVisibleDefaultCrossSectionArrowDisplayStyleValues);
            CurrentSettings.VirtualSharpRendering = GetEnumFromComboBox(virtualSharpStyleComboBoxItem,
                                                                        userVisibleVirtualSharpRenderingTypeValues);
            CurrentSettings.DatumSymbolFrame = GetEnumFromComboBox(
                datumSymbolFrameComboBoxItem,
                userVisibledatumSymbolFrameValues);
            CurrentSettings.DatumSymbolAttachment = GetEnumFromComboBox(
                datumSymbolAttachmentComboBoxItem,
                userVisibledatumSymbolAttachmentValues);
            CurrentSettings.DetailViewNotePlacementOnBoundary =
                GetEnumFromComboBox(
                    detailViewNoteBoundaryPlacementComboBox, userVisibleDetailViewNoteBoundaryPlacementValues);
            CurrentSettings.ThreadDisplayStandard = GetEnumFromComboBox(threadDisplayStandardComboBox,
                                                                        GetUserVisibleThreadDisplayStandards());
            CurrentSettings.ThreadDiameterDimensionDesignationTextOption = GetEnumFromComboBox(
                threadDiameterDimensionDesignationTextOptionComboBoxItem, GetUserVisibleThreadDiameterDimensionDesignationTextOptions());
            CurrentSettings.WeldingSymbolStandard = GetEnumFromComboBox(
                weldingSymbolsStandardComboBoxItem, userVisibleWeldingSymbolStandardValues);
            CurrentSettings.GDTStandard = GetEnumFromComboBox(gdtStandardComboBoxItem, userVisibleGDTStandardValues);
            CurrentSettings.DefaultNoteSpace = GetEnumFromComboBox(defaultNoteSpaceComboBoxItem, userVisibleDefaultNoteSpaceValues);
            
            // When the override box is unchecked, a null color is stored instead of the picker's
            // color.
            if (overrideDisplayColorCheckBox.Checked)
                CurrentSettings.AnnotationCreationColor = annotationCreationColorPickerDropDown.SelectedColor;
            else
                CurrentSettings.AnnotationCreationColor = null;
            // The same penetration-distance property is parsed as a plain ratio or as a length,
            // depending on this checkbox. IsTrimBackProportional records which reading applies.
            // ValidateChanges repeats this step.
            if (useProportionTrimBackCheckBox.Checked)
            {
                SetDoubleDetailProperty("CrossSectionArrowPenetrationDistance",
                                        sectionLineArrowPenetrationDistanceRatioTextBox.Text);
                CurrentSettings.IsTrimBackProportional = true;
            }
            else
            {
                SetLengthDetailProperty("CrossSectionArrowPenetrationDistance",
                                        sectionLineArrowPenetrationDistanceTextBox.Text);
                CurrentSettings.IsTrimBackProportional = false;
            }
            CurrentSettings.OrdinateDimsRotateText = rotateTextCheckBox.Checked;
            CurrentSettings.OrdinateDimsShowCommonDimensionLine = showCommonDimLineCheckBox.Checked;
            
            CurrentSettings.DefaultGtolFontName = defaultGtolFontNameComboBoxItem.Text;

            // The new-window font changes only when the combo box yields a name; otherwise the
            // previous value stays.
            string fontName;
            if (TryGetFontNameFromFontComboBox(defaultFontForNewWindowsComboBox, out fontName))
                DefaultFontForNewWindows = fontName;
            

            // The cast relies on the button's Tag holding a RenderingMode.
            DefaultGraphicsStyle = (RenderingMode)graphicsModeButtonItem.Tag;
            
            DefaultHatchFillStyle = (HatchFillStyle)GetEnumFromComboBox(
                defaultSectionFillStyleComboBox, GetUserVisibleHatchFillStyleValues());

            CreateTotalCrossSections = createTotalCrossSectionsCheckBox.Checked;
            
            AutoscaleDrawings = autoscaleDrawingSheetCheckBox.Checked;
            // Format errors in the custom scale are ignored here because ValidateChanges is where
            // a parse failure is shown. Other exception types still propagate.
            try
            {
                ReadCustomScaleIntoLocalVariables(true);
            }
            catch (FormatException)
            {
            }

        }

        /// <summary>
        /// Returns true only when both fonts are each either the ISO or the ASME font name and the
        /// two differ. For example, GD&amp;T font ISO with new-window font ASME returns true, two
        /// ISO fonts return false, and any other font on either side returns false.
        /// </summary>
        private bool IsEligibleForSyncing()
        {
            var gtolFontName = CurrentSettings.DefaultGtolFontName;
            var newWindowFontName = DefaultFontForNewWindows;

            if (gtolFontName == FontHelper.IsoFontName || gtolFontName == FontHelper.AsmeFontName)
                if (newWindowFontName == FontHelper.IsoFontName || newWindowFontName == FontHelper.AsmeFontName)
                    if (gtolFontName != newWindowFontName)
                        return true;
            return false;
        }

        /// <summary>
        /// False only in sheet scope with "same as document" checked, where the sheet follows the
        /// document settings and its own controls are locked.
        /// </summary>
        public bool IndividualControlsEnabled
        {
            get
            {
                if (SelectedScope == SettingsScope.Sheet && sameAsDocumentCheckBox.Checked)
                    return false;
                return true;
            }
        }
        /// <summary>
        /// The annotation color picker needs both the unlocked state and the override box; the
        /// clipped-edges color needs only the unlocked state.
        /// </summary>
        private void annotationCreationColorPickerDropDown_UpdateEnabled()
        {
            annotationCreationColorPickerDropDown.Enabled = IndividualControlsEnabled && overrideDisplayColorCheckBox.Checked;
            detailViewClippedEdgesColorDropDown.Enabled = IndividualControlsEnabled;
        }

        /// <summary>
        /// Visibility of the "same as document" box follows the combo box index, while the switch
        /// below follows SelectedScope. Each scope overwrites CurrentSettings from its own source,
        /// and then enabled states and control values are refreshed in that order.
        /// </summary>
        private void scopeComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            sameAsDocumentCheckBox.Visible = scopeComboBox.SelectedIndex == 2;

            switch (SelectedScope)
            {
                case SettingsScope.Default:
                    // Falls back to a freshly constructed settings object when no per-user detail
                    // settings are stored.
                    var settings = UserSettings.Default.DetailSettings ?? new UserDetailSettings();
                    CurrentSettings.CopyFrom(settings);
                    break;
                case SettingsScope.Document:
                    CurrentSettings.CopyFrom(initialDocSettings);
                    break;
                case SettingsScope.Sheet:
                    CurrentSettings.CopyFrom(initialSheetSettings);
                    // Changing Checked can raise sameAsDocumentCheckBox_CheckedChanged, which
                    // copies the document settings in when the box ends up checked.
                    sameAsDocumentCheckBox.Checked = !initiallyOverridden;
                    break;
            }
            annotationCreationColorPickerDropDown_UpdateEnabled();
            trimEditBoxes_UpdateEnabled();
            // Runs last so the controls show the settings just copied in.
            UpdateControlsFromCurrentSettings(true);
        }

        /// <summary>
        /// Checking the box outside Default scope discards the current values in favour of the
        /// document snapshot. Unchecking keeps whatever is currently shown.
        /// </summary>
        private void sameAsDocumentCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // Update UI
            if (SelectedScope != SettingsScope.Default &&
                sameAsDocumentCheckBox.Checked)
                CurrentSettings.CopyFrom(initialDocSettings);

            annotationCreationColorPickerDropDown_UpdateEnabled();
            FormHelper.UpdateControlsFromBindings(Controls);
        }

        private void overrideDisplayColorCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // Seeds the picker with the stored override color, or black when none is stored.
            var color = CurrentSettings.AnnotationCreationColor ?? Color.Black;
            annotationCreationColorPickerDropDown.SelectedColor = color;
            SetColorButtonColor(annotationCreationColorPickerDropDown, ref previousColor, color);

            // Clears the stored color once the override is turned off, so the picker value is not
            // saved.
            if (!overrideDisplayColorCheckBox.Checked)
                CurrentSettings.AnnotationCreationColor = null;
            annotationCreationColorPickerDropDown_UpdateEnabled();
            
            FormHelper.UpdateControlsFromBindings(Controls, "Enabled");

        }

        private void annotationCreationColorPickerDropDown_SelectedColorChanged(object sender, EventArgs e)
        {
            SetColorButtonColor(annotationCreationColorPickerDropDown, ref previousColor, annotationCreationColorPickerDropDown.SelectedColor);
        }

        /// <summary>
        /// One picker serves two line-style entries. The selected list entry decides whether the
        /// detail-view or the broken-view clipped-edge color receives the choice. With no
        /// selection, or another key, only the button image changes.
        /// </summary>
        private void detailViewClippedEdgesColorDropDown_SelectedColorChanged(object sender, EventArgs e)
        {
            SetColorButtonColor(detailViewClippedEdgesColorDropDown, ref previousDetailClippedEdgesColor, detailViewClippedEdgesColorDropDown.SelectedColor);
            
            if (lineStyleAssignmentListBox.SelectedIndex < 0) return;
            var listBoxValue = (string)lineStyleAssignmentListBox.SelectedItem;
            var key = GetLineStyleAssignmentKey(listBoxValue);
            if (key.Equals(UserDetailSettings.DetailViewClippingEdges) ||
                key.Equals(UserDetailSettings.BrokenViewClippingEdgesType))
            {
                if (key.Equals(UserDetailSettings.DetailViewClippingEdges))
                    CurrentSettings.DetailViewClippedEdgesColor = detailViewClippedEdgesColorDropDown.SelectedColor;
                else
                    CurrentSettings.BrokenViewClippedEdgesColor = detailViewClippedEdgesColorDropDown.SelectedColor;
            }
        }

        /// <summary>
        /// Maps the selected scope onto the command's write flags. Default scope writes only the
        /// user file. Document and Sheet scopes both write document settings. The third flag is
        /// null when sheet overrides are unavailable; otherwise it is true when "same as document"
        /// is unchecked. Any other scope value writes nothing.
        /// </summary>
        public SetDetailSettingsCommandArguments ChangeSettingsArguments
        {
            get
            {
                bool writeToUserFile;
                bool writeToDocSettings;
                bool? writeAsIndependentSheetSettings;
                switch (SelectedScope)
                {
                    case SettingsScope.Default:
                        writeToUserFile = true;
                        writeToDocSettings = false;
                        writeAsIndependentSheetSettings = null;
                        break;
                    case SettingsScope.Document:
                    case SettingsScope.Sheet:
                        writeToUserFile = false;
                        writeToDocSettings = true;
                        writeAsIndependentSheetSettings = canOverrideOnSheet ? !sameAsDocumentCheckBox.Checked : (bool?)null;
                        break;
                    default:
                        writeToUserFile = false;
                        writeToDocSettings = false;
                        writeAsIndependentSheetSettings = null;
    
                        break;
                }

                return new SetDetailSettingsCommandArguments(
                    writeToUserFile, writeToDocSettings, writeAsIndependentSheetSettings, CurrentSettings);
            }
        }

        /// <summary>
        /// Pushes bindings and parses the penetration distance and custom scale. Any exception
        /// shows its message, restores the snapshot taken first and returns false so the panel
        /// stays open. Only on success does the base validation run.
        /// </summary>
        public override bool ValidateChanges()
        {
            // Temporarily turn off DataBindings.Update so that we can manually control evaluation.
            // Also important because Text editboxes have their text cleared during the databinding.
            BaseOptionsForm.DisableBindingUpdateModes(Controls);
            // Taken before any binding is pushed, so a failure part-way through undoes partial
            // writes.
            UserDetailSettings previousSettings = CurrentSettings.CreateLocalCopy();
            try
            {
                FormHelper.UpdateControlBindings(Controls);
                if (useProportionTrimBackCheckBox.Checked)
                {
                    SetDoubleDetailProperty("CrossSectionArrowPenetrationDistance",
                                            sectionLineArrowPenetrationDistanceRatioTextBox.Text);
                    CurrentSettings.IsTrimBackProportional = true;
                }
                else
                {
                    SetLengthDetailProperty("CrossSectionArrowPenetrationDistance",
                                            sectionLineArrowPenetrationDistanceTextBox.Text);
                    CurrentSettings.IsTrimBackProportional = false;
                }
                
                // Parsing the custom scale here means a bad scale also blocks leaving the panel.
                ReadCustomScaleIntoLocalVariables(false);
            }
            catch (FormatException ex)
            {
                UIMessageBox.Show(this, ex.Message);

                CurrentSettings.CopyFrom(previousSettings);

                return false; // the user cannot switch away from the Detail panel until they enter a valid value for the section line penetration.
            }
            catch (ArgumentOutOfRangeException ex)
            {
                UIMessageBox.Show(this, ex.Message);

                CurrentSettings.CopyFrom(previousSettings);

                return false; // the user cannot switch away from the Detail panel until they enter a valid value for the section line penetration.
            }
            catch (Exception ex)
            {
                UIMessageBox.Show(this, ex.Message);

                CurrentSettings.CopyFrom(previousSettings);
                return false;
            }


            return base.ValidateChanges();
        }

        private bool IsDetailingOptionsControlLoaded { get; set; }
        public bool IsLimitsAndFitsOptionsControlLoaded { get; set; }
        /// <summary>
        /// Reads the controls into CurrentSettings, writes the per-user drawing options, and then
        /// executes the detail-settings command against the active window. The command runs only
        /// when IsLimitsAndFitsOptionsControlLoaded is false.
        /// </summary>
        public override bool SaveChanges()
        {

            UpdateCurrentSettingsFromControls(true);
            UserSettings.Default.DefaultFontForNewWindows = DefaultFontForNewWindows;
            UserSettings.Default.DefaultGraphicsStyle = DefaultGraphicsStyle;
            UserSettings.Default.DrawingPreferShadedEnhanced = preferShadedEnhanced;

            UserSettings.Default.AutoscaleDrawingOption = AutoscaleDrawings;
            UserSettings.Default.DefaultDrawingScaleFormatOption = DefaultDrawingScaleFormatOption;
            UserSettings.Default.DefaultDrawingScaleOption = DefaultDrawingScale;
            // The stored option is the inverse of the checkbox, so checking "total cross sections"
            // saves false for area cross sections.
            UserSettings.Default.CreateAreaCrossSections = !CreateTotalCrossSections;
            UserSettings.Default.DefaultHatchFillStyle = DefaultHatchFillStyle;


            if (!IsLimitsAndFitsOptionsControlLoaded)
            {
                var arguments = ChangeSettingsArguments;
                UserModifyDetailSettingsCommand.Execute(InteractionWindow.ActiveWindow, arguments);
            }
            return base.SaveChanges();
        }

        /// <summary>
        /// Each preset button replaces every setting with its standard's defaults and redraws the
        /// controls. It does nothing while the sheet follows the document.
        /// </summary>
        private void asmeDefaultButton_Click(object sender, EventArgs e)
        {
            if (!IndividualControlsEnabled)
                return;
            CurrentSettings.CopyFrom(UserDetailSettings.CreateDefaultASMEDetailSettings());
            UpdateControlsFromCurrentSettings(true);
        }

        /// <summary>
        /// Same as the ASME preset, using the ISO defaults.
        /// </summary>
        private void isoDefaultButton_Click(object sender, EventArgs e)
        {
            if (!IndividualControlsEnabled)
                return;
            CurrentSettings.CopyFrom(UserDetailSettings.CreateDefaultISODetailSettings());
            UpdateControlsFromCurrentSettings(true);
        }

        /// <summary>
        /// Same as the ASME preset, using the JIS defaults.
        /// </summary>
        private void jisDefaultButton_Click(object sender, EventArgs e)
        {
            if (!IndividualControlsEnabled)
                return;
            CurrentSettings.CopyFrom(UserDetailSettings.CreateDefaultJISDetailSettings());
            UpdateControlsFromCurrentSettings(true);
        }

        /// <summary>
        /// Same as the ASME preset, using the CB defaults.
        /// </summary>
        private void cbDefaultButton_Click(object sender, EventArgs e)
        {
            if (!IndividualControlsEnabled)
                return;
            CurrentSettings.CopyFrom(UserDetailSettings.CreateDefaultCBDetailSettings());
            UpdateControlsFromCurrentSettings(true);
        }
        #endregion Private Methods

       private void defaultNoteSpaceComboBoxItem_SelectedValueChanged(object sender, EventArgs e)
        {
            
        }
        #region Control Evetns (12)

        /// <summary>
        /// With no window, all three settings objects are separate ASME default instances and sheet
        /// overriding is off. Otherwise it takes independent copies of the document and window
        /// settings. Scope changes and the "same as document" box later copy from these copies.
        /// </summary>
        private void InitializeCurrentDetailSettings()
        {
            var document = WindowObject;
            if (document == null)
            {
                initialDocSettings = UserDetailSettings.CreateDefaultASMEDetailSettings();
                initialSheetSettings = UserDetailSettings.CreateDefaultASMEDetailSettings();
                CurrentSettings = UserDetailSettings.CreateDefaultASMEDetailSettings();
                canOverrideOnSheet = false;
                initiallyOverridden = false;
                return;
            }

            //Store the initial document and sheet settings for use when comparing changes to determine that 
            //changes which don't apply in the current scope should not be applied
            initialDocSettings =
                DetailSettingsHelper.GetSettings(DocumentSettings.GetDocumentSettings(WindowObject)).CreateLocalCopy();
            initialSheetSettings = DetailSettingsHelper.GetSettings(WindowObject).CreateLocalCopy();

            // The nullable result encodes two facts. Null gives no sheet override possible (false,
            // false). False gives override possible but not in use (true, false). True gives both
            // true.
            bool? isOverridden = DetailSettingsHelper.HasIndependentOverrideSettings(document);
            canOverrideOnSheet = isOverridden.HasValue;
            initiallyOverridden = isOverridden.HasValue && isOverridden.Value;
            // Reads the same source as the sheet snapshot but keeps a separate copy, so edits
            // never alter the snapshot.
            CurrentSettings =
                DetailSettingsHelper.GetSettings(WindowObject).CreateLocalCopy();
        }

        
        /// <summary>
        /// After taking the new font, it copies that font into the GD&amp;T setting only when both
        /// are standard symbol fonts that now differ. For example, choosing ASME while the GD&amp;T
        /// font is ISO switches the GD&amp;T font to ASME.
        /// </summary>
        private void defaultFontForNewWindowsComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            string fontName;
            if (TryGetFontNameFromFontComboBox(defaultFontForNewWindowsComboBox, out fontName))
                DefaultFontForNewWindows = fontName;
            

            //If we can sync, update the gtol comboBox too
            if (!IsEligibleForSyncing())
                return;
            CurrentSettings.DefaultGtolFontName = DefaultFontForNewWindows;
            defaultGtolFontNameComboBoxItem.Text = CurrentSettings.DefaultGtolFontName;
        }

        /// <summary>
        /// The reverse direction of the new-window font sync: a standard GD&amp;T font choice is
        /// copied to the new-window font, and then UpdateDefaultFontForNewWindows is called.
        /// </summary>
        private void defaultGtolFontNameComboBoxItem_SelectedValueChanged(object sender, EventArgs e)
        {
            CurrentSettings.DefaultGtolFontName = defaultGtolFontNameComboBoxItem.Text;
            
            if (!IsEligibleForSyncing())
                return;
            DefaultFontForNewWindows = CurrentSettings.DefaultGtolFontName;
            UpdateDefaultFontForNewWindows();
        }

        /// <summary>
        /// Solid and enhanced shaded both store RenderingMode.None and differ only in
        /// preferShadedEnhanced, which SaveChanges writes to DrawingPreferShadedEnhanced.
        /// </summary>
        private void solidButtonItem_Click(object sender, EventArgs e)
        {
            DefaultGraphicsStyle = RenderingMode.None;
            preferShadedEnhanced = false;
            UpdateDefaultGraphicsStyle();
        }

        private void enhancedShadedButtonItem_Click(object sender, EventArgs e)
        {
            DefaultGraphicsStyle = RenderingMode.None;
            preferShadedEnhanced = true;
            UpdateDefaultGraphicsStyle();
        }

        /// <summary>
        /// Non-shaded modes restore the initial shaded preference, so picking one leaves the saved
        /// preference as it was loaded.
        /// </summary>
        private void hiddenLineRemovedButtonItem_Click(object sender, EventArgs e)
        {
            DefaultGraphicsStyle = RenderingMode.HiddenLineRemoved;
            preferShadedEnhanced = initialPreferShadedEnhanced;
            UpdateDefaultGraphicsStyle();
        }

        private void hiddenLineButtonItem_Click(object sender, EventArgs e)
        {
            DefaultGraphicsStyle = RenderingMode.HiddenLine;
            preferShadedEnhanced = initialPreferShadedEnhanced;
            UpdateDefaultGraphicsStyle();
        }

        private void wireframeButtonItem_Click(object sender, EventArgs e)
        {
            DefaultGraphicsStyle = RenderingMode.Wireframe;
            preferShadedEnhanced = initialPreferShadedEnhanced;
            UpdateDefaultGraphicsStyle();
        }

        /// <summary>
        /// Clicking the main part of the button opens its drop-down of modes.
        /// </summary>
        private void graphicsModeButtonItem_Click(object sender, EventArgs e)
        {
            graphicsModeButtonItem.Expanded = true;
        }

        #endregion Control Evetns 

        #region Other Methods (5) 

        /// <summary>
        /// Dispose resource references.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Managed cleanup happens only when disposing: it releases the picker's image,
            // detaches the color-change handler and disposes the designer components.
            if (disposing)
            {
                if (annotationCreationColorPickerDropDown.Image != null)
                    annotationCreationColorPickerDropDown.Image.Dispose();

                annotationCreationColorPickerDropDown.SelectedColorChanged -=
                    annotationCreationColorPickerDropDown_SelectedColorChanged;

                if (components != null) components.Dispose();
            }

            base.Dispose(disposing);
        }

        #endregion Other Methods 
    }
}
