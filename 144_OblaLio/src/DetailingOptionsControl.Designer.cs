namespace OblaLio
{
    using DevComponents.DotNetBar;
    using DevComponents.DotNetBar.Controls;
    using OblaLio.Controls;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    internal partial class DetailingOptionsControl : BaseOptionsPanelControl
    {
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(DetailingOptionsControl));
            this.defaultViewProjectionComboBox = new SCComboBoxEx();
            this.defaultViewLabel = new Label();
            this.label1 = new Label();
            this.sectionLineArrowSizeTextBox = new TextBoxX();
            this.label2 = new Label();
            this.sectionLineLengthTextBox = new TextBoxX();
            this.label3 = new Label();
            this.leaderCircleSizeTextBox = new TextBoxX();
            this.label4 = new Label();
            this.leaderArrowLengthTextBox = new TextBoxX();
            this.label5 = new Label();
            this.leaderArrowWidthTextBox = new TextBoxX();
            this.label6 = new Label();
            this.defaultLeaderShoulderLengthTextBox = new TextBoxX();
            this.label7 = new Label();
            this.leaderTextBoxGapTextBox = new TextBoxX();
            this.defaultFillStyleComboBox = new SCComboBoxEx();
            this.label8 = new Label();
            this.enforceDimensionLineCheckBox = new SCCheckBoxX();
            this.dimensionTextIsHorizontalCheckBox = new SCCheckBoxX();
            this.defaultDimensionTextLocationComboBox = new SCComboBoxEx();
            this.label9 = new Label();
            this.label10 = new Label();
            this.label12 = new Label();
            this.extensionLineGapTextBox = new TextBoxX();
            this.label11 = new Label();
            this.extensionLineExtendTextBox = new TextBoxX();
            this.label13 = new Label();
            this.dimensionLineExtendTextBox = new TextBoxX();
            this.label14 = new Label();
            this.itemPanel2 = new ItemPanel();
            this.annotationCreationColorPickerDropDown = new ColorPickerDropDown();
            this.viewOptionsPanelEx = new PanelEx();
            this.annotationOptionsPanelEx = new PanelEx();
            this.overrideDisplayColorCheckBox = new SCCheckBoxX();
            this.defaultGtolFontNameComboBoxItem = new SCComboBoxEx();
            this.scopeComboBox = new SCComboBoxEx();
            this.label15 = new Label();
            this.sameAsDocumentCheckBox = new SCCheckBoxX();
            this.defaultDetailSettingsPanel = new PanelEx();
            this.asmeDefaultButton = new Button();
            this.isoDefaultButton = new Button();
            this.jisDefaultButton = new Button();
            this.tightDimensionTextDistanceCheckBox = new SCCheckBoxX();
            this.dimensionTextOffsetTextBox = new TextBoxX();
            this.label16 = new Label();
            this.defaultViewLayoutLabel = new Label();
            this.defaultViewLayoutComboBox = new SCComboBoxEx();
            this.defaultTextHeightTextBox = new TextBoxX();
            this.defaultTextHeightLabel = new Label();
            this.detailViewNameTextHeightRatioLabel = new Label();
            this.detailViewNameLayoutLabel = new Label();
            this.detailViewNoteLayoutComboBox = new SCComboBoxEx();
            this.defaultViewNameTextHeightRatioTextbox = new TextBoxX();
            this.detailViewNoteDetailTextLabel = new Label();
            this.detailViewNoteDetailTextComboBox = new SCComboBoxEx();
            this.detailViewNoteScaleTextLabel = new Label();
            this.detailViewNoteScaleTextComboBox = new SCComboBoxEx();
            this.detailViewNoteBoundaryPlacementLabel = new Label();
            this.detailViewNoteBoundaryPlacementComboBox = new SCComboBoxEx();
            this.sectionArrowOutwardDistanceTextBox = new TextBoxX();
            this.label17 = new Label();
            this.sectionLineArrowPenetrationDistanceTextBox = new TextBoxX();
            this.label19 = new Label();
            this.sectionArrowDirectionDisplayStyleComboBox = new SCComboBoxEx();
            this.defaultSectionNameNotePrefixTextLabel = new Label();
            this.defaultSectionNameNotePrefixComboBox = new SCComboBoxEx();
            this.defaultThickLineWeightLabel = new Label();
            this.defaultThinLineWeightLabel = new Label();
            this.defaultThickLineWeightTextBox = new TextBoxX();
            this.defaultThinLineWeightTextBox = new TextBoxX();
            this.lineStyleOptionsPanelEx = new SCPanelEx();
            this.label20 = new Label();
            this.thicknessComboBox = new SCComboBoxEx();
            this.label21 = new Label();
            this.label22 = new Label();
            this.lineStyleComboBox = new SCComboBoxEx();
            this.lineStyleAssignmentListBox = new System.Windows.Forms.ListBox();
            this.threadDisplayStandardLabel = new Label();
            this.threadDisplayStandardComboBox = new SCComboBoxEx();
            this.label23 = new Label();
            this.centerLinesExtendTextBox = new TextBoxX();
            this.label24 = new Label();
            this.virtualSharpStyleComboBoxItem = new SCComboBoxEx();
            this.label25 = new Label();
            this.defaultDimensionArrowShapeComboBox = new SCComboBoxEx();
            this.showCommonDimLineCheckBox = new SCCheckBoxX();
            this.showZeroValueCheckBox = new SCCheckBoxX();
            this.rotateTextCheckBox = new SCCheckBoxX();
            this.datumSymbolFrameComboBoxItem = new SCComboBoxEx();
            this.label26 = new Label();
            this.datumSymbolAttachmentComboBoxItem = new SCComboBoxEx();
            this.label27 = new Label();
            this.cbDefaultButton = new Button();
            this.groupBox1 = new GroupBox();
            this.sectionLineArrowPenetrationDistanceRatioTextBox = new TextBoxX();
            this.useProportionTrimBackCheckBox = new SCCheckBoxX();
            this.useAbsoluteTrimBackCheckBox = new SCCheckBoxX();
            this.threadDiameterDimensionDesignationTextOptionComboBoxItem = new SCComboBoxEx();
            this.threadDiameterDimensionDesignationTextOptionLabel = new Label();
            this.panelEx1 = new PanelEx();
            this.panelEx2 = new PanelEx();
            this.label18 = new Label();
            this.panelEx3 = new PanelEx();
            this.itemPanel3 = new ItemPanel();
            this.itemContainer1 = new ItemContainer();
            this.graphicsModeButtonItem = new ButtonItem();
            this.solidButtonItem = new ButtonItem();
            this.enhancedShadedButtonItem = new ButtonItem();
            this.wireframeButtonItem = new ButtonItem();
            this.hiddenLineButtonItem = new ButtonItem();
            this.hiddenLineRemovedButtonItem = new ButtonItem();
            this.comboItem1 = new DevComponents.Editors.ComboItem();
            this.comboItem2 = new DevComponents.Editors.ComboItem();
            this.comboItem3 = new DevComponents.Editors.ComboItem();
            this.comboItem4 = new DevComponents.Editors.ComboItem();
            this.label30 = new Label();
            this.applicationDefaultsPanel = new System.Windows.Forms.Panel();
            this.defaultsPanel = new System.Windows.Forms.Panel();
            this.createTotalCrossSectionsCheckBox = new SCCheckBoxX();
            this.customScaleComboBox = new SCComboBoxEx();
            this.customScaleLabel = new Label();
            this.autoscaleDrawingSheetCheckBox = new SCCheckBoxX();
            this.defaultFontForNewWindowsComboBox = new SCFontComboBoxEx();
            this.defaultSectionFillStyleComboBox = new SCComboBoxEx();
            this.defaultSectionFillStyleLabel = new Label();
            this.documentOptionsPanel = new System.Windows.Forms.Panel();
            this.label38 = new Label();
            this.defaultNoteSpaceComboBoxItem = new SCComboBoxEx();
            this.gdtStandardComboBoxItem = new SCComboBoxEx();
            this.label37 = new Label();
            this.hideAnnotationsBehindModelCheckBox = new SCCheckBoxX();
            this.defaultChamferDimensionTextStyleComboBox = new SCComboBoxEx();
            this.label36 = new Label();
            this.defaultChamferDimensionStyleComboBox = new SCComboBoxEx();
            this.label35 = new Label();
            this.defaultArrowLengthLabel = new Label();
            this.defaultArrowLengthTextbox = new TextBoxX();
            this.defaultAuxiliaryViewPrefixLabel = new Label();
            this.defaultAuxiliaryViewLabelPrefixComboBox = new SCComboBoxEx();
            this.defaultProjectedViewPrefixLabel = new Label();
            this.defaultProjectedViewLabelPrefixComboBox = new SCComboBoxEx();
            this.showProjectedViewArrowsCheckbox = new SCCheckBoxX();
            this.showAuxiliaryViewArrowsCheckbox = new SCCheckBoxX();
            this.showAuxiliaryViewNotesCheckbox = new SCCheckBoxX();
            this.showProjectedViewNotesCheckbox = new SCCheckBoxX();
            this.defaultProjectionArrowStyleComboBox = new SCComboBoxEx();
            this.defaultViewProjectionArrowStyleLabel = new Label();
            this.foreshortenedSizeTextBox = new TextBoxX();
            this.foreshortenedSizeLabel = new Label();
            this.extendLabel = new Label();
            this.clippingEdgesExtentTextBox = new TextBoxX();
            this.defaultMediumLineWeightLabel = new Label();
            this.defaultMediumLineWeightTextBox = new TextBoxX();
            this.weldingSymbolsStandardComboBoxItem = new SCComboBoxEx();
            this.label34 = new Label();
            this.detailClippingEdgeColorLabel = new Label();
            this.detailViewClippedEdgesColorItemPanel = new ItemPanel();
            this.detailViewClippedEdgesColorDropDown = new ColorPickerDropDown();
            this.showDatumTargetLineEndPointsCheckBox = new SCCheckBoxX();
            this.defaultDatumCalloutLeaderArrowShapeComboBoxItem = new SCComboBoxEx();
            this.label33 = new Label();
            this.label32 = new Label();
            this.datumTargetAreaDefaultHatchAngleTextBox = new TextBoxX();
            this.label31 = new Label();
            this.datumTargetAreaHatchSpacingTextBox = new TextBoxX();
            this.label29 = new Label();
            this.datumTargetDefaultPointSizeTextBox = new TextBoxX();
            this.datumCalloutTextHeightRatioTextBox = new TextBoxX();
            this.label28 = new Label();
            this.applicationOptionsPanel = new System.Windows.Forms.Panel();
            this.groupBox1.SuspendLayout();
            this.applicationDefaultsPanel.SuspendLayout();
            this.defaultsPanel.SuspendLayout();
            this.documentOptionsPanel.SuspendLayout();
            this.applicationOptionsPanel.SuspendLayout();
            this.SuspendLayout();
            //
            // defaultViewProjectionComboBox
            //
            this.defaultViewProjectionComboBox.DisplayMember = "Text";
            this.defaultViewProjectionComboBox.DrawMode = DrawMode.OwnerDrawFixed;
            this.defaultViewProjectionComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.defaultViewProjectionComboBox, "defaultViewProjectionComboBox");
            this.defaultViewProjectionComboBox.FormattingEnabled = true;
            this.defaultViewProjectionComboBox.Name = "defaultViewProjectionComboBox";
            //
            // defaultViewLabel
            //
            resources.ApplyResources(this.defaultViewLabel, "defaultViewLabel");
            this.defaultViewLabel.Name = "defaultViewLabel";
            //
            // label1
            //
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            //
            // sectionLineArrowSizeTextBox
            //
            this.sectionLineArrowSizeTextBox.Border.Class = "TextBoxBorder";
            this.sectionLineArrowSizeTextBox.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.sectionLineArrowSizeTextBox, "sectionLineArrowSizeTextBox");
            this.sectionLineArrowSizeTextBox.Name = "sectionLineArrowSizeTextBox";
            //
            // label2
            //
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            //
            // sectionLineLengthTextBox
            //
            this.sectionLineLengthTextBox.Border.Class = "TextBoxBorder";
            this.sectionLineLengthTextBox.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.sectionLineLengthTextBox, "sectionLineLengthTextBox");
            this.sectionLineLengthTextBox.Name = "sectionLineLengthTextBox";
            //
            // label3
            //
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            //
            // leaderCircleSizeTextBox
            //
            this.leaderCircleSizeTextBox.Border.Class = "TextBoxBorder";
            this.leaderCircleSizeTextBox.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.leaderCircleSizeTextBox, "leaderCircleSizeTextBox");
            this.leaderCircleSizeTextBox.Name = "leaderCircleSizeTextBox";
            //
            // label4
            //
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            //
            // leaderArrowLengthTextBox
            //
            this.leaderArrowLengthTextBox.Border.Class = "TextBoxBorder";
            this.leaderArrowLengthTextBox.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.leaderArrowLengthTextBox, "leaderArrowLengthTextBox");
            this.leaderArrowLengthTextBox.Name = "leaderArrowLengthTextBox";
            //
            // label5
            //
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            //
            // leaderArrowWidthTextBox
            //
            this.leaderArrowWidthTextBox.Border.Class = "TextBoxBorder";
            this.leaderArrowWidthTextBox.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.leaderArrowWidthTextBox, "leaderArrowWidthTextBox");
            this.leaderArrowWidthTextBox.Name = "leaderArrowWidthTextBox";
            //
            // label6
            //
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            //
            // defaultLeaderShoulderLengthTextBox
            //
            this.defaultLeaderShoulderLengthTextBox.Border.Class = "TextBoxBorder";
            this.defaultLeaderShoulderLengthTextBox.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.defaultLeaderShoulderLengthTextBox, "defaultLeaderShoulderLengthTextBox");
            this.defaultLeaderShoulderLengthTextBox.Name = "defaultLeaderShoulderLengthTextBox";
            //
            // label7
            //
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            //
            // leaderTextBoxGapTextBox
            //
            this.leaderTextBoxGapTextBox.Border.Class = "TextBoxBorder";
            this.leaderTextBoxGapTextBox.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.leaderTextBoxGapTextBox, "leaderTextBoxGapTextBox");
            this.leaderTextBoxGapTextBox.Name = "leaderTextBoxGapTextBox";
            //
            // defaultFillStyleComboBox
            //
            this.defaultFillStyleComboBox.DisplayMember = "Text";
            this.defaultFillStyleComboBox.DrawMode = DrawMode.OwnerDrawFixed;
            this.defaultFillStyleComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.defaultFillStyleComboBox, "defaultFillStyleComboBox");
            this.defaultFillStyleComboBox.FormattingEnabled = true;
            this.defaultFillStyleComboBox.Name = "defaultFillStyleComboBox";
            //
            // label8
            //
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            //
            // enforceDimensionLineCheckBox
            //
            resources.ApplyResources(this.enforceDimensionLineCheckBox, "enforceDimensionLineCheckBox");
            this.enforceDimensionLineCheckBox.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.enforceDimensionLineCheckBox.Name = "enforceDimensionLineCheckBox";
            //
            // dimensionTextIsHorizontalCheckBox
            //
            resources.ApplyResources(this.dimensionTextIsHorizontalCheckBox, "dimensionTextIsHorizontalCheckBox");
            this.dimensionTextIsHorizontalCheckBox.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.dimensionTextIsHorizontalCheckBox.Name = "dimensionTextIsHorizontalCheckBox";
            //
            // defaultDimensionTextLocationComboBox
            //
            this.defaultDimensionTextLocationComboBox.DisplayMember = "Text";
            this.defaultDimensionTextLocationComboBox.DrawMode = DrawMode.OwnerDrawFixed;
            this.defaultDimensionTextLocationComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.defaultDimensionTextLocationComboBox, "defaultDimensionTextLocationComboBox");
            this.defaultDimensionTextLocationComboBox.FormattingEnabled = true;
            this.defaultDimensionTextLocationComboBox.Name = "defaultDimensionTextLocationComboBox";
            //
            // label9
            //
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            //
            // label10
            //
            resources.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";
            //
            // label12
            //
            resources.ApplyResources(this.label12, "label12");
            this.label12.Name = "label12";
            //
            // extensionLineGapTextBox
            //
            this.extensionLineGapTextBox.Border.Class = "TextBoxBorder";
            this.extensionLineGapTextBox.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.extensionLineGapTextBox, "extensionLineGapTextBox");
            this.extensionLineGapTextBox.Name = "extensionLineGapTextBox";
            //
            // label11
            //
            resources.ApplyResources(this.label11, "label11");
            this.label11.Name = "label11";
            //
            // extensionLineExtendTextBox
            //
            this.extensionLineExtendTextBox.Border.Class = "TextBoxBorder";
            this.extensionLineExtendTextBox.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.extensionLineExtendTextBox, "extensionLineExtendTextBox");
            this.extensionLineExtendTextBox.Name = "extensionLineExtendTextBox";
            //
            // label13
            //
            resources.ApplyResources(this.label13, "label13");
            this.label13.Name = "label13";
            //
            // dimensionLineExtendTextBox
            //
            this.dimensionLineExtendTextBox.Border.Class = "TextBoxBorder";
            this.dimensionLineExtendTextBox.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.dimensionLineExtendTextBox, "dimensionLineExtendTextBox");
            this.dimensionLineExtendTextBox.Name = "dimensionLineExtendTextBox";
            //
            // label14
            //
            resources.ApplyResources(this.label14, "label14");
            this.label14.Name = "label14";
            //
            // itemPanel2
            //
            this.itemPanel2.BackgroundStyle.BackColor = System.Drawing.Color.White;
            this.itemPanel2.BackgroundStyle.BorderBottomWidth = 1;
            this.itemPanel2.BackgroundStyle.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(157)))), ((int)(((byte)(185)))));
            this.itemPanel2.BackgroundStyle.BorderLeftWidth = 1;
            this.itemPanel2.BackgroundStyle.BorderRightWidth = 1;
            this.itemPanel2.BackgroundStyle.BorderTopWidth = 1;
            this.itemPanel2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemPanel2.BackgroundStyle.PaddingBottom = 1;
            this.itemPanel2.BackgroundStyle.PaddingLeft = 1;
            this.itemPanel2.BackgroundStyle.PaddingRight = 1;
            this.itemPanel2.BackgroundStyle.PaddingTop = 1;
            this.itemPanel2.ContainerControlProcessDialogKey = true;
            this.itemPanel2.DragDropSupport = true;
            this.itemPanel2.Items.AddRange(new BaseItem[] {
            this.annotationCreationColorPickerDropDown});
            this.itemPanel2.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.itemPanel2.LicenseKey = "YOUR-DOTNETBAR-LICENSE-KEY";
            resources.ApplyResources(this.itemPanel2, "itemPanel2");
            this.itemPanel2.Name = "itemPanel2";
            this.itemPanel2.ResizeItemsToFit = false;
            // 
            // annotationCreationColorPickerDropDown
            // 
            this.annotationCreationColorPickerDropDown.ImageFixedSize = new System.Drawing.Size(48, 16);
            this.annotationCreationColorPickerDropDown.Name = "annotationCreationColorPickerDropDown";
            (this.annotationCreationColorPickerDropDown.ContainerControl as ItemPanel).Width = 70;
            (this.annotationCreationColorPickerDropDown.ContainerControl as ItemPanel).Height = 24;
            //
            // viewOptionsPanelEx
            //
            resources.ApplyResources(this.viewOptionsPanelEx, "viewOptionsPanelEx");
            this.viewOptionsPanelEx.CanvasColor = SystemColors.Control;
            this.viewOptionsPanelEx.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.viewOptionsPanelEx.DisabledBackColor = Color.Empty;
            this.viewOptionsPanelEx.Name = "viewOptionsPanelEx";
            this.viewOptionsPanelEx.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.viewOptionsPanelEx.Style.BackColor2.Color = Color.FromArgb(((int)(((byte)(227)))), ((int)(((byte)(239)))), ((int)(((byte)(255)))));
            this.viewOptionsPanelEx.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.viewOptionsPanelEx.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.viewOptionsPanelEx.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Top;
            this.viewOptionsPanelEx.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.viewOptionsPanelEx.Style.GradientAngle = 90;
            //
            // annotationOptionsPanelEx
            //
            resources.ApplyResources(this.annotationOptionsPanelEx, "annotationOptionsPanelEx");
            this.annotationOptionsPanelEx.CanvasColor = SystemColors.Control;
            this.annotationOptionsPanelEx.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.annotationOptionsPanelEx.DisabledBackColor = Color.Empty;
            this.annotationOptionsPanelEx.Name = "annotationOptionsPanelEx";
            this.annotationOptionsPanelEx.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.annotationOptionsPanelEx.Style.BackColor2.Color = Color.FromArgb(((int)(((byte)(227)))), ((int)(((byte)(239)))), ((int)(((byte)(255)))));
            this.annotationOptionsPanelEx.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.annotationOptionsPanelEx.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.annotationOptionsPanelEx.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Top;
            this.annotationOptionsPanelEx.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.annotationOptionsPanelEx.Style.GradientAngle = 90;
            //
            // overrideDisplayColorCheckBox
            //
            resources.ApplyResources(this.overrideDisplayColorCheckBox, "overrideDisplayColorCheckBox");
            this.overrideDisplayColorCheckBox.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.overrideDisplayColorCheckBox.Name = "overrideDisplayColorCheckBox";
            //
            // defaultGtolFontNameComboBoxItem
            //
            this.defaultGtolFontNameComboBoxItem.DisplayMember = "Text";
            this.defaultGtolFontNameComboBoxItem.DrawMode = DrawMode.OwnerDrawFixed;
            this.defaultGtolFontNameComboBoxItem.DropDownStyle = ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.defaultGtolFontNameComboBoxItem, "defaultGtolFontNameComboBoxItem");
            this.defaultGtolFontNameComboBoxItem.FormattingEnabled = true;
            this.defaultGtolFontNameComboBoxItem.Name = "defaultGtolFontNameComboBoxItem";
            this.defaultGtolFontNameComboBoxItem.SelectedValueChanged += new System.EventHandler(this.defaultGtolFontNameComboBoxItem_SelectedValueChanged);
            //
            // scopeComboBox
            //
            this.scopeComboBox.DisplayMember = "Text";
            this.scopeComboBox.DrawMode = DrawMode.OwnerDrawFixed;
            this.scopeComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.scopeComboBox, "scopeComboBox");
            this.scopeComboBox.FormattingEnabled = true;
            this.scopeComboBox.Name = "scopeComboBox";
            //
            // label15
            //
            resources.ApplyResources(this.label15, "label15");
            this.label15.Name = "label15";
            //
            // sameAsDocumentCheckBox
            //
            resources.ApplyResources(this.sameAsDocumentCheckBox, "sameAsDocumentCheckBox");
            this.sameAsDocumentCheckBox.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.sameAsDocumentCheckBox.Name = "sameAsDocumentCheckBox";
            //
            // defaultDetailSettingsPanel
            //
            resources.ApplyResources(this.defaultDetailSettingsPanel, "defaultDetailSettingsPanel");
            this.defaultDetailSettingsPanel.CanvasColor = SystemColors.Control;
            this.defaultDetailSettingsPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.defaultDetailSettingsPanel.DisabledBackColor = Color.Empty;
            this.defaultDetailSettingsPanel.Name = "defaultDetailSettingsPanel";
            this.defaultDetailSettingsPanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.defaultDetailSettingsPanel.Style.BackColor2.Color = Color.FromArgb(((int)(((byte)(227)))), ((int)(((byte)(239)))), ((int)(((byte)(255)))));
            this.defaultDetailSettingsPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.defaultDetailSettingsPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.defaultDetailSettingsPanel.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Top;
            this.defaultDetailSettingsPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.defaultDetailSettingsPanel.Style.GradientAngle = 90;
            //
            // asmeDefaultButton
            //
            resources.ApplyResources(this.asmeDefaultButton, "asmeDefaultButton");
            this.asmeDefaultButton.Name = "asmeDefaultButton";
            this.asmeDefaultButton.UseVisualStyleBackColor = true;
            this.asmeDefaultButton.Click += new System.EventHandler(this.asmeDefaultButton_Click);
            //
            // isoDefaultButton
            //
            resources.ApplyResources(this.isoDefaultButton, "isoDefaultButton");
            this.isoDefaultButton.Name = "isoDefaultButton";
            this.isoDefaultButton.UseVisualStyleBackColor = true;
            this.isoDefaultButton.Click += new System.EventHandler(this.isoDefaultButton_Click);
            //
            // jisDefaultButton
            //
            resources.ApplyResources(this.jisDefaultButton, "jisDefaultButton");
            this.jisDefaultButton.Name = "jisDefaultButton";
            this.jisDefaultButton.UseVisualStyleBackColor = true;
            this.jisDefaultButton.Click += new System.EventHandler(this.jisDefaultButton_Click);
            //
            // tightDimensionTextDistanceCheckBox
            //
            resources.ApplyResources(this.tightDimensionTextDistanceCheckBox, "tightDimensionTextDistanceCheckBox");
            this.tightDimensionTextDistanceCheckBox.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tightDimensionTextDistanceCheckBox.Name = "tightDimensionTextDistanceCheckBox";
            //
            // dimensionTextOffsetTextBox
            //
            this.dimensionTextOffsetTextBox.Border.Class = "TextBoxBorder";
            this.dimensionTextOffsetTextBox.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.dimensionTextOffsetTextBox, "dimensionTextOffsetTextBox");
            this.dimensionTextOffsetTextBox.Name = "dimensionTextOffsetTextBox";
            //
            // label16
            //
            resources.ApplyResources(this.label16, "label16");
            this.label16.Name = "label16";
            //
            // defaultViewLayoutLabel
            //
            resources.ApplyResources(this.defaultViewLayoutLabel, "defaultViewLayoutLabel");
            this.defaultViewLayoutLabel.Name = "defaultViewLayoutLabel";
            //
            // defaultViewLayoutComboBox
            //
            this.defaultViewLayoutComboBox.DisplayMember = "Text";
            this.defaultViewLayoutComboBox.DrawMode = DrawMode.OwnerDrawFixed;
            this.defaultViewLayoutComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.defaultViewLayoutComboBox, "defaultViewLayoutComboBox");
            this.defaultViewLayoutComboBox.FormattingEnabled = true;
            this.defaultViewLayoutComboBox.Name = "defaultViewLayoutComboBox";
            //
            // defaultTextHeightTextBox
            //
            this.defaultTextHeightTextBox.Border.Class = "TextBoxBorder";
            this.defaultTextHeightTextBox.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.defaultTextHeightTextBox, "defaultTextHeightTextBox");
            this.defaultTextHeightTextBox.Name = "defaultTextHeightTextBox";
            //
            // defaultTextHeightLabel
            //
            resources.ApplyResources(this.defaultTextHeightLabel, "defaultTextHeightLabel");
            this.defaultTextHeightLabel.Name = "defaultTextHeightLabel";
            //
            // detailViewNameTextHeightRatioLabel
            //
            resources.ApplyResources(this.detailViewNameTextHeightRatioLabel, "detailViewNameTextHeightRatioLabel");
            this.detailViewNameTextHeightRatioLabel.Name = "detailViewNameTextHeightRatioLabel";
            //
            // detailViewNameLayoutLabel
            //
            resources.ApplyResources(this.detailViewNameLayoutLabel, "detailViewNameLayoutLabel");
            this.detailViewNameLayoutLabel.Name = "detailViewNameLayoutLabel";
            //
            // detailViewNoteLayoutComboBox
            //
            this.detailViewNoteLayoutComboBox.DisplayMember = "Text";
            this.detailViewNoteLayoutComboBox.DrawMode = DrawMode.OwnerDrawFixed;
            this.detailViewNoteLayoutComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.detailViewNoteLayoutComboBox, "detailViewNoteLayoutComboBox");
            this.detailViewNoteLayoutComboBox.FormattingEnabled = true;
            this.detailViewNoteLayoutComboBox.Name = "detailViewNoteLayoutComboBox";
            //
            // defaultViewNameTextHeightRatioTextbox
            //
            this.defaultViewNameTextHeightRatioTextbox.Border.Class = "TextBoxBorder";
            this.defaultViewNameTextHeightRatioTextbox.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.defaultViewNameTextHeightRatioTextbox, "defaultViewNameTextHeightRatioTextbox");
            this.defaultViewNameTextHeightRatioTextbox.Name = "defaultViewNameTextHeightRatioTextbox";
            //
            // detailViewNoteDetailTextLabel
            //
            resources.ApplyResources(this.detailViewNoteDetailTextLabel, "detailViewNoteDetailTextLabel");
            this.detailViewNoteDetailTextLabel.Name = "detailViewNoteDetailTextLabel";
            //
            // detailViewNoteDetailTextComboBox
            //
            this.detailViewNoteDetailTextComboBox.DisplayMember = "Text";
            this.detailViewNoteDetailTextComboBox.DrawMode = DrawMode.OwnerDrawFixed;
            resources.ApplyResources(this.detailViewNoteDetailTextComboBox, "detailViewNoteDetailTextComboBox");
            this.detailViewNoteDetailTextComboBox.Name = "detailViewNoteDetailTextComboBox";
            //
            // detailViewNoteScaleTextLabel
            //
            resources.ApplyResources(this.detailViewNoteScaleTextLabel, "detailViewNoteScaleTextLabel");
            this.detailViewNoteScaleTextLabel.Name = "detailViewNoteScaleTextLabel";
            //
            // detailViewNoteScaleTextComboBox
            //
            this.detailViewNoteScaleTextComboBox.DisplayMember = "Text";
            this.detailViewNoteScaleTextComboBox.DrawMode = DrawMode.OwnerDrawFixed;
            resources.ApplyResources(this.detailViewNoteScaleTextComboBox, "detailViewNoteScaleTextComboBox");
            this.detailViewNoteScaleTextComboBox.FormattingEnabled = true;
            this.detailViewNoteScaleTextComboBox.Name = "detailViewNoteScaleTextComboBox";
            //
            // detailViewNoteBoundaryPlacementLabel
            //
            resources.ApplyResources(this.detailViewNoteBoundaryPlacementLabel, "detailViewNoteBoundaryPlacementLabel");
            this.detailViewNoteBoundaryPlacementLabel.Name = "detailViewNoteBoundaryPlacementLabel";
            //
            // detailViewNoteBoundaryPlacementComboBox
            //
            this.detailViewNoteBoundaryPlacementComboBox.DisplayMember = "Text";
            this.detailViewNoteBoundaryPlacementComboBox.DrawMode = DrawMode.OwnerDrawFixed;
            this.detailViewNoteBoundaryPlacementComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.detailViewNoteBoundaryPlacementComboBox, "detailViewNoteBoundaryPlacementComboBox");
            this.detailViewNoteBoundaryPlacementComboBox.FormattingEnabled = true;
            this.detailViewNoteBoundaryPlacementComboBox.Name = "detailViewNoteBoundaryPlacementComboBox";
            //
            // sectionArrowOutwardDistanceTextBox
            //
            this.sectionArrowOutwardDistanceTextBox.Border.Class = "TextBoxBorder";
            this.sectionArrowOutwardDistanceTextBox.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.sectionArrowOutwardDistanceTextBox, "sectionArrowOutwardDistanceTextBox");
            this.sectionArrowOutwardDistanceTextBox.Name = "sectionArrowOutwardDistanceTextBox";
            //
            // label17
            //
            resources.ApplyResources(this.label17, "label17");
            this.label17.Name = "label17";
            //
            // sectionLineArrowPenetrationDistanceTextBox
            //
            this.sectionLineArrowPenetrationDistanceTextBox.Border.Class = "TextBoxBorder";
            this.sectionLineArrowPenetrationDistanceTextBox.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.sectionLineArrowPenetrationDistanceTextBox, "sectionLineArrowPenetrationDistanceTextBox");
            this.sectionLineArrowPenetrationDistanceTextBox.Name = "sectionLineArrowPenetrationDistanceTextBox";
            //
            // label19
            //
            resources.ApplyResources(this.label19, "label19");
            this.label19.Name = "label19";
            //
            // sectionArrowDirectionDisplayStyleComboBox
            //
            this.sectionArrowDirectionDisplayStyleComboBox.DisplayMember = "Text";
            this.sectionArrowDirectionDisplayStyleComboBox.DrawMode = DrawMode.OwnerDrawFixed;
            this.sectionArrowDirectionDisplayStyleComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.sectionArrowDirectionDisplayStyleComboBox, "sectionArrowDirectionDisplayStyleComboBox");
            this.sectionArrowDirectionDisplayStyleComboBox.FormattingEnabled = true;
            this.sectionArrowDirectionDisplayStyleComboBox.Name = "sectionArrowDirectionDisplayStyleComboBox";
            //
            // defaultSectionNameNotePrefixTextLabel
            //
            resources.ApplyResources(this.defaultSectionNameNotePrefixTextLabel, "defaultSectionNameNotePrefixTextLabel");
            this.defaultSectionNameNotePrefixTextLabel.Name = "defaultSectionNameNotePrefixTextLabel";
            //
            // defaultSectionNameNotePrefixComboBox
            //
            this.defaultSectionNameNotePrefixComboBox.DisplayMember = "Text";
            this.defaultSectionNameNotePrefixComboBox.DrawMode = DrawMode.OwnerDrawFixed;
            resources.ApplyResources(this.defaultSectionNameNotePrefixComboBox, "defaultSectionNameNotePrefixComboBox");
            this.defaultSectionNameNotePrefixComboBox.FormattingEnabled = true;
            this.defaultSectionNameNotePrefixComboBox.Name = "defaultSectionNameNotePrefixComboBox";
            //
            // defaultThickLineWeightLabel
            //
            resources.ApplyResources(this.defaultThickLineWeightLabel, "defaultThickLineWeightLabel");
            this.defaultThickLineWeightLabel.Name = "defaultThickLineWeightLabel";
            //
            // defaultThinLineWeightLabel
            //
            resources.ApplyResources(this.defaultThinLineWeightLabel, "defaultThinLineWeightLabel");
            this.defaultThinLineWeightLabel.Name = "defaultThinLineWeightLabel";
            //
            // defaultThickLineWeightTextBox
            //
            this.defaultThickLineWeightTextBox.Border.Class = "TextBoxBorder";
            this.defaultThickLineWeightTextBox.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.defaultThickLineWeightTextBox, "defaultThickLineWeightTextBox");
            this.defaultThickLineWeightTextBox.Name = "defaultThickLineWeightTextBox";
            //
            // defaultThinLineWeightTextBox
            //
            this.defaultThinLineWeightTextBox.Border.Class = "TextBoxBorder";
            this.defaultThinLineWeightTextBox.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.defaultThinLineWeightTextBox, "defaultThinLineWeightTextBox");
            this.defaultThinLineWeightTextBox.Name = "defaultThinLineWeightTextBox";
            //
            // lineStyleOptionsPanelEx
            //
            resources.ApplyResources(this.lineStyleOptionsPanelEx, "lineStyleOptionsPanelEx");
            this.lineStyleOptionsPanelEx.CanvasColor = SystemColors.Control;
            this.lineStyleOptionsPanelEx.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.lineStyleOptionsPanelEx.DisabledBackColor = Color.Empty;
            this.lineStyleOptionsPanelEx.Name = "lineStyleOptionsPanelEx";
            this.lineStyleOptionsPanelEx.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.lineStyleOptionsPanelEx.Style.BackColor2.Color = Color.FromArgb(((int)(((byte)(227)))), ((int)(((byte)(239)))), ((int)(((byte)(255)))));
            this.lineStyleOptionsPanelEx.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.lineStyleOptionsPanelEx.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.lineStyleOptionsPanelEx.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Top;
            this.lineStyleOptionsPanelEx.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.lineStyleOptionsPanelEx.Style.GradientAngle = 90;
            //
            // label20
            //
            resources.ApplyResources(this.label20, "label20");
            this.label20.Name = "label20";
            //
            // thicknessComboBox
            //
            this.thicknessComboBox.DisplayMember = "Text";
            this.thicknessComboBox.DrawMode = DrawMode.OwnerDrawFixed;
            this.thicknessComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.thicknessComboBox, "thicknessComboBox");
            this.thicknessComboBox.FormattingEnabled = true;
            this.thicknessComboBox.Name = "thicknessComboBox";
            //
            // label21
            //
            resources.ApplyResources(this.label21, "label21");
            this.label21.Name = "label21";
            //
            // label22
            //
            resources.ApplyResources(this.label22, "label22");
            this.label22.Name = "label22";
            //
            // lineStyleComboBox
            //
            this.lineStyleComboBox.DisplayMember = "Text";
            this.lineStyleComboBox.DrawMode = DrawMode.OwnerDrawFixed;
            this.lineStyleComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.lineStyleComboBox, "lineStyleComboBox");
            this.lineStyleComboBox.FormattingEnabled = true;
            this.lineStyleComboBox.Name = "lineStyleComboBox";
            //
            // lineStyleAssignmentListBox
            //
            this.lineStyleAssignmentListBox.FormattingEnabled = true;
            resources.ApplyResources(this.lineStyleAssignmentListBox, "lineStyleAssignmentListBox");
            this.lineStyleAssignmentListBox.Name = "lineStyleAssignmentListBox";
            //
            // threadDisplayStandardLabel
            //
            resources.ApplyResources(this.threadDisplayStandardLabel, "threadDisplayStandardLabel");
            this.threadDisplayStandardLabel.Name = "threadDisplayStandardLabel";
            //
            // threadDisplayStandardComboBox
            //
            this.threadDisplayStandardComboBox.DisplayMember = "Text";
            this.threadDisplayStandardComboBox.DrawMode = DrawMode.OwnerDrawFixed;
            this.threadDisplayStandardComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.threadDisplayStandardComboBox, "threadDisplayStandardComboBox");
            this.threadDisplayStandardComboBox.FormattingEnabled = true;
            this.threadDisplayStandardComboBox.Name = "threadDisplayStandardComboBox";
            //
            // label23
            //
            resources.ApplyResources(this.label23, "label23");
            this.label23.Name = "label23";
            //
            // centerLinesExtendTextBox
            //
            this.centerLinesExtendTextBox.Border.Class = "TextBoxBorder";
            this.centerLinesExtendTextBox.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.centerLinesExtendTextBox, "centerLinesExtendTextBox");
            this.centerLinesExtendTextBox.Name = "centerLinesExtendTextBox";
            //
            // label24
            //
            resources.ApplyResources(this.label24, "label24");
            this.label24.Name = "label24";
            //
            // virtualSharpStyleComboBoxItem
            //
            this.virtualSharpStyleComboBoxItem.DisplayMember = "Text";
            this.virtualSharpStyleComboBoxItem.DrawMode = DrawMode.OwnerDrawFixed;
            this.virtualSharpStyleComboBoxItem.DropDownStyle = ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.virtualSharpStyleComboBoxItem, "virtualSharpStyleComboBoxItem");
            this.virtualSharpStyleComboBoxItem.FormattingEnabled = true;
            this.virtualSharpStyleComboBoxItem.Name = "virtualSharpStyleComboBoxItem";
            //
            // label25
            //
            resources.ApplyResources(this.label25, "label25");
            this.label25.Name = "label25";
            //
            // defaultDimensionArrowShapeComboBox
            //
            this.defaultDimensionArrowShapeComboBox.DisplayMember = "Text";
            this.defaultDimensionArrowShapeComboBox.DrawMode = DrawMode.OwnerDrawFixed;
            this.defaultDimensionArrowShapeComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.defaultDimensionArrowShapeComboBox, "defaultDimensionArrowShapeComboBox");
            this.defaultDimensionArrowShapeComboBox.FormattingEnabled = true;
            this.defaultDimensionArrowShapeComboBox.Name = "defaultDimensionArrowShapeComboBox";
            //
            // showCommonDimLineCheckBox
            //
            resources.ApplyResources(this.showCommonDimLineCheckBox, "showCommonDimLineCheckBox");
            this.showCommonDimLineCheckBox.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.showCommonDimLineCheckBox.Name = "showCommonDimLineCheckBox";
            //
            // showZeroValueCheckBox
            //
            resources.ApplyResources(this.showZeroValueCheckBox, "showZeroValueCheckBox");
            this.showZeroValueCheckBox.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.showZeroValueCheckBox.Name = "showZeroValueCheckBox";
            //
            // rotateTextCheckBox
            //
            resources.ApplyResources(this.rotateTextCheckBox, "rotateTextCheckBox");
            this.rotateTextCheckBox.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.rotateTextCheckBox.Name = "rotateTextCheckBox";
            //
            // datumSymbolFrameComboBoxItem
            //
            this.datumSymbolFrameComboBoxItem.DisplayMember = "Text";
            this.datumSymbolFrameComboBoxItem.DrawMode = DrawMode.OwnerDrawFixed;
            this.datumSymbolFrameComboBoxItem.DropDownStyle = ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.datumSymbolFrameComboBoxItem, "datumSymbolFrameComboBoxItem");
            this.datumSymbolFrameComboBoxItem.FormattingEnabled = true;
            this.datumSymbolFrameComboBoxItem.Name = "datumSymbolFrameComboBoxItem";
            //
            // label26
            //
            resources.ApplyResources(this.label26, "label26");
            this.label26.Name = "label26";
            //
            // datumSymbolAttachmentComboBoxItem
            //
            this.datumSymbolAttachmentComboBoxItem.DisplayMember = "Text";
            this.datumSymbolAttachmentComboBoxItem.DrawMode = DrawMode.OwnerDrawFixed;
            this.datumSymbolAttachmentComboBoxItem.DropDownStyle = ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.datumSymbolAttachmentComboBoxItem, "datumSymbolAttachmentComboBoxItem");
            this.datumSymbolAttachmentComboBoxItem.FormattingEnabled = true;
            this.datumSymbolAttachmentComboBoxItem.Name = "datumSymbolAttachmentComboBoxItem";
            //
            // label27
            //
            resources.ApplyResources(this.label27, "label27");
            this.label27.Name = "label27";
            //
            // cbDefaultButton
            //
            resources.ApplyResources(this.cbDefaultButton, "cbDefaultButton");
            this.cbDefaultButton.Name = "cbDefaultButton";
            this.cbDefaultButton.UseVisualStyleBackColor = true;
            this.cbDefaultButton.Click += new System.EventHandler(this.cbDefaultButton_Click);
            //
            // groupBox1
            //
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Controls.Add(this.sectionLineArrowPenetrationDistanceRatioTextBox);
            this.groupBox1.Controls.Add(this.useProportionTrimBackCheckBox);
            this.groupBox1.Controls.Add(this.useAbsoluteTrimBackCheckBox);
            this.groupBox1.Controls.Add(this.sectionLineArrowPenetrationDistanceTextBox);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            //
            // sectionLineArrowPenetrationDistanceRatioTextBox
            //
            this.sectionLineArrowPenetrationDistanceRatioTextBox.Border.Class = "TextBoxBorder";
            this.sectionLineArrowPenetrationDistanceRatioTextBox.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.sectionLineArrowPenetrationDistanceRatioTextBox, "sectionLineArrowPenetrationDistanceRatioTextBox");
            this.sectionLineArrowPenetrationDistanceRatioTextBox.Name = "sectionLineArrowPenetrationDistanceRatioTextBox";
            //
            // useProportionTrimBackCheckBox
            //
            resources.ApplyResources(this.useProportionTrimBackCheckBox, "useProportionTrimBackCheckBox");
            this.useProportionTrimBackCheckBox.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.useProportionTrimBackCheckBox.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.useProportionTrimBackCheckBox.Name = "useProportionTrimBackCheckBox";
            //
            // useAbsoluteTrimBackCheckBox
            //
            resources.ApplyResources(this.useAbsoluteTrimBackCheckBox, "useAbsoluteTrimBackCheckBox");
            this.useAbsoluteTrimBackCheckBox.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.useAbsoluteTrimBackCheckBox.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.useAbsoluteTrimBackCheckBox.Name = "useAbsoluteTrimBackCheckBox";
            //
            // threadDiameterDimensionDesignationTextOptionComboBoxItem
            //
            this.threadDiameterDimensionDesignationTextOptionComboBoxItem.DisplayMember = "Text";
            this.threadDiameterDimensionDesignationTextOptionComboBoxItem.DrawMode = DrawMode.OwnerDrawFixed;
            this.threadDiameterDimensionDesignationTextOptionComboBoxItem.DropDownStyle = ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.threadDiameterDimensionDesignationTextOptionComboBoxItem, "threadDiameterDimensionDesignationTextOptionComboBoxItem");
            this.threadDiameterDimensionDesignationTextOptionComboBoxItem.FormattingEnabled = true;
            this.threadDiameterDimensionDesignationTextOptionComboBoxItem.Name = "threadDiameterDimensionDesignationTextOptionComboBoxItem";
            //
            // threadDiameterDimensionDesignationTextOptionLabel
            //
            resources.ApplyResources(this.threadDiameterDimensionDesignationTextOptionLabel, "threadDiameterDimensionDesignationTextOptionLabel");
            this.threadDiameterDimensionDesignationTextOptionLabel.Name = "threadDiameterDimensionDesignationTextOptionLabel";
            //
            // panelEx1
            //
            resources.ApplyResources(this.panelEx1, "panelEx1");
            this.panelEx1.CanvasColor = SystemColors.Control;
            this.panelEx1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.panelEx1.DisabledBackColor = Color.Empty;
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Style.BackColor1.Color = Color.FromArgb(((int)(((byte)(227)))), ((int)(((byte)(239)))), ((int)(((byte)(255)))));
            this.panelEx1.Style.BackColor2.Alpha = ((byte)(100));
            this.panelEx1.Style.BackColor2.Color = Color.FromArgb(((int)(((byte)(117)))), ((int)(((byte)(140)))), ((int)(((byte)(173)))));
            this.panelEx1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEx1.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelEx1.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Top;
            this.panelEx1.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx1.Style.GradientAngle = 90;
            //
            // panelEx2
            //
            resources.ApplyResources(this.panelEx2, "panelEx2");
            this.panelEx2.CanvasColor = SystemColors.Control;
            this.panelEx2.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.panelEx2.DisabledBackColor = Color.Empty;
            this.panelEx2.Name = "panelEx2";
            this.panelEx2.Style.BackColor1.Color = Color.FromArgb(((int)(((byte)(227)))), ((int)(((byte)(239)))), ((int)(((byte)(255)))));
            this.panelEx2.Style.BackColor2.Alpha = ((byte)(100));
            this.panelEx2.Style.BackColor2.Color = Color.FromArgb(((int)(((byte)(117)))), ((int)(((byte)(140)))), ((int)(((byte)(173)))));
            this.panelEx2.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEx2.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelEx2.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Top;
            this.panelEx2.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx2.Style.GradientAngle = 90;
            //
            // label18
            //
            resources.ApplyResources(this.label18, "label18");
            this.label18.Name = "label18";
            //
            // panelEx3
            //
            resources.ApplyResources(this.panelEx3, "panelEx3");
            this.panelEx3.CanvasColor = SystemColors.Control;
            this.panelEx3.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.panelEx3.DisabledBackColor = Color.Empty;
            this.panelEx3.Name = "panelEx3";
            this.panelEx3.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelEx3.Style.BackColor2.Color = Color.FromArgb(((int)(((byte)(227)))), ((int)(((byte)(239)))), ((int)(((byte)(255)))));
            this.panelEx3.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEx3.Style.BorderColor.Color = Color.FromArgb(((int)(((byte)(101)))), ((int)(((byte)(147)))), ((int)(((byte)(207)))));
            this.panelEx3.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Top;
            this.panelEx3.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx3.Style.GradientAngle = 90;
            //
            // itemPanel3
            //
            resources.ApplyResources(this.itemPanel3, "itemPanel3");
            this.itemPanel3.BackgroundStyle.BackColor = System.Drawing.Color.White;
            this.itemPanel3.BackgroundStyle.BorderBottomWidth = 1;
            this.itemPanel3.BackgroundStyle.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(157)))), ((int)(((byte)(185)))));
            this.itemPanel3.BackgroundStyle.BorderLeftWidth = 1;
            this.itemPanel3.BackgroundStyle.BorderRightWidth = 1;
            this.itemPanel3.BackgroundStyle.BorderTopWidth = 1;
            this.itemPanel3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemPanel3.BackgroundStyle.PaddingBottom = 1;
            this.itemPanel3.BackgroundStyle.PaddingLeft = 1;
            this.itemPanel3.BackgroundStyle.PaddingRight = 1;
            this.itemPanel3.BackgroundStyle.PaddingTop = 1;
            this.itemPanel3.ContainerControlProcessDialogKey = true;
            this.itemPanel3.DragDropSupport = true;
            this.itemPanel3.Items.AddRange(new BaseItem[] {
            this.itemContainer1});
            this.itemPanel3.LicenseKey = "YOUR-DOTNETBAR-LICENSE-KEY";
            this.itemPanel3.Name = "itemPanel3";
            // 
            // itemContainer1
            // 
            this.itemContainer1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer1.MinimumSize = new System.Drawing.Size(200, 0);
            this.itemContainer1.Name = "itemContainer1";
            this.itemContainer1.SubItems.AddRange(new BaseItem[] {
            this.graphicsModeButtonItem});
            this.itemContainer1.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // graphicsModeButtonItem
            // 
            this.graphicsModeButtonItem.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.graphicsModeButtonItem.FixedSize = new System.Drawing.Size(200, 0);
            this.graphicsModeButtonItem.Image = ((System.Drawing.Image)(resources.GetObject("graphicsModeButtonItem.Image")));
            this.graphicsModeButtonItem.Name = "graphicsModeButtonItem";
            this.graphicsModeButtonItem.PopupSide = DevComponents.DotNetBar.ePopupSide.Bottom;
            this.graphicsModeButtonItem.SubItems.AddRange(new BaseItem[] {
            this.solidButtonItem,
            this.enhancedShadedButtonItem,
            this.wireframeButtonItem,
            this.hiddenLineButtonItem,
            this.hiddenLineRemovedButtonItem});
            resources.ApplyResources(this.graphicsModeButtonItem, "graphicsModeButtonItem");
            this.graphicsModeButtonItem.Click += new System.EventHandler(this.graphicsModeButtonItem_Click);
            // 
            // solidButtonItem
            // 
            this.solidButtonItem.Image = ((System.Drawing.Image)(resources.GetObject("solidButtonItem.Image")));
            this.solidButtonItem.Name = "solidButtonItem";
            resources.ApplyResources(this.solidButtonItem, "solidButtonItem");
            this.solidButtonItem.Click += new System.EventHandler(this.solidButtonItem_Click);
            // 
            // enhancedShadedButtonItem
            // 
            this.enhancedShadedButtonItem.Image = global::OblaLio.Properties.ImageResources.GraphicsShadedEnhanced16;
            this.enhancedShadedButtonItem.Name = "enhancedShadedButtonItem";
            this.enhancedShadedButtonItem.Click += new System.EventHandler(this.enhancedShadedButtonItem_Click);
            // 
            // wireframeButtonItem
            // 
            this.wireframeButtonItem.Image = ((System.Drawing.Image)(resources.GetObject("wireframeButtonItem.Image")));
            this.wireframeButtonItem.Name = "wireframeButtonItem";
            resources.ApplyResources(this.wireframeButtonItem, "wireframeButtonItem");
            this.wireframeButtonItem.Click += new System.EventHandler(this.wireframeButtonItem_Click);
            // 
            // hiddenLineButtonItem
            // 
            this.hiddenLineButtonItem.Image = ((System.Drawing.Image)(resources.GetObject("hiddenLineButtonItem.Image")));
            this.hiddenLineButtonItem.Name = "hiddenLineButtonItem";
            resources.ApplyResources(this.hiddenLineButtonItem, "hiddenLineButtonItem");
            this.hiddenLineButtonItem.Click += new System.EventHandler(this.hiddenLineButtonItem_Click);
            // 
            // hiddenLineRemovedButtonItem
            // 
            this.hiddenLineRemovedButtonItem.Image = ((System.Drawing.Image)(resources.GetObject("hiddenLineRemovedButtonItem.Image")));
            this.hiddenLineRemovedButtonItem.Name = "hiddenLineRemovedButtonItem";
            resources.ApplyResources(this.hiddenLineRemovedButtonItem, "hiddenLineRemovedButtonItem");
            this.hiddenLineRemovedButtonItem.Click += new System.EventHandler(this.hiddenLineRemovedButtonItem_Click);
            // 
            // comboItem1
            // 
            this.comboItem1.Image = global::OblaLio.Properties.ImageResources.GraphicsShaded32;
            resources.ApplyResources(this.comboItem1, "comboItem1");
            // 
            // comboItem2
            // 
            this.comboItem2.Image = global::OblaLio.Properties.ImageResources.GraphicsWireframe32;
            resources.ApplyResources(this.comboItem2, "comboItem2");
            // 
            // comboItem3
            // 
            this.comboItem3.Image = global::OblaLio.Properties.ImageResources.GraphicsHiddenLine32;
            resources.ApplyResources(this.comboItem3, "comboItem3");
            // 
            // comboItem4
            // 
            this.comboItem4.Image = global::OblaLio.Properties.ImageResources.GraphicsHiddenLineRemoved32;
            resources.ApplyResources(this.comboItem4, "comboItem4");
            //
            // label30
            //
            resources.ApplyResources(this.label30, "label30");
            this.label30.Name = "label30";
            //
            // applicationDefaultsPanel
            //
            resources.ApplyResources(this.applicationDefaultsPanel, "applicationDefaultsPanel");
            this.applicationDefaultsPanel.Controls.Add(this.panelEx3);
            this.applicationDefaultsPanel.Controls.Add(this.defaultsPanel);
            this.applicationDefaultsPanel.Name = "applicationDefaultsPanel";
            //
            // defaultsPanel
            //
            this.defaultsPanel.Controls.Add(this.createTotalCrossSectionsCheckBox);
            this.defaultsPanel.Controls.Add(this.customScaleComboBox);
            this.defaultsPanel.Controls.Add(this.label18);
            this.defaultsPanel.Controls.Add(this.customScaleLabel);
            this.defaultsPanel.Controls.Add(this.itemPanel3);
            this.defaultsPanel.Controls.Add(this.autoscaleDrawingSheetCheckBox);
            this.defaultsPanel.Controls.Add(this.label30);
            this.defaultsPanel.Controls.Add(this.defaultFontForNewWindowsComboBox);
            this.defaultsPanel.Controls.Add(this.defaultSectionFillStyleComboBox);
            this.defaultsPanel.Controls.Add(this.defaultSectionFillStyleLabel);
            resources.ApplyResources(this.defaultsPanel, "defaultsPanel");
            this.defaultsPanel.Name = "defaultsPanel";
            //
            // createTotalCrossSectionsCheckBox
            //
            resources.ApplyResources(this.createTotalCrossSectionsCheckBox, "createTotalCrossSectionsCheckBox");
            this.createTotalCrossSectionsCheckBox.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.createTotalCrossSectionsCheckBox.Name = "createTotalCrossSectionsCheckBox";
            //
            // customScaleComboBox
            //
            this.customScaleComboBox.DisplayMember = "Text";
            this.customScaleComboBox.DrawMode = DrawMode.OwnerDrawFixed;
            resources.ApplyResources(this.customScaleComboBox, "customScaleComboBox");
            this.customScaleComboBox.FormattingEnabled = true;
            this.customScaleComboBox.Name = "customScaleComboBox";
            //
            // customScaleLabel
            //
            resources.ApplyResources(this.customScaleLabel, "customScaleLabel");
            this.customScaleLabel.Name = "customScaleLabel";
            //
            // autoscaleDrawingSheetCheckBox
            //
            resources.ApplyResources(this.autoscaleDrawingSheetCheckBox, "autoscaleDrawingSheetCheckBox");
            this.autoscaleDrawingSheetCheckBox.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.autoscaleDrawingSheetCheckBox.Name = "autoscaleDrawingSheetCheckBox";
            //
            // defaultFontForNewWindowsComboBox
            //
            this.defaultFontForNewWindowsComboBox.DisplayMember = "Text";
            this.defaultFontForNewWindowsComboBox.DrawMode = DrawMode.OwnerDrawVariable;
            this.defaultFontForNewWindowsComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.defaultFontForNewWindowsComboBox.DropDownWidth = 400;
            resources.ApplyResources(this.defaultFontForNewWindowsComboBox, "defaultFontForNewWindowsComboBox");
            this.defaultFontForNewWindowsComboBox.FormattingEnabled = true;
            this.defaultFontForNewWindowsComboBox.Name = "defaultFontForNewWindowsComboBox";
            this.defaultFontForNewWindowsComboBox.SelectedIndexChanged += new System.EventHandler(this.defaultFontForNewWindowsComboBox_SelectedIndexChanged);
            //
            // defaultSectionFillStyleComboBox
            //
            this.defaultSectionFillStyleComboBox.DisplayMember = "Text";
            this.defaultSectionFillStyleComboBox.DrawMode = DrawMode.OwnerDrawFixed;
            this.defaultSectionFillStyleComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.defaultSectionFillStyleComboBox, "defaultSectionFillStyleComboBox");
            this.defaultSectionFillStyleComboBox.FormattingEnabled = true;
            this.defaultSectionFillStyleComboBox.Name = "defaultSectionFillStyleComboBox";
            //
            // defaultSectionFillStyleLabel
            //
            resources.ApplyResources(this.defaultSectionFillStyleLabel, "defaultSectionFillStyleLabel");
            this.defaultSectionFillStyleLabel.Name = "defaultSectionFillStyleLabel";
            //
            // documentOptionsPanel
            //
            resources.ApplyResources(this.documentOptionsPanel, "documentOptionsPanel");
            this.documentOptionsPanel.Controls.Add(this.label38);
            this.documentOptionsPanel.Controls.Add(this.defaultNoteSpaceComboBoxItem);
            this.documentOptionsPanel.Controls.Add(this.gdtStandardComboBoxItem);
            this.documentOptionsPanel.Controls.Add(this.label37);
            this.documentOptionsPanel.Controls.Add(this.hideAnnotationsBehindModelCheckBox);
            this.documentOptionsPanel.Controls.Add(this.defaultChamferDimensionTextStyleComboBox);
            this.documentOptionsPanel.Controls.Add(this.label36);
            this.documentOptionsPanel.Controls.Add(this.defaultChamferDimensionStyleComboBox);
            this.documentOptionsPanel.Controls.Add(this.label35);
            this.documentOptionsPanel.Controls.Add(this.defaultArrowLengthLabel);
            this.documentOptionsPanel.Controls.Add(this.defaultArrowLengthTextbox);
            this.documentOptionsPanel.Controls.Add(this.defaultAuxiliaryViewPrefixLabel);
            this.documentOptionsPanel.Controls.Add(this.defaultAuxiliaryViewLabelPrefixComboBox);
            this.documentOptionsPanel.Controls.Add(this.defaultProjectedViewPrefixLabel);
            this.documentOptionsPanel.Controls.Add(this.defaultProjectedViewLabelPrefixComboBox);
            this.documentOptionsPanel.Controls.Add(this.showProjectedViewArrowsCheckbox);
            this.documentOptionsPanel.Controls.Add(this.showAuxiliaryViewArrowsCheckbox);
            this.documentOptionsPanel.Controls.Add(this.showAuxiliaryViewNotesCheckbox);
            this.documentOptionsPanel.Controls.Add(this.showProjectedViewNotesCheckbox);
            this.documentOptionsPanel.Controls.Add(this.defaultProjectionArrowStyleComboBox);
            this.documentOptionsPanel.Controls.Add(this.defaultViewProjectionArrowStyleLabel);
            this.documentOptionsPanel.Controls.Add(this.foreshortenedSizeTextBox);
            this.documentOptionsPanel.Controls.Add(this.foreshortenedSizeLabel);
            this.documentOptionsPanel.Controls.Add(this.extendLabel);
            this.documentOptionsPanel.Controls.Add(this.clippingEdgesExtentTextBox);
            this.documentOptionsPanel.Controls.Add(this.defaultMediumLineWeightLabel);
            this.documentOptionsPanel.Controls.Add(this.defaultMediumLineWeightTextBox);
            this.documentOptionsPanel.Controls.Add(this.weldingSymbolsStandardComboBoxItem);
            this.documentOptionsPanel.Controls.Add(this.label34);
            this.documentOptionsPanel.Controls.Add(this.detailClippingEdgeColorLabel);
            this.documentOptionsPanel.Controls.Add(this.detailViewClippedEdgesColorItemPanel);
            this.documentOptionsPanel.Controls.Add(this.showDatumTargetLineEndPointsCheckBox);
            this.documentOptionsPanel.Controls.Add(this.defaultDatumCalloutLeaderArrowShapeComboBoxItem);
            this.documentOptionsPanel.Controls.Add(this.label33);
            this.documentOptionsPanel.Controls.Add(this.label32);
            this.documentOptionsPanel.Controls.Add(this.datumTargetAreaDefaultHatchAngleTextBox);
            this.documentOptionsPanel.Controls.Add(this.label31);
            this.documentOptionsPanel.Controls.Add(this.datumTargetAreaHatchSpacingTextBox);
            this.documentOptionsPanel.Controls.Add(this.label29);
            this.documentOptionsPanel.Controls.Add(this.datumTargetDefaultPointSizeTextBox);
            this.documentOptionsPanel.Controls.Add(this.datumCalloutTextHeightRatioTextBox);
            this.documentOptionsPanel.Controls.Add(this.label28);
            this.documentOptionsPanel.Controls.Add(this.panelEx2);
            this.documentOptionsPanel.Controls.Add(this.annotationOptionsPanelEx);
            this.documentOptionsPanel.Controls.Add(this.viewOptionsPanelEx);
            this.documentOptionsPanel.Controls.Add(this.defaultViewProjectionComboBox);
            this.documentOptionsPanel.Controls.Add(this.scopeComboBox);
            this.documentOptionsPanel.Controls.Add(this.threadDiameterDimensionDesignationTextOptionLabel);
            this.documentOptionsPanel.Controls.Add(this.defaultFillStyleComboBox);
            this.documentOptionsPanel.Controls.Add(this.threadDiameterDimensionDesignationTextOptionComboBoxItem);
            this.documentOptionsPanel.Controls.Add(this.defaultGtolFontNameComboBoxItem);
            this.documentOptionsPanel.Controls.Add(this.groupBox1);
            this.documentOptionsPanel.Controls.Add(this.defaultDimensionTextLocationComboBox);
            this.documentOptionsPanel.Controls.Add(this.cbDefaultButton);
            this.documentOptionsPanel.Controls.Add(this.defaultViewLabel);
            this.documentOptionsPanel.Controls.Add(this.rotateTextCheckBox);
            this.documentOptionsPanel.Controls.Add(this.label15);
            this.documentOptionsPanel.Controls.Add(this.showCommonDimLineCheckBox);
            this.documentOptionsPanel.Controls.Add(this.label8);
            this.documentOptionsPanel.Controls.Add(this.showZeroValueCheckBox);
            this.documentOptionsPanel.Controls.Add(this.label9);
            this.documentOptionsPanel.Controls.Add(this.defaultDimensionArrowShapeComboBox);
            this.documentOptionsPanel.Controls.Add(this.label10);
            this.documentOptionsPanel.Controls.Add(this.label25);
            this.documentOptionsPanel.Controls.Add(this.label1);
            this.documentOptionsPanel.Controls.Add(this.label24);
            this.documentOptionsPanel.Controls.Add(this.sectionLineArrowSizeTextBox);
            this.documentOptionsPanel.Controls.Add(this.label26);
            this.documentOptionsPanel.Controls.Add(this.label2);
            this.documentOptionsPanel.Controls.Add(this.label27);
            this.documentOptionsPanel.Controls.Add(this.sectionLineLengthTextBox);
            this.documentOptionsPanel.Controls.Add(this.datumSymbolAttachmentComboBoxItem);
            this.documentOptionsPanel.Controls.Add(this.label3);
            this.documentOptionsPanel.Controls.Add(this.datumSymbolFrameComboBoxItem);
            this.documentOptionsPanel.Controls.Add(this.leaderCircleSizeTextBox);
            this.documentOptionsPanel.Controls.Add(this.virtualSharpStyleComboBoxItem);
            this.documentOptionsPanel.Controls.Add(this.label4);
            this.documentOptionsPanel.Controls.Add(this.centerLinesExtendTextBox);
            this.documentOptionsPanel.Controls.Add(this.label5);
            this.documentOptionsPanel.Controls.Add(this.label23);
            this.documentOptionsPanel.Controls.Add(this.label6);
            this.documentOptionsPanel.Controls.Add(this.threadDisplayStandardLabel);
            this.documentOptionsPanel.Controls.Add(this.label7);
            this.documentOptionsPanel.Controls.Add(this.threadDisplayStandardComboBox);
            this.documentOptionsPanel.Controls.Add(this.leaderArrowLengthTextBox);
            this.documentOptionsPanel.Controls.Add(this.label20);
            this.documentOptionsPanel.Controls.Add(this.label12);
            this.documentOptionsPanel.Controls.Add(this.thicknessComboBox);
            this.documentOptionsPanel.Controls.Add(this.leaderArrowWidthTextBox);
            this.documentOptionsPanel.Controls.Add(this.label21);
            this.documentOptionsPanel.Controls.Add(this.label11);
            this.documentOptionsPanel.Controls.Add(this.label22);
            this.documentOptionsPanel.Controls.Add(this.defaultLeaderShoulderLengthTextBox);
            this.documentOptionsPanel.Controls.Add(this.lineStyleComboBox);
            this.documentOptionsPanel.Controls.Add(this.label13);
            this.documentOptionsPanel.Controls.Add(this.lineStyleAssignmentListBox);
            this.documentOptionsPanel.Controls.Add(this.leaderTextBoxGapTextBox);
            this.documentOptionsPanel.Controls.Add(this.lineStyleOptionsPanelEx);
            this.documentOptionsPanel.Controls.Add(this.label14);
            this.documentOptionsPanel.Controls.Add(this.defaultThinLineWeightTextBox);
            this.documentOptionsPanel.Controls.Add(this.extensionLineGapTextBox);
            this.documentOptionsPanel.Controls.Add(this.defaultThickLineWeightTextBox);
            this.documentOptionsPanel.Controls.Add(this.extensionLineExtendTextBox);
            this.documentOptionsPanel.Controls.Add(this.defaultThinLineWeightLabel);
            this.documentOptionsPanel.Controls.Add(this.dimensionLineExtendTextBox);
            this.documentOptionsPanel.Controls.Add(this.defaultThickLineWeightLabel);
            this.documentOptionsPanel.Controls.Add(this.enforceDimensionLineCheckBox);
            this.documentOptionsPanel.Controls.Add(this.defaultSectionNameNotePrefixTextLabel);
            this.documentOptionsPanel.Controls.Add(this.sameAsDocumentCheckBox);
            this.documentOptionsPanel.Controls.Add(this.defaultSectionNameNotePrefixComboBox);
            this.documentOptionsPanel.Controls.Add(this.dimensionTextIsHorizontalCheckBox);
            this.documentOptionsPanel.Controls.Add(this.label19);
            this.documentOptionsPanel.Controls.Add(this.itemPanel2);
            this.documentOptionsPanel.Controls.Add(this.sectionArrowDirectionDisplayStyleComboBox);
            this.documentOptionsPanel.Controls.Add(this.overrideDisplayColorCheckBox);
            this.documentOptionsPanel.Controls.Add(this.sectionArrowOutwardDistanceTextBox);
            this.documentOptionsPanel.Controls.Add(this.defaultDetailSettingsPanel);
            this.documentOptionsPanel.Controls.Add(this.label17);
            this.documentOptionsPanel.Controls.Add(this.asmeDefaultButton);
            this.documentOptionsPanel.Controls.Add(this.detailViewNoteBoundaryPlacementLabel);
            this.documentOptionsPanel.Controls.Add(this.isoDefaultButton);
            this.documentOptionsPanel.Controls.Add(this.detailViewNoteBoundaryPlacementComboBox);
            this.documentOptionsPanel.Controls.Add(this.jisDefaultButton);
            this.documentOptionsPanel.Controls.Add(this.detailViewNoteScaleTextLabel);
            this.documentOptionsPanel.Controls.Add(this.tightDimensionTextDistanceCheckBox);
            this.documentOptionsPanel.Controls.Add(this.detailViewNoteScaleTextComboBox);
            this.documentOptionsPanel.Controls.Add(this.label16);
            this.documentOptionsPanel.Controls.Add(this.detailViewNoteDetailTextLabel);
            this.documentOptionsPanel.Controls.Add(this.dimensionTextOffsetTextBox);
            this.documentOptionsPanel.Controls.Add(this.detailViewNoteDetailTextComboBox);
            this.documentOptionsPanel.Controls.Add(this.defaultViewLayoutLabel);
            this.documentOptionsPanel.Controls.Add(this.defaultViewNameTextHeightRatioTextbox);
            this.documentOptionsPanel.Controls.Add(this.defaultViewLayoutComboBox);
            this.documentOptionsPanel.Controls.Add(this.detailViewNameLayoutLabel);
            this.documentOptionsPanel.Controls.Add(this.defaultTextHeightLabel);
            this.documentOptionsPanel.Controls.Add(this.detailViewNoteLayoutComboBox);
            this.documentOptionsPanel.Controls.Add(this.defaultTextHeightTextBox);
            this.documentOptionsPanel.Controls.Add(this.detailViewNameTextHeightRatioLabel);
            this.documentOptionsPanel.Name = "documentOptionsPanel";
            //
            // label38
            //
            resources.ApplyResources(this.label38, "label38");
            this.label38.Name = "label38";
            //
            // defaultNoteSpaceComboBoxItem
            //
            this.defaultNoteSpaceComboBoxItem.DisplayMember = "Text";
            this.defaultNoteSpaceComboBoxItem.DrawMode = DrawMode.OwnerDrawFixed;
            this.defaultNoteSpaceComboBoxItem.DropDownStyle = ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.defaultNoteSpaceComboBoxItem, "defaultNoteSpaceComboBoxItem");
            this.defaultNoteSpaceComboBoxItem.FormattingEnabled = true;
            this.defaultNoteSpaceComboBoxItem.Name = "defaultNoteSpaceComboBoxItem";
            this.defaultNoteSpaceComboBoxItem.SelectedValueChanged += new System.EventHandler(this.defaultNoteSpaceComboBoxItem_SelectedValueChanged);
            //
            // gdtStandardComboBoxItem
            //
            this.gdtStandardComboBoxItem.DisplayMember = "Text";
            this.gdtStandardComboBoxItem.DrawMode = DrawMode.OwnerDrawFixed;
            this.gdtStandardComboBoxItem.DropDownStyle = ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.gdtStandardComboBoxItem, "gdtStandardComboBoxItem");
            this.gdtStandardComboBoxItem.FormattingEnabled = true;
            this.gdtStandardComboBoxItem.Name = "gdtStandardComboBoxItem";
            //
            // label37
            //
            resources.ApplyResources(this.label37, "label37");
            this.label37.Name = "label37";
            //
            // hideAnnotationsBehindModelCheckBox
            //
            resources.ApplyResources(this.hideAnnotationsBehindModelCheckBox, "hideAnnotationsBehindModelCheckBox");
            this.hideAnnotationsBehindModelCheckBox.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.hideAnnotationsBehindModelCheckBox.Name = "hideAnnotationsBehindModelCheckBox";
            //
            // defaultChamferDimensionTextStyleComboBox
            //
            this.defaultChamferDimensionTextStyleComboBox.DisplayMember = "Text";
            this.defaultChamferDimensionTextStyleComboBox.DrawMode = DrawMode.OwnerDrawFixed;
            this.defaultChamferDimensionTextStyleComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.defaultChamferDimensionTextStyleComboBox, "defaultChamferDimensionTextStyleComboBox");
            this.defaultChamferDimensionTextStyleComboBox.FormattingEnabled = true;
            this.defaultChamferDimensionTextStyleComboBox.Name = "defaultChamferDimensionTextStyleComboBox";
            //
            // label36
            //
            resources.ApplyResources(this.label36, "label36");
            this.label36.Name = "label36";
            //
            // defaultChamferDimensionStyleComboBox
            //
            this.defaultChamferDimensionStyleComboBox.DisplayMember = "Text";
            this.defaultChamferDimensionStyleComboBox.DrawMode = DrawMode.OwnerDrawFixed;
            this.defaultChamferDimensionStyleComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.defaultChamferDimensionStyleComboBox, "defaultChamferDimensionStyleComboBox");
            this.defaultChamferDimensionStyleComboBox.FormattingEnabled = true;
            this.defaultChamferDimensionStyleComboBox.Name = "defaultChamferDimensionStyleComboBox";
            //
            // label35
            //
            resources.ApplyResources(this.label35, "label35");
            this.label35.Name = "label35";
            //
            // defaultArrowLengthLabel
            //
            resources.ApplyResources(this.defaultArrowLengthLabel, "defaultArrowLengthLabel");
            this.defaultArrowLengthLabel.Name = "defaultArrowLengthLabel";
            //
            // defaultArrowLengthTextbox
            //
            this.defaultArrowLengthTextbox.Border.Class = "TextBoxBorder";
            this.defaultArrowLengthTextbox.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.defaultArrowLengthTextbox, "defaultArrowLengthTextbox");
            this.defaultArrowLengthTextbox.Name = "defaultArrowLengthTextbox";
            //
            // defaultAuxiliaryViewPrefixLabel
            //
            resources.ApplyResources(this.defaultAuxiliaryViewPrefixLabel, "defaultAuxiliaryViewPrefixLabel");
            this.defaultAuxiliaryViewPrefixLabel.Name = "defaultAuxiliaryViewPrefixLabel";
            //
            // defaultAuxiliaryViewLabelPrefixComboBox
            //
            this.defaultAuxiliaryViewLabelPrefixComboBox.DisplayMember = "Text";
            this.defaultAuxiliaryViewLabelPrefixComboBox.DrawMode = DrawMode.OwnerDrawFixed;
            resources.ApplyResources(this.defaultAuxiliaryViewLabelPrefixComboBox, "defaultAuxiliaryViewLabelPrefixComboBox");
            this.defaultAuxiliaryViewLabelPrefixComboBox.Name = "defaultAuxiliaryViewLabelPrefixComboBox";
            //
            // defaultProjectedViewPrefixLabel
            //
            resources.ApplyResources(this.defaultProjectedViewPrefixLabel, "defaultProjectedViewPrefixLabel");
            this.defaultProjectedViewPrefixLabel.Name = "defaultProjectedViewPrefixLabel";
            //
            // defaultProjectedViewLabelPrefixComboBox
            //
            this.defaultProjectedViewLabelPrefixComboBox.DisplayMember = "Text";
            this.defaultProjectedViewLabelPrefixComboBox.DrawMode = DrawMode.OwnerDrawFixed;
            resources.ApplyResources(this.defaultProjectedViewLabelPrefixComboBox, "defaultProjectedViewLabelPrefixComboBox");
            this.defaultProjectedViewLabelPrefixComboBox.Name = "defaultProjectedViewLabelPrefixComboBox";
            //
            // showProjectedViewArrowsCheckbox
            //
            resources.ApplyResources(this.showProjectedViewArrowsCheckbox, "showProjectedViewArrowsCheckbox");
            this.showProjectedViewArrowsCheckbox.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.showProjectedViewArrowsCheckbox.Name = "showProjectedViewArrowsCheckbox";
            //
            // showAuxiliaryViewArrowsCheckbox
            //
            resources.ApplyResources(this.showAuxiliaryViewArrowsCheckbox, "showAuxiliaryViewArrowsCheckbox");
            this.showAuxiliaryViewArrowsCheckbox.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.showAuxiliaryViewArrowsCheckbox.Name = "showAuxiliaryViewArrowsCheckbox";
            //
            // showAuxiliaryViewNotesCheckbox
            //
            resources.ApplyResources(this.showAuxiliaryViewNotesCheckbox, "showAuxiliaryViewNotesCheckbox");
            this.showAuxiliaryViewNotesCheckbox.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.showAuxiliaryViewNotesCheckbox.Name = "showAuxiliaryViewNotesCheckbox";
            //
            // showProjectedViewNotesCheckbox
            //
            resources.ApplyResources(this.showProjectedViewNotesCheckbox, "showProjectedViewNotesCheckbox");
            this.showProjectedViewNotesCheckbox.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.showProjectedViewNotesCheckbox.Name = "showProjectedViewNotesCheckbox";
            //
            // defaultProjectionArrowStyleComboBox
            //
            this.defaultProjectionArrowStyleComboBox.DisplayMember = "Text";
            this.defaultProjectionArrowStyleComboBox.DrawMode = DrawMode.OwnerDrawFixed;
            this.defaultProjectionArrowStyleComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.defaultProjectionArrowStyleComboBox, "defaultProjectionArrowStyleComboBox");
            this.defaultProjectionArrowStyleComboBox.FormattingEnabled = true;
            this.defaultProjectionArrowStyleComboBox.Name = "defaultProjectionArrowStyleComboBox";
            //
            // defaultViewProjectionArrowStyleLabel
            //
            resources.ApplyResources(this.defaultViewProjectionArrowStyleLabel, "defaultViewProjectionArrowStyleLabel");
            this.defaultViewProjectionArrowStyleLabel.Name = "defaultViewProjectionArrowStyleLabel";
            //
            // foreshortenedSizeTextBox
            //
            this.foreshortenedSizeTextBox.Border.Class = "TextBoxBorder";
            this.foreshortenedSizeTextBox.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.foreshortenedSizeTextBox, "foreshortenedSizeTextBox");
            this.foreshortenedSizeTextBox.Name = "foreshortenedSizeTextBox";
            //
            // foreshortenedSizeLabel
            //
            resources.ApplyResources(this.foreshortenedSizeLabel, "foreshortenedSizeLabel");
            this.foreshortenedSizeLabel.Name = "foreshortenedSizeLabel";
            //
            // extendLabel
            //
            resources.ApplyResources(this.extendLabel, "extendLabel");
            this.extendLabel.Name = "extendLabel";
            //
            // clippingEdgesExtentTextBox
            //
            this.clippingEdgesExtentTextBox.Border.Class = "TextBoxBorder";
            this.clippingEdgesExtentTextBox.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.clippingEdgesExtentTextBox, "clippingEdgesExtentTextBox");
            this.clippingEdgesExtentTextBox.Name = "clippingEdgesExtentTextBox";
            //
            // defaultMediumLineWeightLabel
            //
            resources.ApplyResources(this.defaultMediumLineWeightLabel, "defaultMediumLineWeightLabel");
            this.defaultMediumLineWeightLabel.Name = "defaultMediumLineWeightLabel";
            //
            // defaultMediumLineWeightTextBox
            //
            this.defaultMediumLineWeightTextBox.Border.Class = "TextBoxBorder";
            this.defaultMediumLineWeightTextBox.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.defaultMediumLineWeightTextBox, "defaultMediumLineWeightTextBox");
            this.defaultMediumLineWeightTextBox.Name = "defaultMediumLineWeightTextBox";
            //
            // weldingSymbolsStandardComboBoxItem
            //
            this.weldingSymbolsStandardComboBoxItem.DisplayMember = "Text";
            this.weldingSymbolsStandardComboBoxItem.DrawMode = DrawMode.OwnerDrawFixed;
            this.weldingSymbolsStandardComboBoxItem.DropDownStyle = ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.weldingSymbolsStandardComboBoxItem, "weldingSymbolsStandardComboBoxItem");
            this.weldingSymbolsStandardComboBoxItem.FormattingEnabled = true;
            this.weldingSymbolsStandardComboBoxItem.Name = "weldingSymbolsStandardComboBoxItem";
            //
            // label34
            //
            resources.ApplyResources(this.label34, "label34");
            this.label34.Name = "label34";
            //
            // detailClippingEdgeColorLabel
            //
            resources.ApplyResources(this.detailClippingEdgeColorLabel, "detailClippingEdgeColorLabel");
            this.detailClippingEdgeColorLabel.Name = "detailClippingEdgeColorLabel";
            //
            // detailViewClippedEdgesColorItemPanel
            //
            this.detailViewClippedEdgesColorItemPanel.BackgroundStyle.BackColor = System.Drawing.Color.White;
            this.detailViewClippedEdgesColorItemPanel.BackgroundStyle.BorderBottomWidth = 1;
            this.detailViewClippedEdgesColorItemPanel.BackgroundStyle.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(157)))), ((int)(((byte)(185)))));
            this.detailViewClippedEdgesColorItemPanel.BackgroundStyle.BorderLeftWidth = 1;
            this.detailViewClippedEdgesColorItemPanel.BackgroundStyle.BorderRightWidth = 1;
            this.detailViewClippedEdgesColorItemPanel.BackgroundStyle.BorderTopWidth = 1;
            this.detailViewClippedEdgesColorItemPanel.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.detailViewClippedEdgesColorItemPanel.BackgroundStyle.PaddingBottom = 1;
            this.detailViewClippedEdgesColorItemPanel.BackgroundStyle.PaddingLeft = 1;
            this.detailViewClippedEdgesColorItemPanel.BackgroundStyle.PaddingRight = 1;
            this.detailViewClippedEdgesColorItemPanel.BackgroundStyle.PaddingTop = 1;
            this.detailViewClippedEdgesColorItemPanel.ContainerControlProcessDialogKey = true;
            this.detailViewClippedEdgesColorItemPanel.DragDropSupport = true;
            this.detailViewClippedEdgesColorItemPanel.Items.AddRange(new BaseItem[] {
            this.detailViewClippedEdgesColorDropDown});
            this.detailViewClippedEdgesColorItemPanel.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.detailViewClippedEdgesColorItemPanel.LicenseKey = "YOUR-DOTNETBAR-LICENSE-KEY";
            resources.ApplyResources(this.detailViewClippedEdgesColorItemPanel, "detailViewClippedEdgesColorItemPanel");
            this.detailViewClippedEdgesColorItemPanel.Name = "detailViewClippedEdgesColorItemPanel";
            this.detailViewClippedEdgesColorItemPanel.ResizeItemsToFit = false;
            // 
            // detailViewClippedEdgesColorDropDown
            // 
            this.detailViewClippedEdgesColorDropDown.ImageFixedSize = new System.Drawing.Size(48, 16);
            this.detailViewClippedEdgesColorDropDown.Name = "detailViewClippedEdgesColorDropDown";
            //
            // showDatumTargetLineEndPointsCheckBox
            //
            resources.ApplyResources(this.showDatumTargetLineEndPointsCheckBox, "showDatumTargetLineEndPointsCheckBox");
            this.showDatumTargetLineEndPointsCheckBox.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.showDatumTargetLineEndPointsCheckBox.Name = "showDatumTargetLineEndPointsCheckBox";
            //
            // defaultDatumCalloutLeaderArrowShapeComboBoxItem
            //
            this.defaultDatumCalloutLeaderArrowShapeComboBoxItem.DisplayMember = "Text";
            this.defaultDatumCalloutLeaderArrowShapeComboBoxItem.DrawMode = DrawMode.OwnerDrawFixed;
            this.defaultDatumCalloutLeaderArrowShapeComboBoxItem.DropDownStyle = ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.defaultDatumCalloutLeaderArrowShapeComboBoxItem, "defaultDatumCalloutLeaderArrowShapeComboBoxItem");
            this.defaultDatumCalloutLeaderArrowShapeComboBoxItem.FormattingEnabled = true;
            this.defaultDatumCalloutLeaderArrowShapeComboBoxItem.Name = "defaultDatumCalloutLeaderArrowShapeComboBoxItem";
            //
            // label33
            //
            resources.ApplyResources(this.label33, "label33");
            this.label33.Name = "label33";
            //
            // label32
            //
            resources.ApplyResources(this.label32, "label32");
            this.label32.Name = "label32";
            //
            // datumTargetAreaDefaultHatchAngleTextBox
            //
            this.datumTargetAreaDefaultHatchAngleTextBox.Border.Class = "TextBoxBorder";
            this.datumTargetAreaDefaultHatchAngleTextBox.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.datumTargetAreaDefaultHatchAngleTextBox, "datumTargetAreaDefaultHatchAngleTextBox");
            this.datumTargetAreaDefaultHatchAngleTextBox.Name = "datumTargetAreaDefaultHatchAngleTextBox";
            //
            // label31
            //
            resources.ApplyResources(this.label31, "label31");
            this.label31.Name = "label31";
            //
            // datumTargetAreaHatchSpacingTextBox
            //
            this.datumTargetAreaHatchSpacingTextBox.Border.Class = "TextBoxBorder";
            this.datumTargetAreaHatchSpacingTextBox.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.datumTargetAreaHatchSpacingTextBox, "datumTargetAreaHatchSpacingTextBox");
            this.datumTargetAreaHatchSpacingTextBox.Name = "datumTargetAreaHatchSpacingTextBox";
            //
            // label29
            //
            resources.ApplyResources(this.label29, "label29");
            this.label29.Name = "label29";
            //
            // datumTargetDefaultPointSizeTextBox
            //
            this.datumTargetDefaultPointSizeTextBox.Border.Class = "TextBoxBorder";
            this.datumTargetDefaultPointSizeTextBox.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.datumTargetDefaultPointSizeTextBox, "datumTargetDefaultPointSizeTextBox");
            this.datumTargetDefaultPointSizeTextBox.Name = "datumTargetDefaultPointSizeTextBox";
            //
            // datumCalloutTextHeightRatioTextBox
            //
            this.datumCalloutTextHeightRatioTextBox.Border.Class = "TextBoxBorder";
            this.datumCalloutTextHeightRatioTextBox.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.datumCalloutTextHeightRatioTextBox, "datumCalloutTextHeightRatioTextBox");
            this.datumCalloutTextHeightRatioTextBox.Name = "datumCalloutTextHeightRatioTextBox";
            //
            // label28
            //
            resources.ApplyResources(this.label28, "label28");
            this.label28.Name = "label28";
            //
            // applicationOptionsPanel
            //
            resources.ApplyResources(this.applicationOptionsPanel, "applicationOptionsPanel");
            this.applicationOptionsPanel.Controls.Add(this.panelEx1);
            this.applicationOptionsPanel.Controls.Add(this.applicationDefaultsPanel);
            this.applicationOptionsPanel.Name = "applicationOptionsPanel";
            //
            // DetailingOptionsControl
            //
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.applicationOptionsPanel);
            this.Controls.Add(this.documentOptionsPanel);
            this.Name = "DetailingOptionsControl";
            this.Controls.SetChildIndex(this.documentOptionsPanel, 0);
            this.Controls.SetChildIndex(this.applicationOptionsPanel, 0);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.applicationDefaultsPanel.ResumeLayout(false);
            this.defaultsPanel.ResumeLayout(false);
            this.defaultsPanel.PerformLayout();
            this.documentOptionsPanel.ResumeLayout(false);
            this.documentOptionsPanel.PerformLayout();
            this.applicationOptionsPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
