/*
 * Prepares the detailing options panel each time it loads at run time, turning the current detail
 * settings and the user-wide defaults into filled, bound, wired and laid-out controls. It first
 * sets up the current settings and the scope choice, then binds most text boxes and check boxes
 * either to properties of this control or straight to CurrentSettings. Nearly every editable
 * control also has its Enabled property bound to IndividualControlsEnabled, so one property
 * switches the whole panel between editable and read-only. Many event handlers are attached before
 * their control gets its starting value, so those handlers run for the initial state. The combo
 * boxes are then filled from the user-visible value lists, the controls are refreshed from the
 * settings, placed in aligned columns, refreshed once more, and the control is finally marked as
 * loaded.
 */
using System;
using System.Windows.Forms;
using OblaLio.Commands;
using OblaLio.Annotations;
using System.Collections.Generic;
using OblaLio.Utilities;
using System.Drawing;
using OblaLio.Collections;
using OblaLio.Properties;
using OblaLio.UserInterface;

namespace OblaLio
{
    #region Detailing Options Dialog
    internal partial class DetailingOptionsControl : BaseOptionsPanelControl
    {
        /// <summary>
        /// This initializes the control following a load event.
        /// </summary>
        protected override void OnLoad( EventArgs e )
        {
            // In the designer the rest of this method is skipped, because it reads live settings,
            // resources and the window object, which only exist at run time.
            base.OnLoad( e ); if ( DesignMode ) return;

            // The enhanced shaded button's caption comes from the resource table and is not left
            // to the designer text.
            enhancedShadedButtonItem.Text = Resources.EnhancedShaded;
            // Font Name Combo Items Population
            AnnotationsEditTool.AddStrokeFonts(defaultFontForNewWindowsComboBox);

            // This must run before anything below reads CurrentSettings, canOverrideOnSheet or
            // initiallyOverridden, including the data bindings whose source is CurrentSettings.
            InitializeCurrentDetailSettings();
            // Fills the scope combo box from the window object and the override permission; the
            // indices 0, 1 and 2 chosen below assume those entries exist in that order.
            SettingsScopeHelper.LoadScopeTexts(WindowObject, scopeComboBox, canOverrideOnSheet);  
            // The handler is attached before any index is chosen. Because the combo starts with no
            // selection (index -1), the assignment below changes the index and raises
            // SelectedIndexChanged, so the handler runs once for the initial scope.
            scopeComboBox.SelectedIndexChanged += new EventHandler(scopeComboBox_SelectedIndexChanged);
            // With no window object, or when the license flag tested here is set, index 0 is
            // always used. Otherwise index 2 is used only when sheet overriding is allowed and the
            // settings start out overridden. For example, canOverrideOnSheet true with
            // initiallyOverridden false falls through to index 1.
            if (WindowObject == null || License.Instance.IsTRUMPF)
                scopeComboBox.SelectedIndex = 0;
            else if (this.canOverrideOnSheet && this.initiallyOverridden)
                scopeComboBox.SelectedIndex = 2;
            else
                scopeComboBox.SelectedIndex = 1;  // If override on sheet is not allowed, we set the combo box to something other than "all other selected sheets"

            // Attached before the starting value is set, but CheckedChanged only fires when the
            // value actually differs from the designer state, so the handler may not run here.
            sameAsDocumentCheckBox.CheckedChanged += new EventHandler(sameAsDocumentCheckBox_CheckedChanged);
            // The box starts checked when the settings are not overridden, for example
            // initiallyOverridden false gives Checked true.
            sameAsDocumentCheckBox.Checked = !this.initiallyOverridden;

            // Text boxes are bound to properties on this control rather than to CurrentSettings,
            // while the check boxes further down bind straight to CurrentSettings. Each text box
            // also binds Enabled to IndividualControlsEnabled, so changing that property enables
            // or disables all of them together.
            this.sectionLineArrowSizeTextBox.DataBindings.Add("Text", this, "SectionLineArrowSize");
            this.sectionLineArrowSizeTextBox.DataBindings.Add("Enabled", this, "IndividualControlsEnabled");
            this.sectionLineLengthTextBox.DataBindings.Add("Text", this, "SectionLineLength");
            this.sectionLineLengthTextBox.DataBindings.Add("Enabled", this, "IndividualControlsEnabled");
            this.defaultArrowLengthTextbox.DataBindings.Add("Text", this, "ProjectionArrowLength");
            this.defaultArrowLengthTextbox.DataBindings.Add("Enabled", this, "IndividualControlsEnabled");
            this.leaderCircleSizeTextBox.DataBindings.Add("Text", this, "LeaderCircleSize");
            this.leaderCircleSizeTextBox.DataBindings.Add("Enabled", this, "IndividualControlsEnabled");
            this.leaderArrowLengthTextBox.DataBindings.Add("Text", this, "LeaderArrowLength");
            this.leaderArrowLengthTextBox.DataBindings.Add("Enabled", this, "IndividualControlsEnabled");
            this.leaderArrowWidthTextBox.DataBindings.Add("Text", this, "LeaderArrowWidth");
            this.leaderArrowWidthTextBox.DataBindings.Add("Enabled", this, "IndividualControlsEnabled");
            this.defaultLeaderShoulderLengthTextBox.DataBindings.Add("Text", this, "DefaultLeaderShoulderLength");
            this.defaultLeaderShoulderLengthTextBox.DataBindings.Add("Enabled", this, "IndividualControlsEnabled");
            this.leaderTextBoxGapTextBox.DataBindings.Add("Text", this, "LeaderTextBoxGap");
            this.leaderTextBoxGapTextBox.DataBindings.Add("Enabled", this, "IndividualControlsEnabled");
            this.centerLinesExtendTextBox.DataBindings.Add("Text", this, "CenterLinesExtend");
            this.centerLinesExtendTextBox.DataBindings.Add("Enabled", this, "IndividualControlsEnabled");
            // Check boxes bind Checked straight to the matching boolean on CurrentSettings, so
            // toggling one writes that settings object without a property on this control in
            // between.
            this.enforceDimensionLineCheckBox.DataBindings.Add("Checked", this.CurrentSettings, "EnforceDimensionLine");
            this.enforceDimensionLineCheckBox.DataBindings.Add("Enabled", this, "IndividualControlsEnabled");
            this.showProjectedViewNotesCheckbox.DataBindings.Add("Checked", this.CurrentSettings, "ShowNotesForProjectedViews");
            this.showProjectedViewNotesCheckbox.DataBindings.Add("Enabled", this, "IndividualControlsEnabled");
            this.showProjectedViewArrowsCheckbox.DataBindings.Add("Checked", this.CurrentSettings, "ShowProjectedViewArrows");
            this.showProjectedViewArrowsCheckbox.DataBindings.Add("Enabled", this, "IndividualControlsEnabled");
            this.showAuxiliaryViewArrowsCheckbox.DataBindings.Add("Checked", this.CurrentSettings, "ShowAuxiliaryViewArrows");
            this.showAuxiliaryViewArrowsCheckbox.DataBindings.Add("Enabled", this, "IndividualControlsEnabled");
            this.showAuxiliaryViewNotesCheckbox.DataBindings.Add("Checked", this.CurrentSettings, "ShowNotesForAuxiliaryViews");
            this.showAuxiliaryViewNotesCheckbox.DataBindings.Add("Enabled", this, "IndividualControlsEnabled");
            this.showDatumTargetLineEndPointsCheckBox.DataBindings.Add("Checked", this.CurrentSettings, "DatumTargetShowLineEndPoints");
            this.showDatumTargetLineEndPointsCheckBox.DataBindings.Add("Enabled", this, "IndividualControlsEnabled");
            this.showZeroValueCheckBox.DataBindings.Add("Checked", this.CurrentSettings, "OrdinateDimsShowZeroBaseline");
            this.showZeroValueCheckBox.DataBindings.Add("Enabled", this, "IndividualControlsEnabled");
            this.dimensionTextIsHorizontalCheckBox.DataBindings.Add("Checked", this.CurrentSettings, "DimensionTextIsHorizontal");
            this.dimensionTextIsHorizontalCheckBox.DataBindings.Add("Enabled", this, "IndividualControlsEnabled");
            this.tightDimensionTextDistanceCheckBox.DataBindings.Add("Checked", this.CurrentSettings, "TightDimensionTextDistance");
            this.tightDimensionTextDistanceCheckBox.DataBindings.Add("Enabled", this, "IndividualControlsEnabled");
            this.extensionLineGapTextBox.DataBindings.Add("Text", this, "ExtensionLineGap");
            this.extensionLineGapTextBox.DataBindings.Add("Enabled", this, "IndividualControlsEnabled");
            this.extensionLineExtendTextBox.DataBindings.Add("Text", this, "ExtensionLineExtend");
            this.extensionLineExtendTextBox.DataBindings.Add("Enabled", this, "IndividualControlsEnabled");
            this.dimensionLineExtendTextBox.DataBindings.Add("Text", this, "DimensionLineExtend");
            this.dimensionLineExtendTextBox.DataBindings.Add("Enabled", this, "IndividualControlsEnabled");
            this.clippingEdgesExtentTextBox.DataBindings.Add("Text", this, "DefaultBrokenViewClippedEdgeExtent");
            this.clippingEdgesExtentTextBox.DataBindings.Add("Enabled", this, "IndividualControlsEnabled");
            this.dimensionTextOffsetTextBox.DataBindings.Add("Text", this, "DimensionTextOffset");
            this.dimensionTextOffsetTextBox.DataBindings.Add("Enabled", this, "IndividualControlsEnabled");
            this.foreshortenedSizeTextBox.DataBindings.Add("Text", this, "ForeshortenedSize");
            this.foreshortenedSizeTextBox.DataBindings.Add("Enabled", this, "IndividualControlsEnabled");
            this.defaultViewNameTextHeightRatioTextbox.DataBindings.Add("Text", this, "DetailViewNameTextHeightRatio");
            this.defaultViewNameTextHeightRatioTextbox.DataBindings.Add("Enabled", this, "IndividualControlsEnabled");
            this.datumCalloutTextHeightRatioTextBox.DataBindings.Add("Text", this, "DatumCalloutTextHeightRatio");
            this.datumCalloutTextHeightRatioTextBox.DataBindings.Add("Enabled", this, "IndividualControlsEnabled");
            this.datumTargetDefaultPointSizeTextBox.DataBindings.Add("Text", this, "DatumTargetPointSize");
            this.datumTargetDefaultPointSizeTextBox.DataBindings.Add("Enabled", this, "IndividualControlsEnabled");
            this.datumTargetAreaHatchSpacingTextBox.DataBindings.Add("Text", this, "DatumTargetHatchSpacing");
            this.datumTargetAreaHatchSpacingTextBox.DataBindings.Add("Enabled", this, "IndividualControlsEnabled");
            this.datumTargetAreaDefaultHatchAngleTextBox.DataBindings.Add("Text", this, "DatumTargetHatchAngle");
            this.datumTargetAreaDefaultHatchAngleTextBox.DataBindings.Add("Enabled", this, "IndividualControlsEnabled");
            this.defaultTextHeightTextBox.DataBindings.Add("Text", this, "DefaultTextHeight");
            this.defaultTextHeightTextBox.DataBindings.Add("Enabled", this, "IndividualControlsEnabled");
            this.defaultThickLineWeightTextBox.DataBindings.Add("Text", this, "DefaultThickLineWeight");
            this.defaultThickLineWeightTextBox.DataBindings.Add("Enabled", this, "IndividualControlsEnabled");
            this.defaultMediumLineWeightTextBox.DataBindings.Add("Text", this, "DefaultMediumLineWeight");
            this.defaultMediumLineWeightTextBox.DataBindings.Add("Enabled", this, "IndividualControlsEnabled");
            this.defaultThinLineWeightTextBox.DataBindings.Add("Text", this, "DefaultThinLineWeight");
            this.defaultThinLineWeightTextBox.DataBindings.Add("Enabled", this, "IndividualControlsEnabled");
            this.sectionArrowOutwardDistanceTextBox.DataBindings.Add("Text", this, "CrossSectionArrowOutwardDistance");
            this.sectionArrowOutwardDistanceTextBox.DataBindings.Add("Enabled", this, "IndividualControlsEnabled");
            this.hideAnnotationsBehindModelCheckBox.DataBindings.Add("Checked", this.CurrentSettings, "HideAnnotationsBehindModel");
            this.hideAnnotationsBehindModelCheckBox.DataBindings.Add("Enabled", this, "IndividualControlsEnabled");

            // The override check box's handler is attached before its starting value is set, so a
            // change from the designer state runs the handler.
            overrideDisplayColorCheckBox.CheckedChanged += new EventHandler(overrideDisplayColorCheckBox_CheckedChanged);
            // A null creation color means no override, so the box starts unchecked; any non-null
            // color starts it checked.
            overrideDisplayColorCheckBox.Checked = this.CurrentSettings.AnnotationCreationColor != null;

            // Both trim-back check boxes share one handler, so toggling either one runs the same
            // update.
            useAbsoluteTrimBackCheckBox.CheckedChanged += new EventHandler( useProportionTrimBackTextBox_CheckedChanged );
            useProportionTrimBackCheckBox.CheckedChanged += new EventHandler( useProportionTrimBackTextBox_CheckedChanged );
            // The two boxes get opposite values from IsTrimBackProportional, so exactly one of
            // them starts checked. For example, proportional true gives absolute unchecked and
            // proportional checked.
            useAbsoluteTrimBackCheckBox.Checked = !this.CurrentSettings.IsTrimBackProportional;
            useProportionTrimBackCheckBox.Checked = this.CurrentSettings.IsTrimBackProportional;

            // Handler first, then the starting value from the ordinate setting, so a change from
            // the designer state is seen by the handler.
            showCommonDimLineCheckBox.CheckedChanged += new EventHandler(showCommonDimLineCheckBox_CheckedChanged);
            showCommonDimLineCheckBox.Checked = this.CurrentSettings.OrdinateDimsShowCommonDimensionLine;
            // Only the handler is attached here; this box's checked state is not set directly
            // anywhere in this method.
            autoscaleDrawingSheetCheckBox.CheckedChanged += new EventHandler(autoscaleDrawingSheetCheckBox_CheckedChanged);

            // The rotate-text box starts from OrdinateDimsRotateText, with its handler already
            // attached.
            rotateTextCheckBox.CheckedChanged += new EventHandler(rotateTextCheckBox_CheckedChanged);
            rotateTextCheckBox.Checked = this.CurrentSettings.OrdinateDimsRotateText;
            // Called explicitly because the CheckedChanged event only fires on a real change, so
            // the enabled state would otherwise not match a value equal to the designer default.
            RotateTextCheckBox_UpdateEnabled();

            // Both color drop-downs get their handlers before the enabled states are computed
            // below.
            this.annotationCreationColorPickerDropDown.SelectedColorChanged += this.annotationCreationColorPickerDropDown_SelectedColorChanged;
            this.detailViewClippedEdgesColorDropDown.SelectedColorChanged += this.detailViewClippedEdgesColorDropDown_SelectedColorChanged;
            // These two updates run directly for the same reason as the rotate-text update: the
            // check boxes they depend on may not have raised CheckedChanged.
            this.annotationCreationColorPickerDropDown_UpdateEnabled();
            this.trimEditBoxes_UpdateEnabled();
            // The GTOL font combo is bound to IndividualControlsEnabled here; its fixed items are
            // added further down.
            this.defaultGtolFontNameComboBoxItem.DataBindings.Add("Enabled", this, "IndividualControlsEnabled");
            #region Dropdowns
            // dropdowns

            foreach (MultiViewProjection multiViewProjection in GetUserVisibleMultiViewProjectionValues())
                defaultViewProjectionComboBox.Items.Add(GetViewProjectionText(multiViewProjection));

            // Each combo below is filled in the order its GetUserVisible list returns, and each
            // value is converted to display text by the matching Get method.
            foreach (ProjectionArrowStyle projectionArrowStyle in GetUserVisibleProjectionArrowStyleValues())
                defaultProjectionArrowStyleComboBox.Items.Add(GetProjectionArrowStyleText(projectionArrowStyle));

            foreach (DefaultViewLayout defaultViewLayout in GetUserVisibleDefaultViewLayoutValues())
                defaultViewLayoutComboBox.Items.Add(GetDefaultViewLayoutText(defaultViewLayout));

            foreach (DetailViewNoteLayout noteLayout in GetUserVisibleDetailViewNoteLayoutValues())
                detailViewNoteLayoutComboBox.Items.Add(GetDetailViewNoteLayout(noteLayout));

            foreach (DetailViewNoteBoundaryPlacement placement in GetUserVisibleDetailViewNoteBoundaryPlacementValues())
                detailViewNoteBoundaryPlacementComboBox.Items.Add(GetDetailViewNoteBoundaryPlacement(placement));

            foreach ( CrossSectionArrowDisplayStyle style in GetUserVisibleCrossSectionArrowDisplayStyleValues() )
                this.sectionArrowDirectionDisplayStyleComboBox.Items.Add( GetCrossSectionArrowDisplayStyle( style ) );

            foreach ( VirtualSharpRenderingType type in GetUserVisibleVirtualSharpRenderingTypeValues() )
                virtualSharpStyleComboBoxItem.Items.Add( GetVirtualSharpRenderingType( type ) );

            foreach ( DatumSymbolFrame type in GetUserVisibleDatumSymbolFrameValues() )
                datumSymbolFrameComboBoxItem.Items.Add( GetDatumSymbolFrame( type ) );

            foreach ( DatumSymbolAttachment type in GetUserVisibleDatumSymbolAttachmentValues() )
                datumSymbolAttachmentComboBoxItem.Items.Add( GetDatumSymbolAttachment( type ) );

            foreach ( HatchFillStyle style in GetUserVisibleHatchFillStyleValues() )
                this.defaultSectionFillStyleComboBox.Items.Add( GetHatchFillStyle( style ) );

            foreach ( ThreadDisplayStandard standard in GetUserVisibleThreadDisplayStandards() )
                this.threadDisplayStandardComboBox.Items.Add( GetThreadDisplayStandardText( standard ) );

            // The designation text option uses a static text helper from SettingsResourceHelper
            // rather than a method on this control.
            foreach ( ThreadDiameterDimensionDesignationTextOption standard in GetUserVisibleThreadDiameterDimensionDesignationTextOptions() )
                this.threadDiameterDimensionDesignationTextOptionComboBoxItem.Items.Add( SettingsResourceHelper.GetThreadDiameterDimensionDesignationTextOptionText(standard) );

            // These three combos were filled above; their Enabled binding follows the same
            // IndividualControlsEnabled pattern as the text boxes.
            this.defaultViewProjectionComboBox.DataBindings.Add("Enabled", this, "IndividualControlsEnabled");
            this.defaultProjectionArrowStyleComboBox.DataBindings.Add("Enabled", this, "IndividualControlsEnabled");
            this.defaultViewLayoutComboBox.DataBindings.Add("Enabled", this, "IndividualControlsEnabled");

       
            // Each AddRange call turns a user-visible value list into an array of display strings,
            // passing the given text method for each element, and adds them all at once.
            defaultFillStyleComboBox.Items.AddRange( userVisibleDefaultFillStyleValues.ToArray( GetFillStyleText ) );
            this.defaultFillStyleComboBox.DataBindings.Add( "Enabled", this, "IndividualControlsEnabled" );

            defaultChamferDimensionStyleComboBox.Items.AddRange( userVisibleDefaultChamferDimensionStyles.ToArray( GetChamferDimensionTypeText ) );
            this.defaultChamferDimensionStyleComboBox.DataBindings.Add( "Enabled", this, "IndividualControlsEnabled" );

            defaultChamferDimensionTextStyleComboBox.Items.AddRange( userVisibleDefaultChamferDimensionTextStyles.ToArray( GetChamferDimensionTextFormatTypeText ) );
            this.defaultChamferDimensionTextStyleComboBox.DataBindings.Add( "Enabled", this, "IndividualControlsEnabled" );

            defaultDimensionArrowShapeComboBox.Items.AddRange( userVisibleDefaultDimensionArrowShapeValue.ToArray( GetDimensionArrowShapeText ) );
            this.defaultDimensionArrowShapeComboBox.DataBindings.Add( "Enabled", this, "IndividualControlsEnabled" );

            // The datum callout arrow combo reuses the dimension arrow text method, so both combos
            // show the same wording for the same arrow shape.
            defaultDatumCalloutLeaderArrowShapeComboBoxItem.Items.AddRange( userVisibleDefaultDatumCalloutArrowShapeValue.ToArray( GetDimensionArrowShapeText ) );
            this.defaultDatumCalloutLeaderArrowShapeComboBoxItem.DataBindings.Add( "Enabled", this, "IndividualControlsEnabled" );
            
            weldingSymbolsStandardComboBoxItem.Items.AddRange( userVisibleWeldingSymbolStandardValues.ToArray( GetWeldingSymbolStandardText ) );
            this.weldingSymbolsStandardComboBoxItem.DataBindings.Add( "Enabled", this, "IndividualControlsEnabled" );

            gdtStandardComboBoxItem.Items.AddRange( userVisibleGDTStandardValues.ToArray( GetGDTStandardText ) );
            this.gdtStandardComboBoxItem.DataBindings.Add( "Enabled", this, "IndividualControlsEnabled" );

            defaultDimensionTextLocationComboBox.Items.AddRange( userVisibleTextSideConnectPointLocations.ToArray( GetTextSideLocationText ) );
            this.defaultDimensionTextLocationComboBox.DataBindings.Add( "Enabled", this, "IndividualControlsEnabled" );

            // These combos were filled in the loops above and only get their Enabled binding here,
            // after the AddRange group.
            this.threadDisplayStandardComboBox.DataBindings.Add("Enabled", this, "IndividualControlsEnabled");
            this.defaultSectionFillStyleComboBox.DataBindings.Add("Enabled", this, "IndividualControlsEnabled");
            this.threadDiameterDimensionDesignationTextOptionComboBoxItem.DataBindings.Add("Enabled", this, "IndividualControlsEnabled");

            // The four standard-default buttons also follow IndividualControlsEnabled, so they
            // cannot be pressed while the individual controls are disabled.
            this.asmeDefaultButton.DataBindings.Add("Enabled", this, "IndividualControlsEnabled");
            this.isoDefaultButton.DataBindings.Add("Enabled", this, "IndividualControlsEnabled");
            this.jisDefaultButton.DataBindings.Add("Enabled", this, "IndividualControlsEnabled");
            this.cbDefaultButton.DataBindings.Add("Enabled", this, "IndividualControlsEnabled");


            // The GTOL font combo gets exactly two fixed entries, in the order of the two
            // FontHelper names.
            defaultGtolFontNameComboBoxItem.Items.Add(FontHelper.IsoFontName);
            defaultGtolFontNameComboBoxItem.Items.Add(FontHelper.AsmeFontName);

            // The note space combo offers the two space strings from the converter, view space
            // first and model space second.
            defaultNoteSpaceComboBoxItem.Items.Add(CosmeticSpaceTypeConverter.ViewSpaceString);
            defaultNoteSpaceComboBoxItem.Items.Add(CosmeticSpaceTypeConverter.ModelSpaceString);
            this.defaultNoteSpaceComboBoxItem.DataBindings.Add("Enabled", this, "IndividualControlsEnabled");

            // Line weight texts are the translated logical weight strings, listed in the order
            // LineWeight provides them.
            foreach (string lineWeightText in LineWeight.DefaultTranslatedLogicalLineWeightStrings)
                thicknessComboBox.Items.Add( lineWeightText );

            foreach (ILineStyle style in LineStyle.GetDefaultStyles())
                lineStyleComboBox.Items.Add( style.Name );
              
            // These three handlers are attached before the list gets its first selection, so
            // setting SelectedIndex below runs the list handler for the first assignment.
            lineStyleAssignmentListBox.SelectedValueChanged += new EventHandler(lineStyleAssignmentListBox_SelectedValueChanged);
            thicknessComboBox.SelectedValueChanged += new EventHandler(thicknessComboBox_SelectedValueChanged);
            lineStyleComboBox.SelectedValueChanged += new EventHandler(lineStyleComboBox_SelectedValueChanged);

            // One list entry is added per initial assignment name, so a list index lines up with
            // the position of that name in GetInitialAssignmentNames.
            foreach (string name in InitialUserDetailSettings.GetInitialAssignmentNames())
            {
                LineStyleAssignmentPair line;
                this.CurrentSettings.TryGetLineStyleAssignment(name, out line);
                lineStyleAssignmentListBox.Items.Add( GetLineStyleAssignmentText(name) );
            }

            // Selecting the first entry runs the SelectedValueChanged handler attached above; if
            // no assignment names were added, setting index 0 would throw
            // ArgumentOutOfRangeException.
            lineStyleAssignmentListBox.SelectedIndex = 0;
            #endregion
            // From here on, the user-wide defaults from UserSettings are copied into this
            // control's properties, separate from the per-document CurrentSettings.
            DefaultFontForNewWindows = UserSettings.Default.DefaultFontForNewWindows;
            DefaultGraphicsStyle = UserSettings.Default.DefaultGraphicsStyle;
            // The chained assignment stores the same starting value in both fields, keeping the
            // initial value beside the working one.
            preferShadedEnhanced = initialPreferShadedEnhanced = UserSettings.Default.DrawingPreferShadedEnhanced;

            DefaultHatchFillStyle = UserSettings.Default.DefaultHatchFillStyle;
            // The stored setting is inverted: CreateAreaCrossSections false means total cross
            // sections are created, and true means they are not.
            CreateTotalCrossSections = !UserSettings.Default.CreateAreaCrossSections;
            AutoscaleDrawings = UserSettings.Default.AutoscaleDrawingOption;
            DefaultDrawingScaleFormatOption = UserSettings.Default.DefaultDrawingScaleFormatOption;
            DefaultDrawingScale = UserSettings.Default.DefaultDrawingScaleOption;
            // This refresh runs before the scale text and prefix combos below receive their items;
            // it is repeated near the end of the method once every combo has been filled and laid
            // out.
            UpdateControlsFromCurrentSettings(false);
            // Scale text choices come from the user-visible list, followed by one blank entry.
            foreach (string scaleText in GetUserVisibleDetailViewScaleTextValues())
                detailViewNoteScaleTextComboBox.Items.Add(scaleText);
            // The blank entry is always added last, after every listed value.
            detailViewNoteScaleTextComboBox.Items.Add(string.Empty);

            // Detail text choices follow the same pattern: listed values, then one blank entry.
            foreach (string detailText in GetUserVisibleDetailViewDetailTextValues())
                detailViewNoteDetailTextComboBox.Items.Add(detailText);
            detailViewNoteDetailTextComboBox.Items.Add(string.Empty);

            // The auxiliary, projected and section prefix combos are each filled the same way,
            // with a blank entry after the listed prefixes.
            foreach (string prefix in GetUserVisibleAuxiliaryViewPrefixValues())
                this.defaultAuxiliaryViewLabelPrefixComboBox.Items.Add(prefix);
            this.defaultAuxiliaryViewLabelPrefixComboBox.Items.Add(string.Empty);

            foreach (string prefix in GetUserVisibleProjectedViewPrefixValues())
                this.defaultProjectedViewLabelPrefixComboBox.Items.Add(prefix);
            this.defaultProjectedViewLabelPrefixComboBox.Items.Add(string.Empty);

            foreach (string prefix in GetUserVisibleDefaultSectionViewNotePrefixValues())
                this.defaultSectionNameNotePrefixComboBox.Items.Add(prefix);
            this.defaultSectionNameNotePrefixComboBox.Items.Add(string.Empty);


            // The custom scale handlers are attached before the combo is filled, so
            // FillNearbyScaleValues runs with them already in place.
            this.customScaleComboBox.TextChanged += this.customScaleComboBox_TextChanged;
            this.customScaleComboBox.LostFocus += this.customScaleComboBox_LostFocus;
            FillNearbyScaleValues();

            // Layout is suspended while the controls are moved and resized, so the panel does not
            // lay itself out again after every single change.
            this.SuspendLayout();

            // This chain runs from label15 to the scope combo to the same-as-document box. The
            // second call uses the control moved by the first, so the calls must stay in this
            // order.
            FormHelper.PositionControlToRight(label15, scopeComboBox, 10);
            FormHelper.PositionControlToRight(scopeComboBox, sameAsDocumentCheckBox, 10);
            // The four buttons are sized to their text before they are chained, so each position
            // below is based on the final width of the button before it.
            FormHelper.ResizeControlToFitText(asmeDefaultButton, 10);
            FormHelper.ResizeControlToFitText(isoDefaultButton, 10);
            FormHelper.ResizeControlToFitText(jisDefaultButton, 10);
            FormHelper.ResizeControlToFitText(cbDefaultButton, 10);
            FormHelper.PositionControlToRight(asmeDefaultButton, isoDefaultButton, 20);
            FormHelper.PositionControlToRight(isoDefaultButton, jisDefaultButton, 20);
            FormHelper.PositionControlToRight(jisDefaultButton, cbDefaultButton, 20);

            // The font combo and item panel are placed against the two labels, each pair matched
            // by position in the two arrays.
            FormHelper.PositionControlsToRight(
                new Control[] { this.label18, this.label30 },
                new Control[] { defaultFontForNewWindowsComboBox, this.itemPanel3 },
                20);

            // The combos are sized to their contents here, after all items were added, and before
            // the position calls below use their widths.
            FormHelper.ResizeControlsToFitText(new Control[] {
                this.defaultViewProjectionComboBox, this.defaultViewLayoutComboBox, this.detailViewNoteLayoutComboBox, this.detailViewNoteDetailTextComboBox, this.detailViewNoteScaleTextComboBox, this.defaultSectionNameNotePrefixComboBox,
                this.detailViewNoteBoundaryPlacementComboBox, this.sectionArrowDirectionDisplayStyleComboBox, this.threadDisplayStandardComboBox, this.datumSymbolAttachmentComboBoxItem,
                this.defaultFillStyleComboBox, this.defaultDimensionArrowShapeComboBox, this.defaultDimensionTextLocationComboBox, this.defaultGtolFontNameComboBoxItem, 
                this.defaultNoteSpaceComboBoxItem, this.virtualSharpStyleComboBoxItem, this.datumSymbolFrameComboBoxItem, this.datumSymbolAttachmentComboBoxItem,
                this.threadDiameterDimensionDesignationTextOptionComboBoxItem, this.weldingSymbolsStandardComboBoxItem, this.gdtStandardComboBoxItem,
                this.defaultSectionFillStyleComboBox, this.defaultProjectionArrowStyleComboBox, this.defaultProjectedViewLabelPrefixComboBox, this.defaultAuxiliaryViewLabelPrefixComboBox }, 10);

            // From here, labels and their editors are aligned in columns, and each
            // PositionControlsToRight call pairs the controls of its two arrays.
            FormHelper.PositionControlToRight(label14, itemPanel2, 10);
            FormHelper.PositionControlsToRight(
                new Control[] { this.defaultViewLabel, this.defaultViewLayoutLabel, label1, label2, this.detailViewNameTextHeightRatioLabel, this.detailViewNameLayoutLabel, detailViewNoteDetailTextLabel, detailViewNoteScaleTextLabel, defaultSectionNameNotePrefixTextLabel, 
                    this.detailViewNoteBoundaryPlacementLabel, this.label17, this.label19, this.threadDisplayStandardLabel, this.defaultViewProjectionArrowStyleLabel, showProjectedViewNotesCheckbox, showProjectedViewArrowsCheckbox, defaultProjectedViewPrefixLabel, showAuxiliaryViewArrowsCheckbox,
                    showAuxiliaryViewNotesCheckbox, defaultAuxiliaryViewPrefixLabel, defaultArrowLengthLabel },
                new Control[] { this.defaultViewProjectionComboBox, this.defaultViewLayoutComboBox, this.sectionLineArrowSizeTextBox, this.sectionLineLengthTextBox, this.defaultViewNameTextHeightRatioTextbox, this.detailViewNoteLayoutComboBox, this.detailViewNoteDetailTextComboBox,
                    this.detailViewNoteScaleTextComboBox, this.defaultSectionNameNotePrefixComboBox, this.detailViewNoteBoundaryPlacementComboBox, this.sectionArrowOutwardDistanceTextBox, this.sectionArrowDirectionDisplayStyleComboBox, this.threadDisplayStandardComboBox,
                    this.defaultProjectionArrowStyleComboBox, this.defaultProjectedViewLabelPrefixComboBox, this.defaultAuxiliaryViewLabelPrefixComboBox, defaultArrowLengthTextbox}, 
                20);

            FormHelper.PositionControlToRight(this.defaultSectionFillStyleLabel, this.defaultSectionFillStyleComboBox, 20);

            FormHelper.ResizeControlToFitText(this.customScaleComboBox, 10);
            FormHelper.PositionControlToRight(this.customScaleLabel, this.customScaleComboBox, 10);

            FormHelper.PositionControlsToRight(
                new Control[] { this.defaultTextHeightLabel, label3, label4, label5, label6, label7, this.label23, label8, this.label25, label9, label10, this.label38, this.label24, this.label26, this.label27, this.threadDiameterDimensionDesignationTextOptionLabel,
                    this.label28, this.label29, this.label31, this.label32, this.label33, this.label34, this.label37 },
                new Control[] { defaultTextHeightTextBox, leaderCircleSizeTextBox, leaderArrowLengthTextBox, leaderArrowWidthTextBox, defaultLeaderShoulderLengthTextBox, leaderTextBoxGapTextBox, centerLinesExtendTextBox,
                    defaultFillStyleComboBox, defaultDimensionArrowShapeComboBox, defaultDimensionTextLocationComboBox, this.defaultGtolFontNameComboBoxItem, defaultNoteSpaceComboBoxItem,
                    this.virtualSharpStyleComboBoxItem, this.datumSymbolFrameComboBoxItem, this.datumSymbolAttachmentComboBoxItem, this.threadDiameterDimensionDesignationTextOptionComboBoxItem,
                    this.datumCalloutTextHeightRatioTextBox, this.datumTargetDefaultPointSizeTextBox, this.datumTargetAreaHatchSpacingTextBox, this.datumTargetAreaDefaultHatchAngleTextBox,
                    this.defaultDatumCalloutLeaderArrowShapeComboBoxItem, this.weldingSymbolsStandardComboBoxItem, this.gdtStandardComboBoxItem }, 20);

            // The text box column from the first array serves as the reference for the next label
            // column, and the next call uses those same labels as references for a third column,
            // so these two calls must run in this order.
            FormHelper.PositionControlsToRight(
                new Control[] { this.defaultTextHeightTextBox, this.leaderCircleSizeTextBox, this.leaderArrowLengthTextBox, this.leaderArrowWidthTextBox, this.defaultLeaderShoulderLengthTextBox, this.leaderTextBoxGapTextBox },
                new Control[] { this.label12, this.label13, this.label16, this.label11, this.foreshortenedSizeLabel, this.label35, this.label36 },
                20);

            FormHelper.PositionControlsToRight(
                new Control[] { this.label12, this.label13, this.label16, this.foreshortenedSizeLabel, this.label11, this.label35, this.label36 },
                new Control[] { this.extensionLineGapTextBox, this.extensionLineExtendTextBox, this.dimensionLineExtendTextBox, this.dimensionTextOffsetTextBox,
                    this.foreshortenedSizeTextBox, this.defaultChamferDimensionStyleComboBox, this.defaultChamferDimensionTextStyleComboBox },
                20);

            // The three line weight labels and text boxes are aligned as one small column pair.
            FormHelper.PositionControlsToRight(
                new Control[] { this.defaultThickLineWeightLabel, this.defaultMediumLineWeightLabel, this.defaultThinLineWeightLabel },
                new Control[] { this.defaultThickLineWeightTextBox, this.defaultMediumLineWeightTextBox, this.defaultThinLineWeightTextBox },
                20);

            // The list box is sized to its text with no padding before it is used as a reference
            // in the call below.
            FormHelper.ResizeControlToFitText(lineStyleAssignmentListBox, 0);
            // The line style list and the weight text boxes serve as references for the group box,
            // line style and thickness combos, and the clipped-edge controls to their right.
            FormHelper.PositionControlsToRight(
                new Control[] { lineStyleAssignmentListBox, defaultThickLineWeightTextBox, defaultMediumLineWeightTextBox, defaultThinLineWeightTextBox },
                new Control[] { groupBox1, label21, lineStyleComboBox, label20, thicknessComboBox,
                    this.detailClippingEdgeColorLabel, this.detailViewClippedEdgesColorItemPanel, this.clippingEdgesExtentTextBox, this.extendLabel }, 20);

            // ResumeLayout(false) ends the suspension without laying out pending changes, and
            // PerformLayout then forces one full layout pass with the new sizes and positions.
            this.ResumeLayout(false);
            this.PerformLayout();
            // This second refresh runs after every combo has its items and every control has its
            // final place, unlike the first one, which ran before the scale and prefix combos were
            // filled.
            UpdateControlsFromCurrentSettings(false);
            // Runs after all filling, binding and placing is done, so it works on the complete set
            // of controls.
            DisableControlsIfNecessary();
            // The flag is set only as the last step, so any code that checks it sees true only
            // after every step of this method has finished without an exception.
            IsDetailingOptionsControlLoaded = true;
        }
    }
    #endregion
}
