namespace OblaLio.UserInterface
{
    partial class AnalysisToolsOptionsPanel
    {
        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OblaLio.UserInterface.AnalysisToolsOptionsPanel));
            this.explorerBar1 = new OblaLio.UserInterface.AnalysisExplorerBar();
            this.analysisNormalGroupItem = new DevComponents.DotNetBar.ExplorerBarGroupItem();
            this.labelItem1 = new OblaLio.UserInterface.AnalysisHeaderLabelItem();
            this.itemContainer1 = new DevComponents.DotNetBar.ItemContainer();
            this.arrowCheckBoxItem = new DevComponents.DotNetBar.CheckBoxItem();
            this.colorCheckBoxItem = new DevComponents.DotNetBar.CheckBoxItem();
            this.itemContainer2 = new DevComponents.DotNetBar.ItemContainer();
            this.itemContainer4 = new DevComponents.DotNetBar.ItemContainer();
            this.itemContainer7 = new DevComponents.DotNetBar.ItemContainer();
            this.labelItem4 = new DevComponents.DotNetBar.LabelItem();
            this.frontLabelItem = new DevComponents.DotNetBar.LabelItem();
            this.frontColorPickerDropDown = new OblaLio.UserInterface.ColorPickerDropDownEx();
            this.itemContainer8 = new DevComponents.DotNetBar.ItemContainer();
            this.backLabelItem = new DevComponents.DotNetBar.LabelItem();
            this.backColorPickerDropDown = new OblaLio.UserInterface.ColorPickerDropDownEx();
            this.analysisCurvatureGroupItem = new DevComponents.DotNetBar.ExplorerBarGroupItem();
            this.labelItem2 = new OblaLio.UserInterface.AnalysisHeaderLabelItem();
            this.itemContainer19 = new DevComponents.DotNetBar.ItemContainer();
            this.labelItem22 = new DevComponents.DotNetBar.LabelItem();
            this.edgeCurvatureColorPickerDropDown = new OblaLio.UserInterface.ColorPickerDropDownEx();
            this.itemContainer20 = new DevComponents.DotNetBar.ItemContainer();
            this.labelItem21 = new DevComponents.DotNetBar.LabelItem();
            this.itemContainer38 = new DevComponents.DotNetBar.ItemContainer();
            this.edgeCurvatureScaleSliderItem = new DevComponents.DotNetBar.SliderItem();
            this.itemContainer37 = new DevComponents.DotNetBar.ItemContainer();
            this.edgeCurvatureDensityLabelItem = new DevComponents.DotNetBar.LabelItem();
            this.itemContainer39 = new DevComponents.DotNetBar.ItemContainer();
            this.edgeCurvatureDensitySliderItem = new DevComponents.DotNetBar.SliderItem();
            this.labelItem31 = new OblaLio.UserInterface.AnalysisHeaderLabelItem();
            this.itemContainer27 = new DevComponents.DotNetBar.ItemContainer();
            this.faceCurvatureShadingCheckBoxItem = new DevComponents.DotNetBar.CheckBoxItem();
            this.itemContainer28 = new DevComponents.DotNetBar.ItemContainer();
            this.itemContainer30 = new DevComponents.DotNetBar.ItemContainer();
            this.itemContainer31 = new DevComponents.DotNetBar.ItemContainer();
            this.labelItem34 = new DevComponents.DotNetBar.LabelItem();
            this.labelItem32 = new DevComponents.DotNetBar.LabelItem();
            this.faceCurvMinColorPickerDropDown = new OblaLio.UserInterface.ColorPickerDropDownEx();
            this.itemContainer32 = new DevComponents.DotNetBar.ItemContainer();
            this.labelItem33 = new DevComponents.DotNetBar.LabelItem();
            this.faceCurvMaxColorPickerDropDown = new OblaLio.UserInterface.ColorPickerDropDownEx();
            this.faceCurvatureWireCheckBoxItem = new DevComponents.DotNetBar.CheckBoxItem();
            this.itemContainer29 = new DevComponents.DotNetBar.ItemContainer();
            this.itemContainer34 = new DevComponents.DotNetBar.ItemContainer();
            this.itemContainer35 = new DevComponents.DotNetBar.ItemContainer();
            this.labelItem37 = new DevComponents.DotNetBar.LabelItem();
            this.faceCurvatureWireColor1LabelItem = new DevComponents.DotNetBar.LabelItem();
            this.faceCurvatureWireColor1ColorPickerDropDown = new OblaLio.UserInterface.ColorPickerDropDownEx();
            this.itemContainer36 = new DevComponents.DotNetBar.ItemContainer();
            this.faceCurvatureWireColor2LabelItem = new DevComponents.DotNetBar.LabelItem();
            this.faceCurvatureWireColor2ColorPickerDropDown = new OblaLio.UserInterface.ColorPickerDropDownEx();
            this.itemContainer33 = new DevComponents.DotNetBar.ItemContainer();
            this.labelItem38 = new DevComponents.DotNetBar.LabelItem();
            this.faceCurvatureWireDensityLabelItem = new DevComponents.DotNetBar.LabelItem();
            this.faceCurvatureWireDensitySliderItem = new DevComponents.DotNetBar.SliderItem();
            this.analysisDihedralGroupItem = new DevComponents.DotNetBar.ExplorerBarGroupItem();
            this.labelItem3 = new OblaLio.UserInterface.AnalysisHeaderLabelItem();
            this.itemContainer18 = new DevComponents.DotNetBar.ItemContainer();
            this.labelItem19 = new DevComponents.DotNetBar.LabelItem();
            this.edgeDihedralColorPickerDropDown = new OblaLio.UserInterface.ColorPickerDropDownEx();
            this.itemContainer17 = new DevComponents.DotNetBar.ItemContainer();
            this.labelItem20 = new DevComponents.DotNetBar.LabelItem();
            this.itemContainer42 = new DevComponents.DotNetBar.ItemContainer();
            this.edgeDihedralScaleSliderItem = new DevComponents.DotNetBar.SliderItem();
            this.itemContainer40 = new DevComponents.DotNetBar.ItemContainer();
            this.labelItem35 = new DevComponents.DotNetBar.LabelItem();
            this.itemContainer41 = new DevComponents.DotNetBar.ItemContainer();
            this.edgeDihedralDensitySliderItem = new DevComponents.DotNetBar.SliderItem();
            this.analysisDraftGroupItem = new DevComponents.DotNetBar.ExplorerBarGroupItem();
            this.labelItem5 = new OblaLio.UserInterface.AnalysisHeaderLabelItem();
            this.itemContainer3 = new DevComponents.DotNetBar.ItemContainer();
            this.labelItem9 = new DevComponents.DotNetBar.LabelItem();
            this.itemContainer10 = new DevComponents.DotNetBar.ItemContainer();
            this.directionOneCheckBoxItem = new DevComponents.DotNetBar.CheckBoxItem();
            this.directionBothCheckBoxItem = new DevComponents.DotNetBar.CheckBoxItem();
            this.labelItem6 = new DevComponents.DotNetBar.LabelItem();
            this.itemContainer5 = new DevComponents.DotNetBar.ItemContainer();
            this.labelItem10 = new DevComponents.DotNetBar.LabelItem();
            this.itemContainer11 = new DevComponents.DotNetBar.ItemContainer();
            this.directionAngleTextBoxItem = new DevComponents.DotNetBar.TextBoxItem();
            this.itemContainer12 = new DevComponents.DotNetBar.ItemContainer();
            this.labelItem11 = new DevComponents.DotNetBar.LabelItem();
            this.directionAngleSliderItem = new DevComponents.DotNetBar.SliderItem();
            this.labelItem12 = new DevComponents.DotNetBar.LabelItem();
            this.labelItem7 = new OblaLio.UserInterface.AnalysisHeaderLabelItem();
            this.itemContainer6 = new DevComponents.DotNetBar.ItemContainer();
            this.labelItem13 = new DevComponents.DotNetBar.LabelItem();
            this.itemContainer13 = new DevComponents.DotNetBar.ItemContainer();
            this.itemContainer14 = new DevComponents.DotNetBar.ItemContainer();
            this.labelItem14 = new DevComponents.DotNetBar.LabelItem();
            this.draftPositiveColorPickerDropDown = new OblaLio.UserInterface.ColorPickerDropDownEx();
            this.itemContainer15 = new DevComponents.DotNetBar.ItemContainer();
            this.labelItem15 = new DevComponents.DotNetBar.LabelItem();
            this.draftNegativeColorPickerDropDown = new OblaLio.UserInterface.ColorPickerDropDownEx();
            this.labelItem8 = new OblaLio.UserInterface.AnalysisHeaderLabelItem();
            this.colorTransitionSliderItem = new DevComponents.DotNetBar.SliderItem();
            this.labelItem28 = new OblaLio.UserInterface.AnalysisHeaderLabelItem();
            this.itemContainer43 = new DevComponents.DotNetBar.ItemContainer();
            this.labelItem29 = new DevComponents.DotNetBar.LabelItem();
            this.computeDraftCurvesCheckBoxItem = new DevComponents.DotNetBar.CheckBoxItem();
            this.analysisUVGridGroupItem = new DevComponents.DotNetBar.ExplorerBarGroupItem();
            this.labelItem30 = new OblaLio.UserInterface.AnalysisHeaderLabelItem();
            this.itemContainer44 = new DevComponents.DotNetBar.ItemContainer();
            this.faceGridShadingCheckBoxItem = new DevComponents.DotNetBar.CheckBoxItem();
            this.itemContainer45 = new DevComponents.DotNetBar.ItemContainer();
            this.labelItem36 = new DevComponents.DotNetBar.LabelItem();
            this.itemContainer47 = new DevComponents.DotNetBar.ItemContainer();
            this.itemContainer48 = new DevComponents.DotNetBar.ItemContainer();
            this.faceGridShadingTextureLabelItem = new DevComponents.DotNetBar.LabelItem();
            this.faceGridShadingTextureButtonItem = new DevComponents.DotNetBar.ButtonItem();
            this.faceGridShadingTextureGridButtonItem = new DevComponents.DotNetBar.ButtonItem();
            this.faceGridShadingTextureCheckerButtonItem = new DevComponents.DotNetBar.ButtonItem();
            this.itemContainer49 = new DevComponents.DotNetBar.ItemContainer();
            this.faceGridShadingTextureScaleLabelItem = new DevComponents.DotNetBar.LabelItem();
            this.itemContainer51 = new DevComponents.DotNetBar.ItemContainer();
            this.scaleMinusButtonItem = new DevComponents.DotNetBar.ButtonItem();
            this.scaleDropButtonItem = new OblaLio.UserInterface.SliderDropDownButton();
            this.scalePlusButtonItem = new DevComponents.DotNetBar.ButtonItem();
            this.faceGridWireCheckBoxItem = new DevComponents.DotNetBar.CheckBoxItem();
            this.itemContainer46 = new DevComponents.DotNetBar.ItemContainer();
            this.labelItem41 = new DevComponents.DotNetBar.LabelItem();
            this.faceGridWireDensityLabelItem = new DevComponents.DotNetBar.LabelItem();
            this.itemContainer50 = new DevComponents.DotNetBar.ItemContainer();
            this.dencityMinusButtonItem = new DevComponents.DotNetBar.ButtonItem();
            this.dencityDropButtonItem = new DevComponents.DotNetBar.ButtonItem();
            this.dencityPlusButtonItem = new DevComponents.DotNetBar.ButtonItem();
            this.analysisReflectionGroupItem = new DevComponents.DotNetBar.ExplorerBarGroupItem();
            this.labelItem23 = new OblaLio.UserInterface.AnalysisHeaderLabelItem();
            this.itemContainer21 = new DevComponents.DotNetBar.ItemContainer();
            this.labelItem24 = new DevComponents.DotNetBar.LabelItem();
            this.itemContainer22 = new DevComponents.DotNetBar.ItemContainer();
            this.itemContainer24 = new DevComponents.DotNetBar.ItemContainer();
            this.labelItem25 = new DevComponents.DotNetBar.LabelItem();
            this.stripeLightColorPickerDropDown = new OblaLio.UserInterface.ColorPickerDropDownEx();
            this.itemContainer23 = new DevComponents.DotNetBar.ItemContainer();
            this.labelItem26 = new DevComponents.DotNetBar.LabelItem();
            this.stripeDarkColorPickerDropDown = new OblaLio.UserInterface.ColorPickerDropDownEx();
            this.itemContainer25 = new DevComponents.DotNetBar.ItemContainer();
            this.labelItem27 = new DevComponents.DotNetBar.LabelItem();
            this.itemContainer26 = new DevComponents.DotNetBar.ItemContainer();
            this.stripeDensityMinusButtonItem = new DevComponents.DotNetBar.ButtonItem();
            this.stripeDensityDropButtonItem = new OblaLio.UserInterface.SliderDropDownButton();
            this.stripeDensityPlusButtonItem = new DevComponents.DotNetBar.ButtonItem();
            this.analysisDeviationGroupItem = new DevComponents.DotNetBar.ExplorerBarGroupItem();
            this.itemContainer68 = new DevComponents.DotNetBar.ItemContainer();
            this.swapSourceTargetButtonItem = new DevComponents.DotNetBar.ButtonItem();
            this.labelItem40 = new OblaLio.UserInterface.AnalysisHeaderLabelItem();
            this.itemContainer54 = new DevComponents.DotNetBar.ItemContainer();
            this.itemContainer55 = new DevComponents.DotNetBar.ItemContainer();
            this.labelItem42 = new DevComponents.DotNetBar.LabelItem();
            this.deviationMinTextBoxItem = new DevComponents.DotNetBar.TextBoxItem();
            this.itemContainer57 = new DevComponents.DotNetBar.ItemContainer();
            this.itemContainer56 = new DevComponents.DotNetBar.ItemContainer();
            this.labelItem43 = new DevComponents.DotNetBar.LabelItem();
            this.deviationMaxTextBoxItem = new DevComponents.DotNetBar.TextBoxItem();
            this.labelItem16 = new OblaLio.UserInterface.AnalysisHeaderLabelItem();
            this.itemContainer9 = new DevComponents.DotNetBar.ItemContainer();
            this.itemContainer16 = new DevComponents.DotNetBar.ItemContainer();
            this.sampleBodyCheckBoxItem = new DevComponents.DotNetBar.CheckBoxItem();
            this.itemContainer53 = new DevComponents.DotNetBar.ItemContainer();
            this.itemContainer65 = new DevComponents.DotNetBar.ItemContainer();
            this.samplePercentageCheckBoxItem = new DevComponents.DotNetBar.CheckBoxItem();
            this.samplePercentageTextBoxItem = new DevComponents.DotNetBar.TextBoxItem();
            this.itemContainer67 = new DevComponents.DotNetBar.ItemContainer();
            this.itemContainer66 = new DevComponents.DotNetBar.ItemContainer();
            this.sampleLengthCheckBoxItem = new DevComponents.DotNetBar.CheckBoxItem();
            this.sampleLengthTextBoxItem = new DevComponents.DotNetBar.TextBoxItem();
            this.labelItem39 = new OblaLio.UserInterface.AnalysisHeaderLabelItem();
            this.itemContainer52 = new DevComponents.DotNetBar.ItemContainer();
            this.deviationShadingCheckBoxItem = new DevComponents.DotNetBar.CheckBoxItem();
            this.deviationWireCheckBoxItem = new DevComponents.DotNetBar.CheckBoxItem();
            this.deviationPointsCheckBoxItem = new DevComponents.DotNetBar.CheckBoxItem();
            this.showTargetCheckBoxItem = new DevComponents.DotNetBar.CheckBoxItem();
            this.itemContainer69 = new DevComponents.DotNetBar.ItemContainer();
            this.indentLabelItem = new DevComponents.DotNetBar.LabelItem();
            this.transparentTargetCheckBoxItem = new DevComponents.DotNetBar.CheckBoxItem();
            this.labelItem51 = new OblaLio.UserInterface.AnalysisHeaderLabelItem();
            this.deviationColorTransitionSliderItem = new DevComponents.DotNetBar.SliderItem();
            this.labelItem48 = new OblaLio.UserInterface.AnalysisHeaderLabelItem();
            this.itemContainer59 = new DevComponents.DotNetBar.ItemContainer();
            this.labelItem45 = new DevComponents.DotNetBar.LabelItem();
            this.itemContainer60 = new DevComponents.DotNetBar.ItemContainer();
            this.deviationToleranceTextBoxItem = new DevComponents.DotNetBar.TextBoxItem();
            this.itemContainer61 = new DevComponents.DotNetBar.ItemContainer();
            this.deviationToleranceSliderItem = new DevComponents.DotNetBar.SliderItem();
            this.labelItem50 = new OblaLio.UserInterface.AnalysisHeaderLabelItem();
            this.itemContainer58 = new DevComponents.DotNetBar.ItemContainer();
            this.itemContainer62 = new DevComponents.DotNetBar.ItemContainer();
            this.labelItem44 = new DevComponents.DotNetBar.LabelItem();
            this.deviationNegColorPickerDropDown = new OblaLio.UserInterface.ColorPickerDropDownEx();
            this.itemContainer63 = new DevComponents.DotNetBar.ItemContainer();
            this.labelItem47 = new DevComponents.DotNetBar.LabelItem();
            this.deviationPosColorPickerDropDown = new OblaLio.UserInterface.ColorPickerDropDownEx();
            this.itemContainer64 = new DevComponents.DotNetBar.ItemContainer();
            this.labelItem49 = new DevComponents.DotNetBar.LabelItem();
            this.deviationEqlColorPickerDropDown = new OblaLio.UserInterface.ColorPickerDropDownEx();
            ((System.ComponentModel.ISupportInitialize)(this.explorerBar1)).BeginInit();
            this.SuspendLayout();
            // 
            // explorerBar1
            // 
            this.explorerBar1.AccessibleRole = System.Windows.Forms.AccessibleRole.ToolBar;
            this.explorerBar1.BackColor = System.Drawing.SystemColors.Control;
            this.explorerBar1.BackStyle.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.explorerBar1.BackStyle.BackColorGradientAngle = 90;
            this.explorerBar1.BackStyle.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.explorerBar1.BackStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.explorerBar1.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.explorerBar1, "explorerBar1");
            this.explorerBar1.GroupImages = null;
            this.explorerBar1.Groups.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.analysisNormalGroupItem,
            this.analysisCurvatureGroupItem,
            this.analysisDihedralGroupItem,
            this.analysisDraftGroupItem,
            this.analysisUVGridGroupItem,
            this.analysisReflectionGroupItem,
            this.analysisDeviationGroupItem});
            this.explorerBar1.Images = null;
            this.explorerBar1.Name = "explorerBar1";
            this.explorerBar1.StockStyle = DevComponents.DotNetBar.eExplorerBarStockStyle.CustomGroup;
            this.explorerBar1.ThemeAware = true;
            // 
            // analysisNormalGroupItem
            // 
            this.analysisNormalGroupItem.BackStyle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(241)))), ((int)(((byte)(245)))));
            this.analysisNormalGroupItem.BackStyle.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.analysisNormalGroupItem.BackStyle.BorderBottomWidth = 1;
            this.analysisNormalGroupItem.BackStyle.BorderColor = System.Drawing.Color.White;
            this.analysisNormalGroupItem.BackStyle.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.analysisNormalGroupItem.BackStyle.BorderLeftWidth = 1;
            this.analysisNormalGroupItem.BackStyle.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.analysisNormalGroupItem.BackStyle.BorderRightWidth = 1;
            this.analysisNormalGroupItem.BackStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.analysisNormalGroupItem.Cursor = System.Windows.Forms.Cursors.Default;
            this.analysisNormalGroupItem.ExpandBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(111)))), ((int)(((byte)(117)))), ((int)(((byte)(151)))));
            this.analysisNormalGroupItem.ExpandBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(203)))), ((int)(((byte)(224)))));
            this.analysisNormalGroupItem.Expanded = true;
            this.analysisNormalGroupItem.ExpandForeColor = System.Drawing.Color.White;
            this.analysisNormalGroupItem.ExpandHotBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(111)))), ((int)(((byte)(117)))), ((int)(((byte)(151)))));
            this.analysisNormalGroupItem.ExpandHotBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(203)))), ((int)(((byte)(224)))));
            this.analysisNormalGroupItem.ExpandHotForeColor = System.Drawing.Color.White;
            this.analysisNormalGroupItem.Image =  OblaLio.Properties.ImageResources.ToolOptionsHeader16;
            this.analysisNormalGroupItem.Name = "analysisNormalGroupItem";
            this.analysisNormalGroupItem.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.labelItem1,
            this.itemContainer1,
            this.itemContainer2});
            resources.ApplyResources(this.analysisNormalGroupItem, "analysisNormalGroupItem");
            this.analysisNormalGroupItem.TitleHotStyle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(119)))), ((int)(((byte)(119)))), ((int)(((byte)(146)))));
            this.analysisNormalGroupItem.TitleHotStyle.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(182)))), ((int)(((byte)(199)))));
            this.analysisNormalGroupItem.TitleHotStyle.CornerDiameter = 3;
            this.analysisNormalGroupItem.TitleHotStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.analysisNormalGroupItem.TitleHotStyle.CornerTypeTopLeft = DevComponents.DotNetBar.eCornerType.Rounded;
            this.analysisNormalGroupItem.TitleHotStyle.CornerTypeTopRight = DevComponents.DotNetBar.eCornerType.Rounded;
            this.analysisNormalGroupItem.TitleHotStyle.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
            this.analysisNormalGroupItem.TitleStyle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(119)))), ((int)(((byte)(119)))), ((int)(((byte)(146)))));
            this.analysisNormalGroupItem.TitleStyle.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(182)))), ((int)(((byte)(199)))));
            this.analysisNormalGroupItem.TitleStyle.CornerDiameter = 3;
            this.analysisNormalGroupItem.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.analysisNormalGroupItem.TitleStyle.CornerTypeTopLeft = DevComponents.DotNetBar.eCornerType.Rounded;
            this.analysisNormalGroupItem.TitleStyle.CornerTypeTopRight = DevComponents.DotNetBar.eCornerType.Rounded;
            this.analysisNormalGroupItem.TitleStyle.TextColor = System.Drawing.Color.White;
            this.analysisNormalGroupItem.XPSpecialGroup = true;
            // 
            // labelItem1
            // 
            this.labelItem1.BorderSide = DevComponents.DotNetBar.eBorderSide.Bottom;
            this.labelItem1.BorderType = DevComponents.DotNetBar.eBorderType.Etched;
            this.labelItem1.Name = "labelItem1";
            this.labelItem1.PaddingBottom = 3;
            this.labelItem1.PaddingTop = 3;
            resources.ApplyResources(this.labelItem1, "labelItem1");
            this.labelItem1.ThemeAware = true;
            // 
            // itemContainer1
            // 
            this.itemContainer1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer1.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.itemContainer1.Name = "itemContainer1";
            this.itemContainer1.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.arrowCheckBoxItem,
            this.colorCheckBoxItem});
            this.itemContainer1.ThemeAware = true;
            this.itemContainer1.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // arrowCheckBoxItem
            // 
            this.arrowCheckBoxItem.AccessibleRole = System.Windows.Forms.AccessibleRole.RadioButton;
            this.arrowCheckBoxItem.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.arrowCheckBoxItem.Name = "arrowCheckBoxItem";
            resources.ApplyResources(this.arrowCheckBoxItem, "arrowCheckBoxItem");
            this.arrowCheckBoxItem.ThemeAware = true;
            this.arrowCheckBoxItem.Click += new System.EventHandler(this.arrowCheckBoxItem_Click);
            // 
            // colorCheckBoxItem
            // 
            this.colorCheckBoxItem.AccessibleRole = System.Windows.Forms.AccessibleRole.RadioButton;
            this.colorCheckBoxItem.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.colorCheckBoxItem.Name = "colorCheckBoxItem";
            resources.ApplyResources(this.colorCheckBoxItem, "colorCheckBoxItem");
            this.colorCheckBoxItem.ThemeAware = true;
            this.colorCheckBoxItem.Click += new System.EventHandler(this.colorCheckBoxItem_Click);
            // 
            // itemContainer2
            // 
            this.itemContainer2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer2.ItemSpacing = 0;
            this.itemContainer2.Name = "itemContainer2";
            this.itemContainer2.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.itemContainer4});
            this.itemContainer2.ThemeAware = true;
            this.itemContainer2.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // itemContainer4
            // 
            this.itemContainer4.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer4.ItemSpacing = 15;
            this.itemContainer4.Name = "itemContainer4";
            this.itemContainer4.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.itemContainer7,
            this.itemContainer8});
            this.itemContainer4.ThemeAware = true;
            this.itemContainer4.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // itemContainer7
            // 
            this.itemContainer7.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer7.Name = "itemContainer7";
            this.itemContainer7.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.labelItem4,
            this.frontLabelItem,
            this.frontColorPickerDropDown});
            this.itemContainer7.ThemeAware = true;
            this.itemContainer7.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // labelItem4
            // 
            this.labelItem4.Name = "labelItem4";
            this.labelItem4.ThemeAware = true;
            this.labelItem4.Width = 18;
            // 
            // frontLabelItem
            // 
            this.frontLabelItem.Name = "frontLabelItem";
            this.frontLabelItem.PaddingTop = -1;
            resources.ApplyResources(this.frontLabelItem, "frontLabelItem");
            this.frontLabelItem.ThemeAware = true;
            // 
            // frontColorPickerDropDown
            // 
            this.frontColorPickerDropDown.AutoExpandOnClick = true;
            this.frontColorPickerDropDown.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.frontColorPickerDropDown.Image =  OblaLio.Properties.ImageResources.Automatic16;
            this.frontColorPickerDropDown.ImagePaddingVertical = 4;
            this.frontColorPickerDropDown.Name = "frontColorPickerDropDown";
            this.frontColorPickerDropDown.ThemeAware = true;
            this.frontColorPickerDropDown.SelectedColorChanged += new System.EventHandler(this.frontColorPickerDropDown_SelectedColorChanged);
            this.frontColorPickerDropDown.PopupOpen += new DevComponents.DotNetBar.DotNetBarManager.PopupOpenEventHandler(this.frontColorPickerDropDown_PopupOpen);
            // 
            // itemContainer8
            // 
            this.itemContainer8.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer8.Name = "itemContainer8";
            this.itemContainer8.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.backLabelItem,
            this.backColorPickerDropDown});
            this.itemContainer8.ThemeAware = true;
            this.itemContainer8.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // backLabelItem
            // 
            this.backLabelItem.Name = "backLabelItem";
            this.backLabelItem.PaddingTop = -1;
            resources.ApplyResources(this.backLabelItem, "backLabelItem");
            this.backLabelItem.ThemeAware = true;
            // 
            // backColorPickerDropDown
            // 
            this.backColorPickerDropDown.AutoExpandOnClick = true;
            this.backColorPickerDropDown.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.backColorPickerDropDown.Image =  OblaLio.Properties.ImageResources.Automatic16;
            this.backColorPickerDropDown.ImagePaddingVertical = 4;
            this.backColorPickerDropDown.Name = "backColorPickerDropDown";
            this.backColorPickerDropDown.ThemeAware = true;
            this.backColorPickerDropDown.SelectedColorChanged += new System.EventHandler(this.backColorPickerDropDown_SelectedColorChanged);
            this.backColorPickerDropDown.PopupOpen += new DevComponents.DotNetBar.DotNetBarManager.PopupOpenEventHandler(this.backColorPickerDropDown_PopupOpen);
            // 
            // analysisCurvatureGroupItem
            // 
            this.analysisCurvatureGroupItem.BackStyle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(241)))), ((int)(((byte)(245)))));
            this.analysisCurvatureGroupItem.BackStyle.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.analysisCurvatureGroupItem.BackStyle.BorderBottomWidth = 1;
            this.analysisCurvatureGroupItem.BackStyle.BorderColor = System.Drawing.Color.White;
            this.analysisCurvatureGroupItem.BackStyle.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.analysisCurvatureGroupItem.BackStyle.BorderLeftWidth = 1;
            this.analysisCurvatureGroupItem.BackStyle.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.analysisCurvatureGroupItem.BackStyle.BorderRightWidth = 1;
            this.analysisCurvatureGroupItem.BackStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.analysisCurvatureGroupItem.Cursor = System.Windows.Forms.Cursors.Default;
            this.analysisCurvatureGroupItem.Expanded = true;
            this.analysisCurvatureGroupItem.Image =  OblaLio.Properties.ImageResources.ToolOptionsHeader16;
            this.analysisCurvatureGroupItem.Name = "analysisCurvatureGroupItem";
            this.analysisCurvatureGroupItem.StockStyle = DevComponents.DotNetBar.eExplorerBarStockStyle.CustomGroup;
            this.analysisCurvatureGroupItem.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.labelItem2,
            this.itemContainer19,
            this.itemContainer20,
            this.itemContainer37,
            this.labelItem31,
            this.itemContainer27});
            resources.ApplyResources(this.analysisCurvatureGroupItem, "analysisCurvatureGroupItem");
            this.analysisCurvatureGroupItem.TitleHotStyle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(119)))), ((int)(((byte)(119)))), ((int)(((byte)(146)))));
            this.analysisCurvatureGroupItem.TitleHotStyle.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(182)))), ((int)(((byte)(199)))));
            this.analysisCurvatureGroupItem.TitleHotStyle.CornerDiameter = 3;
            this.analysisCurvatureGroupItem.TitleHotStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.analysisCurvatureGroupItem.TitleHotStyle.CornerTypeTopLeft = DevComponents.DotNetBar.eCornerType.Rounded;
            this.analysisCurvatureGroupItem.TitleHotStyle.CornerTypeTopRight = DevComponents.DotNetBar.eCornerType.Rounded;
            this.analysisCurvatureGroupItem.TitleHotStyle.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
            this.analysisCurvatureGroupItem.TitleStyle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(119)))), ((int)(((byte)(119)))), ((int)(((byte)(146)))));
            this.analysisCurvatureGroupItem.TitleStyle.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(182)))), ((int)(((byte)(199)))));
            this.analysisCurvatureGroupItem.TitleStyle.CornerDiameter = 3;
            this.analysisCurvatureGroupItem.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.analysisCurvatureGroupItem.TitleStyle.CornerTypeTopLeft = DevComponents.DotNetBar.eCornerType.Rounded;
            this.analysisCurvatureGroupItem.TitleStyle.CornerTypeTopRight = DevComponents.DotNetBar.eCornerType.Rounded;
            this.analysisCurvatureGroupItem.TitleStyle.TextColor = System.Drawing.Color.White;
            this.analysisCurvatureGroupItem.XPSpecialGroup = true;
            // 
            // labelItem2
            // 
            this.labelItem2.BorderSide = DevComponents.DotNetBar.eBorderSide.Bottom;
            this.labelItem2.BorderType = DevComponents.DotNetBar.eBorderType.Etched;
            this.labelItem2.Name = "labelItem2";
            this.labelItem2.PaddingBottom = 3;
            this.labelItem2.PaddingTop = 3;
            resources.ApplyResources(this.labelItem2, "labelItem2");
            this.labelItem2.ThemeAware = true;
            // 
            // itemContainer19
            // 
            this.itemContainer19.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer19.Name = "itemContainer19";
            this.itemContainer19.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.labelItem22,
            this.edgeCurvatureColorPickerDropDown});
            this.itemContainer19.ThemeAware = true;
            this.itemContainer19.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // labelItem22
            // 
            this.labelItem22.Name = "labelItem22";
            this.labelItem22.PaddingLeft = 3;
            this.labelItem22.PaddingTop = -1;
            resources.ApplyResources(this.labelItem22, "labelItem22");
            this.labelItem22.ThemeAware = true;
            // 
            // edgeCurvatureColorPickerDropDown
            // 
            this.edgeCurvatureColorPickerDropDown.AutoExpandOnClick = true;
            this.edgeCurvatureColorPickerDropDown.Image = ((System.Drawing.Image)(resources.GetObject("edgeCurvatureColorPickerDropDown.Image")));
            this.edgeCurvatureColorPickerDropDown.ImagePaddingVertical = 4;
            this.edgeCurvatureColorPickerDropDown.Name = "edgeCurvatureColorPickerDropDown";
            this.edgeCurvatureColorPickerDropDown.ThemeAware = true;
            this.edgeCurvatureColorPickerDropDown.SelectedColorChanged += new System.EventHandler(this.edgeCurvatureColorPickerDropDown_SelectedColorChanged);
            this.edgeCurvatureColorPickerDropDown.PopupOpen += new DevComponents.DotNetBar.DotNetBarManager.PopupOpenEventHandler(this.edgeCurvatureColorPickerDropDown_PopupOpen);
            // 
            // itemContainer20
            // 
            this.itemContainer20.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer20.Name = "itemContainer20";
            this.itemContainer20.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.labelItem21,
            this.itemContainer38});
            this.itemContainer20.ThemeAware = true;
            this.itemContainer20.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // labelItem21
            // 
            this.labelItem21.Name = "labelItem21";
            this.labelItem21.PaddingLeft = 3;
            this.labelItem21.PaddingTop = -1;
            resources.ApplyResources(this.labelItem21, "labelItem21");
            this.labelItem21.ThemeAware = true;
            this.labelItem21.Width = 55;
            // 
            // itemContainer38
            // 
            this.itemContainer38.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer38.Name = "itemContainer38";
            this.itemContainer38.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.edgeCurvatureScaleSliderItem});
            this.itemContainer38.ThemeAware = true;
            this.itemContainer38.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // edgeCurvatureScaleSliderItem
            // 
            this.edgeCurvatureScaleSliderItem.LabelVisible = false;
            this.edgeCurvatureScaleSliderItem.Name = "edgeCurvatureScaleSliderItem";
            this.edgeCurvatureScaleSliderItem.ThemeAware = true;
            this.edgeCurvatureScaleSliderItem.Value = 0;
            this.edgeCurvatureScaleSliderItem.Width = 150;
            this.edgeCurvatureScaleSliderItem.ValueChanged += new System.EventHandler(this.edgeCurvatureScaleSliderItem_ValueChanged);
            // 
            // itemContainer37
            // 
            this.itemContainer37.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer37.Name = "itemContainer37";
            this.itemContainer37.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.edgeCurvatureDensityLabelItem,
            this.itemContainer39});
            this.itemContainer37.ThemeAware = true;
            this.itemContainer37.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // edgeCurvatureDensityLabelItem
            // 
            this.edgeCurvatureDensityLabelItem.Name = "edgeCurvatureDensityLabelItem";
            this.edgeCurvatureDensityLabelItem.PaddingLeft = 3;
            this.edgeCurvatureDensityLabelItem.PaddingTop = -1;
            resources.ApplyResources(this.edgeCurvatureDensityLabelItem, "edgeCurvatureDensityLabelItem");
            this.edgeCurvatureDensityLabelItem.ThemeAware = true;
            this.edgeCurvatureDensityLabelItem.Width = 55;
            // 
            // itemContainer39
            // 
            this.itemContainer39.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer39.Name = "itemContainer39";
            this.itemContainer39.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.edgeCurvatureDensitySliderItem});
            this.itemContainer39.ThemeAware = true;
            this.itemContainer39.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // edgeCurvatureDensitySliderItem
            // 
            this.edgeCurvatureDensitySliderItem.LabelVisible = false;
            this.edgeCurvatureDensitySliderItem.Name = "edgeCurvatureDensitySliderItem";
            this.edgeCurvatureDensitySliderItem.ThemeAware = true;
            this.edgeCurvatureDensitySliderItem.Value = 0;
            this.edgeCurvatureDensitySliderItem.Width = 150;
            this.edgeCurvatureDensitySliderItem.ValueChanged += new System.EventHandler(this.edgeCurvatureDensitySliderItem_ValueChanged);
            // 
            // labelItem31
            // 
            this.labelItem31.BorderSide = DevComponents.DotNetBar.eBorderSide.Bottom;
            this.labelItem31.BorderType = DevComponents.DotNetBar.eBorderType.Etched;
            this.labelItem31.Name = "labelItem31";
            this.labelItem31.PaddingBottom = 3;
            this.labelItem31.PaddingTop = 3;
            resources.ApplyResources(this.labelItem31, "labelItem31");
            this.labelItem31.ThemeAware = true;
            // 
            // itemContainer27
            // 
            this.itemContainer27.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer27.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.itemContainer27.Name = "itemContainer27";
            this.itemContainer27.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.faceCurvatureShadingCheckBoxItem,
            this.itemContainer28,
            this.faceCurvatureWireCheckBoxItem,
            this.itemContainer29,
            this.itemContainer33});
            this.itemContainer27.ThemeAware = true;
            this.itemContainer27.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // faceCurvatureShadingCheckBoxItem
            // 
            this.faceCurvatureShadingCheckBoxItem.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.faceCurvatureShadingCheckBoxItem.Name = "faceCurvatureShadingCheckBoxItem";
            resources.ApplyResources(this.faceCurvatureShadingCheckBoxItem, "faceCurvatureShadingCheckBoxItem");
            this.faceCurvatureShadingCheckBoxItem.ThemeAware = true;
            // 
            // itemContainer28
            // 
            this.itemContainer28.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer28.Name = "itemContainer28";
            this.itemContainer28.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.itemContainer30});
            this.itemContainer28.ThemeAware = true;
            this.itemContainer28.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // itemContainer30
            // 
            this.itemContainer30.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer30.ItemSpacing = 15;
            this.itemContainer30.Name = "itemContainer30";
            this.itemContainer30.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.itemContainer31,
            this.itemContainer32});
            this.itemContainer30.ThemeAware = true;
            this.itemContainer30.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // itemContainer31
            // 
            this.itemContainer31.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer31.Name = "itemContainer31";
            this.itemContainer31.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.labelItem34,
            this.labelItem32,
            this.faceCurvMinColorPickerDropDown});
            this.itemContainer31.ThemeAware = true;
            this.itemContainer31.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // labelItem34
            // 
            this.labelItem34.Name = "labelItem34";
            this.labelItem34.ThemeAware = true;
            this.labelItem34.Width = 18;
            // 
            // labelItem32
            // 
            this.labelItem32.Name = "labelItem32";
            this.labelItem32.PaddingTop = -1;
            resources.ApplyResources(this.labelItem32, "labelItem32");
            this.labelItem32.ThemeAware = true;
            // 
            // faceCurvMinColorPickerDropDown
            // 
            this.faceCurvMinColorPickerDropDown.AutoExpandOnClick = true;
            this.faceCurvMinColorPickerDropDown.Image =  OblaLio.Properties.ImageResources.Automatic16;
            this.faceCurvMinColorPickerDropDown.ImagePaddingVertical = 4;
            this.faceCurvMinColorPickerDropDown.Name = "faceCurvMinColorPickerDropDown";
            this.faceCurvMinColorPickerDropDown.ThemeAware = true;
            this.faceCurvMinColorPickerDropDown.SelectedColorChanged += new System.EventHandler(this.faceCurvMinColorPickerDropDown_SelectedColorChanged);
            this.faceCurvMinColorPickerDropDown.PopupOpen += new DevComponents.DotNetBar.DotNetBarManager.PopupOpenEventHandler(this.faceCurvMinColorPickerDropDown_PopupOpen);
            // 
            // itemContainer32
            // 
            this.itemContainer32.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer32.Name = "itemContainer32";
            this.itemContainer32.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.labelItem33,
            this.faceCurvMaxColorPickerDropDown});
            this.itemContainer32.ThemeAware = true;
            this.itemContainer32.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // labelItem33
            // 
            this.labelItem33.Name = "labelItem33";
            this.labelItem33.PaddingTop = -1;
            resources.ApplyResources(this.labelItem33, "labelItem33");
            this.labelItem33.ThemeAware = true;
            // 
            // faceCurvMaxColorPickerDropDown
            // 
            this.faceCurvMaxColorPickerDropDown.AutoExpandOnClick = true;
            this.faceCurvMaxColorPickerDropDown.Image =  OblaLio.Properties.ImageResources.Automatic16;
            this.faceCurvMaxColorPickerDropDown.ImagePaddingVertical = 4;
            this.faceCurvMaxColorPickerDropDown.Name = "faceCurvMaxColorPickerDropDown";
            this.faceCurvMaxColorPickerDropDown.ThemeAware = true;
            this.faceCurvMaxColorPickerDropDown.SelectedColorChanged += new System.EventHandler(this.faceCurvMaxColorPickerDropDown_SelectedColorChanged);
            this.faceCurvMaxColorPickerDropDown.PopupOpen += new DevComponents.DotNetBar.DotNetBarManager.PopupOpenEventHandler(this.faceCurvMaxColorPickerDropDown_PopupOpen);
            // 
            // faceCurvatureWireCheckBoxItem
            // 
            this.faceCurvatureWireCheckBoxItem.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.faceCurvatureWireCheckBoxItem.Name = "faceCurvatureWireCheckBoxItem";
            resources.ApplyResources(this.faceCurvatureWireCheckBoxItem, "faceCurvatureWireCheckBoxItem");
            this.faceCurvatureWireCheckBoxItem.ThemeAware = true;
            this.faceCurvatureWireCheckBoxItem.Visible = false;
            // 
            // itemContainer29
            // 
            this.itemContainer29.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer29.Name = "itemContainer29";
            this.itemContainer29.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.itemContainer34});
            this.itemContainer29.ThemeAware = true;
            this.itemContainer29.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer29.Visible = false;
            // 
            // itemContainer34
            // 
            this.itemContainer34.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer34.ItemSpacing = 15;
            this.itemContainer34.Name = "itemContainer34";
            this.itemContainer34.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.itemContainer35,
            this.itemContainer36});
            this.itemContainer34.ThemeAware = true;
            this.itemContainer34.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // itemContainer35
            // 
            this.itemContainer35.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer35.Name = "itemContainer35";
            this.itemContainer35.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.labelItem37,
            this.faceCurvatureWireColor1LabelItem,
            this.faceCurvatureWireColor1ColorPickerDropDown});
            this.itemContainer35.ThemeAware = true;
            this.itemContainer35.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // labelItem37
            // 
            this.labelItem37.Name = "labelItem37";
            this.labelItem37.ThemeAware = true;
            this.labelItem37.Visible = false;
            this.labelItem37.Width = 18;
            // 
            // faceCurvatureWireColor1LabelItem
            // 
            this.faceCurvatureWireColor1LabelItem.Name = "faceCurvatureWireColor1LabelItem";
            this.faceCurvatureWireColor1LabelItem.PaddingTop = -1;
            resources.ApplyResources(this.faceCurvatureWireColor1LabelItem, "faceCurvatureWireColor1LabelItem");
            this.faceCurvatureWireColor1LabelItem.ThemeAware = true;
            this.faceCurvatureWireColor1LabelItem.Visible = false;
            // 
            // faceCurvatureWireColor1ColorPickerDropDown
            // 
            this.faceCurvatureWireColor1ColorPickerDropDown.AutoExpandOnClick = true;
            this.faceCurvatureWireColor1ColorPickerDropDown.Image =  OblaLio.Properties.ImageResources.Automatic16;
            this.faceCurvatureWireColor1ColorPickerDropDown.ImagePaddingVertical = 4;
            this.faceCurvatureWireColor1ColorPickerDropDown.Name = "faceCurvatureWireColor1ColorPickerDropDown";
            this.faceCurvatureWireColor1ColorPickerDropDown.ThemeAware = true;
            this.faceCurvatureWireColor1ColorPickerDropDown.Visible = false;
            // 
            // itemContainer36
            // 
            this.itemContainer36.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer36.Name = "itemContainer36";
            this.itemContainer36.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.faceCurvatureWireColor2LabelItem,
            this.faceCurvatureWireColor2ColorPickerDropDown});
            this.itemContainer36.ThemeAware = true;
            this.itemContainer36.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // faceCurvatureWireColor2LabelItem
            // 
            this.faceCurvatureWireColor2LabelItem.Name = "faceCurvatureWireColor2LabelItem";
            this.faceCurvatureWireColor2LabelItem.PaddingTop = -1;
            resources.ApplyResources(this.faceCurvatureWireColor2LabelItem, "faceCurvatureWireColor2LabelItem");
            this.faceCurvatureWireColor2LabelItem.ThemeAware = true;
            this.faceCurvatureWireColor2LabelItem.Visible = false;
            // 
            // faceCurvatureWireColor2ColorPickerDropDown
            // 
            this.faceCurvatureWireColor2ColorPickerDropDown.AutoExpandOnClick = true;
            this.faceCurvatureWireColor2ColorPickerDropDown.Image =  OblaLio.Properties.ImageResources.Automatic16;
            this.faceCurvatureWireColor2ColorPickerDropDown.ImagePaddingVertical = 4;
            this.faceCurvatureWireColor2ColorPickerDropDown.Name = "faceCurvatureWireColor2ColorPickerDropDown";
            this.faceCurvatureWireColor2ColorPickerDropDown.ThemeAware = true;
            this.faceCurvatureWireColor2ColorPickerDropDown.Visible = false;
            // 
            // itemContainer33
            // 
            this.itemContainer33.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer33.Name = "itemContainer33";
            this.itemContainer33.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.labelItem38,
            this.faceCurvatureWireDensityLabelItem,
            this.faceCurvatureWireDensitySliderItem});
            this.itemContainer33.ThemeAware = true;
            this.itemContainer33.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer33.Visible = false;
            // 
            // labelItem38
            // 
            this.labelItem38.Name = "labelItem38";
            this.labelItem38.ThemeAware = true;
            this.labelItem38.Visible = false;
            this.labelItem38.Width = 18;
            // 
            // faceCurvatureWireDensityLabelItem
            // 
            this.faceCurvatureWireDensityLabelItem.Name = "faceCurvatureWireDensityLabelItem";
            this.faceCurvatureWireDensityLabelItem.PaddingTop = -1;
            resources.ApplyResources(this.faceCurvatureWireDensityLabelItem, "faceCurvatureWireDensityLabelItem");
            this.faceCurvatureWireDensityLabelItem.ThemeAware = true;
            this.faceCurvatureWireDensityLabelItem.Visible = false;
            // 
            // faceCurvatureWireDensitySliderItem
            // 
            this.faceCurvatureWireDensitySliderItem.LabelVisible = false;
            this.faceCurvatureWireDensitySliderItem.Name = "faceCurvatureWireDensitySliderItem";
            this.faceCurvatureWireDensitySliderItem.ThemeAware = true;
            this.faceCurvatureWireDensitySliderItem.Value = 0;
            this.faceCurvatureWireDensitySliderItem.Visible = false;
            this.faceCurvatureWireDensitySliderItem.Width = 150;
            this.faceCurvatureWireDensitySliderItem.ValueChanged += new System.EventHandler(this.faceCurvatureWireDensitySliderItem_ValueChanged);
            // 
            // analysisDihedralGroupItem
            // 
            this.analysisDihedralGroupItem.BackStyle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(241)))), ((int)(((byte)(245)))));
            this.analysisDihedralGroupItem.BackStyle.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.analysisDihedralGroupItem.BackStyle.BorderBottomWidth = 1;
            this.analysisDihedralGroupItem.BackStyle.BorderColor = System.Drawing.Color.White;
            this.analysisDihedralGroupItem.BackStyle.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.analysisDihedralGroupItem.BackStyle.BorderLeftWidth = 1;
            this.analysisDihedralGroupItem.BackStyle.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.analysisDihedralGroupItem.BackStyle.BorderRightWidth = 1;
            this.analysisDihedralGroupItem.BackStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.analysisDihedralGroupItem.Cursor = System.Windows.Forms.Cursors.Default;
            this.analysisDihedralGroupItem.Expanded = true;
            this.analysisDihedralGroupItem.Image =  OblaLio.Properties.ImageResources.ToolOptionsHeader16;
            this.analysisDihedralGroupItem.Name = "analysisDihedralGroupItem";
            this.analysisDihedralGroupItem.StockStyle = DevComponents.DotNetBar.eExplorerBarStockStyle.CustomGroup;
            this.analysisDihedralGroupItem.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.labelItem3,
            this.itemContainer18,
            this.itemContainer17,
            this.itemContainer40});
            resources.ApplyResources(this.analysisDihedralGroupItem, "analysisDihedralGroupItem");
            this.analysisDihedralGroupItem.TitleHotStyle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(119)))), ((int)(((byte)(119)))), ((int)(((byte)(146)))));
            this.analysisDihedralGroupItem.TitleHotStyle.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(182)))), ((int)(((byte)(199)))));
            this.analysisDihedralGroupItem.TitleHotStyle.CornerDiameter = 3;
            this.analysisDihedralGroupItem.TitleHotStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.analysisDihedralGroupItem.TitleHotStyle.CornerTypeTopLeft = DevComponents.DotNetBar.eCornerType.Rounded;
            this.analysisDihedralGroupItem.TitleHotStyle.CornerTypeTopRight = DevComponents.DotNetBar.eCornerType.Rounded;
            this.analysisDihedralGroupItem.TitleHotStyle.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
            this.analysisDihedralGroupItem.TitleStyle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(119)))), ((int)(((byte)(119)))), ((int)(((byte)(146)))));
            this.analysisDihedralGroupItem.TitleStyle.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(182)))), ((int)(((byte)(199)))));
            this.analysisDihedralGroupItem.TitleStyle.CornerDiameter = 3;
            this.analysisDihedralGroupItem.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.analysisDihedralGroupItem.TitleStyle.CornerTypeTopLeft = DevComponents.DotNetBar.eCornerType.Rounded;
            this.analysisDihedralGroupItem.TitleStyle.CornerTypeTopRight = DevComponents.DotNetBar.eCornerType.Rounded;
            this.analysisDihedralGroupItem.TitleStyle.TextColor = System.Drawing.Color.White;
            this.analysisDihedralGroupItem.XPSpecialGroup = true;
            // 
            // labelItem3
            // 
            this.labelItem3.BorderSide = DevComponents.DotNetBar.eBorderSide.Bottom;
            this.labelItem3.BorderType = DevComponents.DotNetBar.eBorderType.Etched;
            this.labelItem3.Name = "labelItem3";
            this.labelItem3.PaddingBottom = 3;
            this.labelItem3.PaddingTop = 3;
            resources.ApplyResources(this.labelItem3, "labelItem3");
            this.labelItem3.ThemeAware = true;
            // 
            // itemContainer18
            // 
            this.itemContainer18.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer18.Name = "itemContainer18";
            this.itemContainer18.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.labelItem19,
            this.edgeDihedralColorPickerDropDown});
            this.itemContainer18.ThemeAware = true;
            this.itemContainer18.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // labelItem19
            // 
            this.labelItem19.Name = "labelItem19";
            this.labelItem19.PaddingLeft = 3;
            this.labelItem19.PaddingTop = -1;
            resources.ApplyResources(this.labelItem19, "labelItem19");
            this.labelItem19.ThemeAware = true;
            // 
            // edgeDihedralColorPickerDropDown
            // 
            this.edgeDihedralColorPickerDropDown.AutoExpandOnClick = true;
            this.edgeDihedralColorPickerDropDown.Image = ((System.Drawing.Image)(resources.GetObject("edgeDihedralColorPickerDropDown.Image")));
            this.edgeDihedralColorPickerDropDown.ImagePaddingVertical = 4;
            this.edgeDihedralColorPickerDropDown.Name = "edgeDihedralColorPickerDropDown";
            this.edgeDihedralColorPickerDropDown.ThemeAware = true;
            this.edgeDihedralColorPickerDropDown.SelectedColorChanged += new System.EventHandler(this.edgeDihedralColorPickerDropDown_SelectedColorChanged);
            this.edgeDihedralColorPickerDropDown.PopupOpen += new DevComponents.DotNetBar.DotNetBarManager.PopupOpenEventHandler(this.edgeDihedralColorPickerDropDown_PopupOpen);
            // 
            // itemContainer17
            // 
            this.itemContainer17.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer17.Name = "itemContainer17";
            this.itemContainer17.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.labelItem20,
            this.itemContainer42});
            this.itemContainer17.ThemeAware = true;
            this.itemContainer17.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer17.VerticalItemAlignment = DevComponents.DotNetBar.eVerticalItemsAlignment.Middle;
            // 
            // labelItem20
            // 
            this.labelItem20.Name = "labelItem20";
            this.labelItem20.PaddingLeft = 3;
            this.labelItem20.PaddingTop = -1;
            resources.ApplyResources(this.labelItem20, "labelItem20");
            this.labelItem20.ThemeAware = true;
            this.labelItem20.Width = 55;
            // 
            // itemContainer42
            // 
            this.itemContainer42.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer42.Name = "itemContainer42";
            this.itemContainer42.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.edgeDihedralScaleSliderItem});
            this.itemContainer42.ThemeAware = true;
            this.itemContainer42.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // edgeDihedralScaleSliderItem
            // 
            this.edgeDihedralScaleSliderItem.LabelVisible = false;
            this.edgeDihedralScaleSliderItem.Name = "edgeDihedralScaleSliderItem";
            this.edgeDihedralScaleSliderItem.ThemeAware = true;
            this.edgeDihedralScaleSliderItem.Value = 0;
            this.edgeDihedralScaleSliderItem.Width = 150;
            this.edgeDihedralScaleSliderItem.ValueChanged += new System.EventHandler(this.edgeDihedralScaleSliderItem_ValueChanged);
            // 
            // itemContainer40
            // 
            this.itemContainer40.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer40.Name = "itemContainer40";
            this.itemContainer40.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.labelItem35,
            this.itemContainer41});
            this.itemContainer40.ThemeAware = true;
            this.itemContainer40.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // labelItem35
            // 
            this.labelItem35.Name = "labelItem35";
            this.labelItem35.PaddingLeft = 3;
            this.labelItem35.PaddingTop = -1;
            resources.ApplyResources(this.labelItem35, "labelItem35");
            this.labelItem35.ThemeAware = true;
            this.labelItem35.Width = 55;
            // 
            // itemContainer41
            // 
            this.itemContainer41.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer41.Name = "itemContainer41";
            this.itemContainer41.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.edgeDihedralDensitySliderItem});
            this.itemContainer41.ThemeAware = true;
            this.itemContainer41.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // edgeDihedralDensitySliderItem
            // 
            this.edgeDihedralDensitySliderItem.LabelVisible = false;
            this.edgeDihedralDensitySliderItem.Name = "edgeDihedralDensitySliderItem";
            this.edgeDihedralDensitySliderItem.ThemeAware = true;
            this.edgeDihedralDensitySliderItem.Value = 0;
            this.edgeDihedralDensitySliderItem.Width = 150;
            this.edgeDihedralDensitySliderItem.ValueChanged += new System.EventHandler(this.edgeDihedralDensitySliderItem_ValueChanged);
            // 
            // analysisDraftGroupItem
            // 
            this.analysisDraftGroupItem.BackStyle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(241)))), ((int)(((byte)(245)))));
            this.analysisDraftGroupItem.BackStyle.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.analysisDraftGroupItem.BackStyle.BorderBottomWidth = 1;
            this.analysisDraftGroupItem.BackStyle.BorderColor = System.Drawing.Color.White;
            this.analysisDraftGroupItem.BackStyle.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.analysisDraftGroupItem.BackStyle.BorderLeftWidth = 1;
            this.analysisDraftGroupItem.BackStyle.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.analysisDraftGroupItem.BackStyle.BorderRightWidth = 1;
            this.analysisDraftGroupItem.BackStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.analysisDraftGroupItem.Cursor = System.Windows.Forms.Cursors.Default;
            this.analysisDraftGroupItem.Expanded = true;
            this.analysisDraftGroupItem.Image =  OblaLio.Properties.ImageResources.ToolOptionsHeader16;
            this.analysisDraftGroupItem.Name = "analysisDraftGroupItem";
            this.analysisDraftGroupItem.StockStyle = DevComponents.DotNetBar.eExplorerBarStockStyle.CustomGroup;
            this.analysisDraftGroupItem.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.labelItem5,
            this.itemContainer3,
            this.labelItem6,
            this.itemContainer5,
            this.labelItem7,
            this.itemContainer6,
            this.labelItem8,
            this.colorTransitionSliderItem,
            this.labelItem28,
            this.itemContainer43});
            resources.ApplyResources(this.analysisDraftGroupItem, "analysisDraftGroupItem");
            this.analysisDraftGroupItem.TitleHotStyle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(119)))), ((int)(((byte)(119)))), ((int)(((byte)(146)))));
            this.analysisDraftGroupItem.TitleHotStyle.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(182)))), ((int)(((byte)(199)))));
            this.analysisDraftGroupItem.TitleHotStyle.CornerDiameter = 3;
            this.analysisDraftGroupItem.TitleHotStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.analysisDraftGroupItem.TitleHotStyle.CornerTypeTopLeft = DevComponents.DotNetBar.eCornerType.Rounded;
            this.analysisDraftGroupItem.TitleHotStyle.CornerTypeTopRight = DevComponents.DotNetBar.eCornerType.Rounded;
            this.analysisDraftGroupItem.TitleHotStyle.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
            this.analysisDraftGroupItem.TitleStyle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(119)))), ((int)(((byte)(119)))), ((int)(((byte)(146)))));
            this.analysisDraftGroupItem.TitleStyle.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(182)))), ((int)(((byte)(199)))));
            this.analysisDraftGroupItem.TitleStyle.CornerDiameter = 3;
            this.analysisDraftGroupItem.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.analysisDraftGroupItem.TitleStyle.CornerTypeTopLeft = DevComponents.DotNetBar.eCornerType.Rounded;
            this.analysisDraftGroupItem.TitleStyle.CornerTypeTopRight = DevComponents.DotNetBar.eCornerType.Rounded;
            this.analysisDraftGroupItem.TitleStyle.TextColor = System.Drawing.Color.White;
            this.analysisDraftGroupItem.XPSpecialGroup = true;
            // 
            // labelItem5
            // 
            this.labelItem5.BorderSide = DevComponents.DotNetBar.eBorderSide.Bottom;
            this.labelItem5.BorderType = DevComponents.DotNetBar.eBorderType.Etched;
            this.labelItem5.Name = "labelItem5";
            this.labelItem5.PaddingBottom = 3;
            this.labelItem5.PaddingTop = 3;
            resources.ApplyResources(this.labelItem5, "labelItem5");
            this.labelItem5.ThemeAware = true;
            // 
            // itemContainer3
            // 
            this.itemContainer3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer3.Name = "itemContainer3";
            this.itemContainer3.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.labelItem9,
            this.itemContainer10});
            this.itemContainer3.ThemeAware = true;
            this.itemContainer3.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // labelItem9
            // 
            this.labelItem9.Name = "labelItem9";
            this.labelItem9.ThemeAware = true;
            this.labelItem9.Width = 3;
            // 
            // itemContainer10
            // 
            this.itemContainer10.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer10.ItemSpacing = 15;
            this.itemContainer10.Name = "itemContainer10";
            this.itemContainer10.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.directionOneCheckBoxItem,
            this.directionBothCheckBoxItem});
            this.itemContainer10.ThemeAware = true;
            this.itemContainer10.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // directionOneCheckBoxItem
            // 
            this.directionOneCheckBoxItem.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.directionOneCheckBoxItem.Name = "directionOneCheckBoxItem";
            resources.ApplyResources(this.directionOneCheckBoxItem, "directionOneCheckBoxItem");
            this.directionOneCheckBoxItem.ThemeAware = true;
            this.directionOneCheckBoxItem.Click += new System.EventHandler(this.directionOneCheckBoxItem_Click);
            // 
            // directionBothCheckBoxItem
            // 
            this.directionBothCheckBoxItem.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.directionBothCheckBoxItem.Name = "directionBothCheckBoxItem";
            resources.ApplyResources(this.directionBothCheckBoxItem, "directionBothCheckBoxItem");
            this.directionBothCheckBoxItem.ThemeAware = true;
            this.directionBothCheckBoxItem.Click += new System.EventHandler(this.directionBothCheckBoxItem_Click);
            // 
            // labelItem6
            // 
            this.labelItem6.Name = "labelItem6";
            resources.ApplyResources(this.labelItem6, "labelItem6");
            this.labelItem6.ThemeAware = true;
            // 
            // itemContainer5
            // 
            this.itemContainer5.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer5.Name = "itemContainer5";
            this.itemContainer5.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.labelItem10,
            this.itemContainer11});
            this.itemContainer5.ThemeAware = true;
            this.itemContainer5.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // labelItem10
            // 
            this.labelItem10.Name = "labelItem10";
            this.labelItem10.ThemeAware = true;
            this.labelItem10.Width = 3;
            // 
            // itemContainer11
            // 
            this.itemContainer11.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer11.ItemSpacing = 10;
            this.itemContainer11.Name = "itemContainer11";
            this.itemContainer11.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.directionAngleTextBoxItem,
            this.itemContainer12});
            this.itemContainer11.ThemeAware = true;
            this.itemContainer11.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // directionAngleTextBoxItem
            // 
            resources.ApplyResources(this.directionAngleTextBoxItem, "directionAngleTextBoxItem");
            this.directionAngleTextBoxItem.Name = "directionAngleTextBoxItem";
            this.directionAngleTextBoxItem.TextBoxWidth = 50;
            this.directionAngleTextBoxItem.ThemeAware = true;
            this.directionAngleTextBoxItem.WatermarkColor = System.Drawing.SystemColors.GrayText;
            this.directionAngleTextBoxItem.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.directionAngleTextBoxItem_KeyPress);
            this.directionAngleTextBoxItem.LostFocus += new System.EventHandler(this.directionAngleTextBoxItem_LostFocus);
            // 
            // itemContainer12
            // 
            this.itemContainer12.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer12.HorizontalItemAlignment = DevComponents.DotNetBar.eHorizontalItemsAlignment.Center;
            this.itemContainer12.Name = "itemContainer12";
            this.itemContainer12.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.labelItem11,
            this.directionAngleSliderItem,
            this.labelItem12});
            this.itemContainer12.ThemeAware = true;
            this.itemContainer12.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer12.VerticalItemAlignment = DevComponents.DotNetBar.eVerticalItemsAlignment.Middle;
            // 
            // labelItem11
            // 
            this.labelItem11.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(21)))), ((int)(((byte)(110)))));
            this.labelItem11.Name = "labelItem11";
            this.labelItem11.PaddingTop = -1;
            resources.ApplyResources(this.labelItem11, "labelItem11");
            this.labelItem11.ThemeAware = true;
            // 
            // directionAngleSliderItem
            // 
            this.directionAngleSliderItem.LabelVisible = false;
            this.directionAngleSliderItem.Name = "directionAngleSliderItem";
            this.directionAngleSliderItem.ThemeAware = true;
            this.directionAngleSliderItem.Value = 0;
            this.directionAngleSliderItem.Width = 110;
            this.directionAngleSliderItem.ValueChanged += new System.EventHandler(this.directionAngleSliderItem_ValueChanged);
            // 
            // labelItem12
            // 
            this.labelItem12.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(21)))), ((int)(((byte)(110)))));
            this.labelItem12.Name = "labelItem12";
            this.labelItem12.PaddingLeft = 3;
            this.labelItem12.PaddingTop = -1;
            resources.ApplyResources(this.labelItem12, "labelItem12");
            this.labelItem12.ThemeAware = true;
            // 
            // labelItem7
            // 
            this.labelItem7.BorderSide = DevComponents.DotNetBar.eBorderSide.Bottom;
            this.labelItem7.BorderType = DevComponents.DotNetBar.eBorderType.Etched;
            this.labelItem7.Name = "labelItem7";
            this.labelItem7.PaddingBottom = 3;
            this.labelItem7.PaddingTop = 3;
            resources.ApplyResources(this.labelItem7, "labelItem7");
            this.labelItem7.ThemeAware = true;
            // 
            // itemContainer6
            // 
            this.itemContainer6.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer6.Name = "itemContainer6";
            this.itemContainer6.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.labelItem13,
            this.itemContainer13});
            this.itemContainer6.ThemeAware = true;
            this.itemContainer6.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // labelItem13
            // 
            this.labelItem13.Name = "labelItem13";
            this.labelItem13.ThemeAware = true;
            this.labelItem13.Width = 3;
            // 
            // itemContainer13
            // 
            this.itemContainer13.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer13.ItemSpacing = 15;
            this.itemContainer13.Name = "itemContainer13";
            this.itemContainer13.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.itemContainer14,
            this.itemContainer15});
            this.itemContainer13.ThemeAware = true;
            this.itemContainer13.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // itemContainer14
            // 
            this.itemContainer14.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer14.Name = "itemContainer14";
            this.itemContainer14.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.labelItem14,
            this.draftPositiveColorPickerDropDown});
            this.itemContainer14.ThemeAware = true;
            this.itemContainer14.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // labelItem14
            // 
            this.labelItem14.Name = "labelItem14";
            resources.ApplyResources(this.labelItem14, "labelItem14");
            this.labelItem14.ThemeAware = true;
            // 
            // draftPositiveColorPickerDropDown
            // 
            this.draftPositiveColorPickerDropDown.AutoExpandOnClick = true;
            this.draftPositiveColorPickerDropDown.Image = OblaLio.Properties.ImageResources.Automatic16;
            this.draftPositiveColorPickerDropDown.ImagePaddingVertical = 4;
            this.draftPositiveColorPickerDropDown.Name = "draftPositiveColorPickerDropDown";
            this.draftPositiveColorPickerDropDown.ThemeAware = true;
            this.draftPositiveColorPickerDropDown.SelectedColorChanged += new System.EventHandler(this.draftPositiveColorPickerDropDown_SelectedColorChanged);
            this.draftPositiveColorPickerDropDown.PopupOpen += new DevComponents.DotNetBar.DotNetBarManager.PopupOpenEventHandler(this.draftPositiveColorPickerDropDown_PopupOpen);
            // 
            // itemContainer15
            // 
            this.itemContainer15.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer15.Name = "itemContainer15";
            this.itemContainer15.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.labelItem15,
            this.draftNegativeColorPickerDropDown});
            this.itemContainer15.ThemeAware = true;
            this.itemContainer15.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // labelItem15
            // 
            this.labelItem15.Name = "labelItem15";
            resources.ApplyResources(this.labelItem15, "labelItem15");
            this.labelItem15.ThemeAware = true;
            // 
            // draftNegativeColorPickerDropDown
            // 
            this.draftNegativeColorPickerDropDown.AutoExpandOnClick = true;
            this.draftNegativeColorPickerDropDown.Image =  OblaLio.Properties.ImageResources.Automatic16;
            this.draftNegativeColorPickerDropDown.ImagePaddingVertical = 4;
            this.draftNegativeColorPickerDropDown.Name = "draftNegativeColorPickerDropDown";
            this.draftNegativeColorPickerDropDown.ThemeAware = true;
            this.draftNegativeColorPickerDropDown.SelectedColorChanged += new System.EventHandler(this.draftNegativeColorPickerDropDown_SelectedColorChanged);
            this.draftNegativeColorPickerDropDown.PopupOpen += new DevComponents.DotNetBar.DotNetBarManager.PopupOpenEventHandler(this.draftNegativeColorPickerDropDown_PopupOpen);
            // 
            // labelItem8
            // 
            this.labelItem8.BorderSide = DevComponents.DotNetBar.eBorderSide.Bottom;
            this.labelItem8.BorderType = DevComponents.DotNetBar.eBorderType.Etched;
            this.labelItem8.Name = "labelItem8";
            this.labelItem8.PaddingBottom = 3;
            this.labelItem8.PaddingTop = 3;
            resources.ApplyResources(this.labelItem8, "labelItem8");
            this.labelItem8.ThemeAware = true;
            // 
            // colorTransitionSliderItem
            // 
            this.colorTransitionSliderItem.LabelVisible = false;
            this.colorTransitionSliderItem.Name = "colorTransitionSliderItem";
            this.colorTransitionSliderItem.ThemeAware = true;
            this.colorTransitionSliderItem.TrackMarker = false;
            this.colorTransitionSliderItem.Value = 0;
            this.colorTransitionSliderItem.Width = 125;
            this.colorTransitionSliderItem.ValueChanged += new System.EventHandler(this.colorTransitionSliderItem_ValueChanged);
            // 
            // labelItem28
            // 
            this.labelItem28.BorderSide = DevComponents.DotNetBar.eBorderSide.Bottom;
            this.labelItem28.BorderType = DevComponents.DotNetBar.eBorderType.Etched;
            this.labelItem28.Name = "labelItem28";
            this.labelItem28.PaddingBottom = 3;
            this.labelItem28.PaddingTop = 3;
            resources.ApplyResources(this.labelItem28, "labelItem28");
            this.labelItem28.ThemeAware = true;
            // 
            // itemContainer43
            // 
            this.itemContainer43.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer43.Name = "itemContainer43";
            this.itemContainer43.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.labelItem29,
            this.computeDraftCurvesCheckBoxItem});
            this.itemContainer43.ThemeAware = true;
            this.itemContainer43.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // labelItem29
            // 
            this.labelItem29.Name = "labelItem29";
            this.labelItem29.ThemeAware = true;
            this.labelItem29.Width = 3;
            // 
            // computeDraftCurvesCheckBoxItem
            // 
            this.computeDraftCurvesCheckBoxItem.Name = "computeDraftCurvesCheckBoxItem";
            resources.ApplyResources(this.computeDraftCurvesCheckBoxItem, "computeDraftCurvesCheckBoxItem");
            this.computeDraftCurvesCheckBoxItem.ThemeAware = true;
            // 
            // analysisUVGridGroupItem
            // 
            this.analysisUVGridGroupItem.BackStyle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(241)))), ((int)(((byte)(245)))));
            this.analysisUVGridGroupItem.BackStyle.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.analysisUVGridGroupItem.BackStyle.BorderBottomWidth = 1;
            this.analysisUVGridGroupItem.BackStyle.BorderColor = System.Drawing.Color.White;
            this.analysisUVGridGroupItem.BackStyle.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.analysisUVGridGroupItem.BackStyle.BorderLeftWidth = 1;
            this.analysisUVGridGroupItem.BackStyle.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.analysisUVGridGroupItem.BackStyle.BorderRightWidth = 1;
            this.analysisUVGridGroupItem.BackStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.analysisUVGridGroupItem.Cursor = System.Windows.Forms.Cursors.Default;
            this.analysisUVGridGroupItem.Expanded = true;
            this.analysisUVGridGroupItem.Image =  OblaLio.Properties.ImageResources.ToolOptionsHeader16;
            this.analysisUVGridGroupItem.Name = "analysisUVGridGroupItem";
            this.analysisUVGridGroupItem.StockStyle = DevComponents.DotNetBar.eExplorerBarStockStyle.CustomGroup;
            this.analysisUVGridGroupItem.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.labelItem30,
            this.itemContainer44});
            resources.ApplyResources(this.analysisUVGridGroupItem, "analysisUVGridGroupItem");
            this.analysisUVGridGroupItem.TitleHotStyle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(119)))), ((int)(((byte)(119)))), ((int)(((byte)(146)))));
            this.analysisUVGridGroupItem.TitleHotStyle.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(182)))), ((int)(((byte)(199)))));
            this.analysisUVGridGroupItem.TitleHotStyle.CornerDiameter = 3;
            this.analysisUVGridGroupItem.TitleHotStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.analysisUVGridGroupItem.TitleHotStyle.CornerTypeTopLeft = DevComponents.DotNetBar.eCornerType.Rounded;
            this.analysisUVGridGroupItem.TitleHotStyle.CornerTypeTopRight = DevComponents.DotNetBar.eCornerType.Rounded;
            this.analysisUVGridGroupItem.TitleHotStyle.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
            this.analysisUVGridGroupItem.TitleStyle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(119)))), ((int)(((byte)(119)))), ((int)(((byte)(146)))));
            this.analysisUVGridGroupItem.TitleStyle.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(182)))), ((int)(((byte)(199)))));
            this.analysisUVGridGroupItem.TitleStyle.CornerDiameter = 3;
            this.analysisUVGridGroupItem.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.analysisUVGridGroupItem.TitleStyle.CornerTypeTopLeft = DevComponents.DotNetBar.eCornerType.Rounded;
            this.analysisUVGridGroupItem.TitleStyle.CornerTypeTopRight = DevComponents.DotNetBar.eCornerType.Rounded;
            this.analysisUVGridGroupItem.TitleStyle.TextColor = System.Drawing.Color.White;
            this.analysisUVGridGroupItem.XPSpecialGroup = true;
            // 
            // labelItem30
            // 
            this.labelItem30.BorderSide = DevComponents.DotNetBar.eBorderSide.Bottom;
            this.labelItem30.BorderType = DevComponents.DotNetBar.eBorderType.Etched;
            this.labelItem30.Name = "labelItem30";
            this.labelItem30.PaddingBottom = 3;
            this.labelItem30.PaddingTop = 3;
            resources.ApplyResources(this.labelItem30, "labelItem30");
            this.labelItem30.ThemeAware = true;
            // 
            // itemContainer44
            // 
            this.itemContainer44.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer44.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.itemContainer44.Name = "itemContainer44";
            this.itemContainer44.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.faceGridShadingCheckBoxItem,
            this.itemContainer45,
            this.faceGridWireCheckBoxItem,
            this.itemContainer46});
            this.itemContainer44.ThemeAware = true;
            this.itemContainer44.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // faceGridShadingCheckBoxItem
            // 
            this.faceGridShadingCheckBoxItem.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.faceGridShadingCheckBoxItem.Name = "faceGridShadingCheckBoxItem";
            resources.ApplyResources(this.faceGridShadingCheckBoxItem, "faceGridShadingCheckBoxItem");
            this.faceGridShadingCheckBoxItem.ThemeAware = true;
            // 
            // itemContainer45
            // 
            this.itemContainer45.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer45.Name = "itemContainer45";
            this.itemContainer45.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.labelItem36,
            this.itemContainer47});
            this.itemContainer45.ThemeAware = true;
            this.itemContainer45.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // labelItem36
            // 
            this.labelItem36.Name = "labelItem36";
            this.labelItem36.ThemeAware = true;
            this.labelItem36.Width = 18;
            // 
            // itemContainer47
            // 
            this.itemContainer47.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer47.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.itemContainer47.Name = "itemContainer47";
            this.itemContainer47.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.itemContainer48,
            this.itemContainer49});
            this.itemContainer47.ThemeAware = true;
            this.itemContainer47.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // itemContainer48
            // 
            this.itemContainer48.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer48.Name = "itemContainer48";
            this.itemContainer48.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.faceGridShadingTextureLabelItem,
            this.faceGridShadingTextureButtonItem});
            this.itemContainer48.ThemeAware = true;
            this.itemContainer48.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // faceGridShadingTextureLabelItem
            // 
            this.faceGridShadingTextureLabelItem.Name = "faceGridShadingTextureLabelItem";
            this.faceGridShadingTextureLabelItem.PaddingTop = -2;
            resources.ApplyResources(this.faceGridShadingTextureLabelItem, "faceGridShadingTextureLabelItem");
            this.faceGridShadingTextureLabelItem.ThemeAware = true;
            this.faceGridShadingTextureLabelItem.Width = 55;
            // 
            // faceGridShadingTextureButtonItem
            // 
            this.faceGridShadingTextureButtonItem.AutoExpandOnClick = true;
            this.faceGridShadingTextureButtonItem.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.faceGridShadingTextureButtonItem.Image = OblaLio.Properties.ImageResources.FaceGridTextureGrid;
            this.faceGridShadingTextureButtonItem.Name = "faceGridShadingTextureButtonItem";
            this.faceGridShadingTextureButtonItem.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.faceGridShadingTextureGridButtonItem,
            this.faceGridShadingTextureCheckerButtonItem});
            this.faceGridShadingTextureButtonItem.ThemeAware = true;
            // 
            // faceGridShadingTextureGridButtonItem
            // 
            this.faceGridShadingTextureGridButtonItem.Image = OblaLio.Properties.ImageResources.FaceGridTextureGrid;
            this.faceGridShadingTextureGridButtonItem.Name = "faceGridShadingTextureGridButtonItem";
            resources.ApplyResources(this.faceGridShadingTextureGridButtonItem, "faceGridShadingTextureGridButtonItem");
            this.faceGridShadingTextureGridButtonItem.ThemeAware = true;
            this.faceGridShadingTextureGridButtonItem.Click += new System.EventHandler(this.faceGridShadingTextureGridButtonItem_Click);
            // 
            // faceGridShadingTextureCheckerButtonItem
            // 
            this.faceGridShadingTextureCheckerButtonItem.Image = OblaLio.Properties.ImageResources.FaceGridTextureChecker;
            this.faceGridShadingTextureCheckerButtonItem.Name = "faceGridShadingTextureCheckerButtonItem";
            resources.ApplyResources(this.faceGridShadingTextureCheckerButtonItem, "faceGridShadingTextureCheckerButtonItem");
            this.faceGridShadingTextureCheckerButtonItem.ThemeAware = true;
            this.faceGridShadingTextureCheckerButtonItem.Click += new System.EventHandler(this.faceGridShadingTextureCheckerButtonItem_Click);
            // 
            // itemContainer49
            // 
            this.itemContainer49.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer49.Name = "itemContainer49";
            this.itemContainer49.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.faceGridShadingTextureScaleLabelItem,
            this.itemContainer51});
            this.itemContainer49.ThemeAware = true;
            this.itemContainer49.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // faceGridShadingTextureScaleLabelItem
            // 
            this.faceGridShadingTextureScaleLabelItem.Name = "faceGridShadingTextureScaleLabelItem";
            this.faceGridShadingTextureScaleLabelItem.PaddingTop = -1;
            resources.ApplyResources(this.faceGridShadingTextureScaleLabelItem, "faceGridShadingTextureScaleLabelItem");
            this.faceGridShadingTextureScaleLabelItem.ThemeAware = true;
            this.faceGridShadingTextureScaleLabelItem.Width = 55;
            // 
            // itemContainer51
            // 
            this.itemContainer51.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer51.Name = "itemContainer51";
            this.itemContainer51.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.scaleMinusButtonItem,
            this.scaleDropButtonItem,
            this.scalePlusButtonItem});
            this.itemContainer51.ThemeAware = true;
            this.itemContainer51.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // scaleMinusButtonItem
            // 
            this.scaleMinusButtonItem.ClickAutoRepeat = true;
            this.scaleMinusButtonItem.Image =  OblaLio.Properties.ImageResources.minus;
            this.scaleMinusButtonItem.Name = "scaleMinusButtonItem";
            this.scaleMinusButtonItem.ThemeAware = true;
            this.scaleMinusButtonItem.Click += new System.EventHandler(this.scaleMinusButtonItem_Click);
            // 
            // scaleDropButtonItem
            // 
            this.scaleDropButtonItem.CanExtend = false;
            this.scaleDropButtonItem.Image = OblaLio.Properties.ImageResources.dropdown;
            this.scaleDropButtonItem.Name = "scaleDropButtonItem";
            resources.ApplyResources(this.scaleDropButtonItem, "scaleDropButtonItem");
            this.scaleDropButtonItem.ThemeAware = true;
            this.scaleDropButtonItem.Value = 0;
            // 
            // scalePlusButtonItem
            // 
            this.scalePlusButtonItem.ClickAutoRepeat = true;
            this.scalePlusButtonItem.Image = OblaLio.Properties.ImageResources.plus;
            this.scalePlusButtonItem.Name = "scalePlusButtonItem";
            this.scalePlusButtonItem.ThemeAware = true;
            this.scalePlusButtonItem.Click += new System.EventHandler(this.scalePlusButtonItem_Click);
            // 
            // faceGridWireCheckBoxItem
            // 
            this.faceGridWireCheckBoxItem.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.faceGridWireCheckBoxItem.Name = "faceGridWireCheckBoxItem";
            resources.ApplyResources(this.faceGridWireCheckBoxItem, "faceGridWireCheckBoxItem");
            this.faceGridWireCheckBoxItem.ThemeAware = true;
            // 
            // itemContainer46
            // 
            this.itemContainer46.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer46.Name = "itemContainer46";
            this.itemContainer46.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.labelItem41,
            this.faceGridWireDensityLabelItem,
            this.itemContainer50});
            this.itemContainer46.ThemeAware = true;
            this.itemContainer46.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer46.Visible = false;
            // 
            // labelItem41
            // 
            this.labelItem41.Name = "labelItem41";
            this.labelItem41.ThemeAware = true;
            this.labelItem41.Visible = false;
            this.labelItem41.Width = 18;
            // 
            // faceGridWireDensityLabelItem
            // 
            this.faceGridWireDensityLabelItem.Name = "faceGridWireDensityLabelItem";
            this.faceGridWireDensityLabelItem.PaddingTop = -1;
            resources.ApplyResources(this.faceGridWireDensityLabelItem, "faceGridWireDensityLabelItem");
            this.faceGridWireDensityLabelItem.ThemeAware = true;
            this.faceGridWireDensityLabelItem.Visible = false;
            this.faceGridWireDensityLabelItem.Width = 55;
            // 
            // itemContainer50
            // 
            this.itemContainer50.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer50.Name = "itemContainer50";
            this.itemContainer50.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.dencityMinusButtonItem,
            this.dencityDropButtonItem,
            this.dencityPlusButtonItem});
            this.itemContainer50.ThemeAware = true;
            this.itemContainer50.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer50.Visible = false;
            // 
            // dencityMinusButtonItem
            // 
            this.dencityMinusButtonItem.Image =  OblaLio.Properties.ImageResources.minus;
            this.dencityMinusButtonItem.Name = "dencityMinusButtonItem";
            this.dencityMinusButtonItem.ThemeAware = true;
            this.dencityMinusButtonItem.Visible = false;
            // 
            // dencityDropButtonItem
            // 
            this.dencityDropButtonItem.Image = OblaLio.Properties.ImageResources.dropdown;
            this.dencityDropButtonItem.Name = "dencityDropButtonItem";
            resources.ApplyResources(this.dencityDropButtonItem, "dencityDropButtonItem");
            this.dencityDropButtonItem.ThemeAware = true;
            this.dencityDropButtonItem.Visible = false;
            // 
            // dencityPlusButtonItem
            // 
            this.dencityPlusButtonItem.Image = OblaLio.Properties.ImageResources.plus;
            this.dencityPlusButtonItem.Name = "dencityPlusButtonItem";
            this.dencityPlusButtonItem.ThemeAware = true;
            this.dencityPlusButtonItem.Visible = false;
            // 
            // analysisReflectionGroupItem
            // 
            this.analysisReflectionGroupItem.BackStyle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(241)))), ((int)(((byte)(245)))));
            this.analysisReflectionGroupItem.BackStyle.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.analysisReflectionGroupItem.BackStyle.BorderBottomWidth = 1;
            this.analysisReflectionGroupItem.BackStyle.BorderColor = System.Drawing.Color.White;
            this.analysisReflectionGroupItem.BackStyle.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.analysisReflectionGroupItem.BackStyle.BorderLeftWidth = 1;
            this.analysisReflectionGroupItem.BackStyle.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.analysisReflectionGroupItem.BackStyle.BorderRightWidth = 1;
            this.analysisReflectionGroupItem.BackStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.analysisReflectionGroupItem.Cursor = System.Windows.Forms.Cursors.Default;
            this.analysisReflectionGroupItem.Expanded = true;
            this.analysisReflectionGroupItem.Image =  OblaLio.Properties.ImageResources.ToolOptionsHeader16;
            this.analysisReflectionGroupItem.Name = "analysisReflectionGroupItem";
            this.analysisReflectionGroupItem.StockStyle = DevComponents.DotNetBar.eExplorerBarStockStyle.CustomGroup;
            this.analysisReflectionGroupItem.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.labelItem23,
            this.itemContainer21,
            this.itemContainer25});
            resources.ApplyResources(this.analysisReflectionGroupItem, "analysisReflectionGroupItem");
            this.analysisReflectionGroupItem.TitleHotStyle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(119)))), ((int)(((byte)(119)))), ((int)(((byte)(146)))));
            this.analysisReflectionGroupItem.TitleHotStyle.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(182)))), ((int)(((byte)(199)))));
            this.analysisReflectionGroupItem.TitleHotStyle.CornerDiameter = 3;
            this.analysisReflectionGroupItem.TitleHotStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.analysisReflectionGroupItem.TitleHotStyle.CornerTypeTopLeft = DevComponents.DotNetBar.eCornerType.Rounded;
            this.analysisReflectionGroupItem.TitleHotStyle.CornerTypeTopRight = DevComponents.DotNetBar.eCornerType.Rounded;
            this.analysisReflectionGroupItem.TitleHotStyle.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
            this.analysisReflectionGroupItem.TitleStyle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(119)))), ((int)(((byte)(119)))), ((int)(((byte)(146)))));
            this.analysisReflectionGroupItem.TitleStyle.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(182)))), ((int)(((byte)(199)))));
            this.analysisReflectionGroupItem.TitleStyle.CornerDiameter = 3;
            this.analysisReflectionGroupItem.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.analysisReflectionGroupItem.TitleStyle.CornerTypeTopLeft = DevComponents.DotNetBar.eCornerType.Rounded;
            this.analysisReflectionGroupItem.TitleStyle.CornerTypeTopRight = DevComponents.DotNetBar.eCornerType.Rounded;
            this.analysisReflectionGroupItem.TitleStyle.TextColor = System.Drawing.Color.White;
            this.analysisReflectionGroupItem.XPSpecialGroup = true;
            // 
            // labelItem23
            // 
            this.labelItem23.BorderSide = DevComponents.DotNetBar.eBorderSide.Bottom;
            this.labelItem23.BorderType = DevComponents.DotNetBar.eBorderType.Etched;
            this.labelItem23.Name = "labelItem23";
            this.labelItem23.PaddingBottom = 3;
            this.labelItem23.PaddingTop = 3;
            resources.ApplyResources(this.labelItem23, "labelItem23");
            this.labelItem23.ThemeAware = true;
            // 
            // itemContainer21
            // 
            this.itemContainer21.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer21.ItemSpacing = 0;
            this.itemContainer21.Name = "itemContainer21";
            this.itemContainer21.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.labelItem24,
            this.itemContainer22});
            this.itemContainer21.ThemeAware = true;
            this.itemContainer21.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // labelItem24
            // 
            this.labelItem24.Name = "labelItem24";
            this.labelItem24.ThemeAware = true;
            this.labelItem24.Width = 3;
            // 
            // itemContainer22
            // 
            this.itemContainer22.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer22.ItemSpacing = 15;
            this.itemContainer22.Name = "itemContainer22";
            this.itemContainer22.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.itemContainer24,
            this.itemContainer23});
            this.itemContainer22.ThemeAware = true;
            this.itemContainer22.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // itemContainer24
            // 
            this.itemContainer24.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer24.Name = "itemContainer24";
            this.itemContainer24.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.labelItem25,
            this.stripeLightColorPickerDropDown});
            this.itemContainer24.ThemeAware = true;
            this.itemContainer24.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // labelItem25
            // 
            this.labelItem25.Name = "labelItem25";
            this.labelItem25.PaddingTop = -1;
            resources.ApplyResources(this.labelItem25, "labelItem25");
            this.labelItem25.ThemeAware = true;
            // 
            // stripeLightColorPickerDropDown
            // 
            this.stripeLightColorPickerDropDown.AutoExpandOnClick = true;
            this.stripeLightColorPickerDropDown.Image = ((System.Drawing.Image)(resources.GetObject("stripeLightColorPickerDropDown.Image")));
            this.stripeLightColorPickerDropDown.ImagePaddingVertical = 4;
            this.stripeLightColorPickerDropDown.Name = "stripeLightColorPickerDropDown";
            this.stripeLightColorPickerDropDown.ThemeAware = true;
            this.stripeLightColorPickerDropDown.SelectedColorChanged += new System.EventHandler(this.stripeLightColorPickerDropDown_SelectedColorChanged);
            this.stripeLightColorPickerDropDown.PopupOpen += new DevComponents.DotNetBar.DotNetBarManager.PopupOpenEventHandler(this.stripeLightColorPickerDropDown_PopupOpen);
            // 
            // itemContainer23
            // 
            this.itemContainer23.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer23.Name = "itemContainer23";
            this.itemContainer23.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.labelItem26,
            this.stripeDarkColorPickerDropDown});
            this.itemContainer23.ThemeAware = true;
            this.itemContainer23.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // labelItem26
            // 
            this.labelItem26.Name = "labelItem26";
            this.labelItem26.PaddingTop = -1;
            resources.ApplyResources(this.labelItem26, "labelItem26");
            this.labelItem26.ThemeAware = true;
            // 
            // stripeDarkColorPickerDropDown
            // 
            this.stripeDarkColorPickerDropDown.AutoExpandOnClick = true;
            this.stripeDarkColorPickerDropDown.Image = ((System.Drawing.Image)(resources.GetObject("stripeDarkColorPickerDropDown.Image")));
            this.stripeDarkColorPickerDropDown.ImagePaddingVertical = 4;
            this.stripeDarkColorPickerDropDown.Name = "stripeDarkColorPickerDropDown";
            this.stripeDarkColorPickerDropDown.ThemeAware = true;
            this.stripeDarkColorPickerDropDown.SelectedColorChanged += new System.EventHandler(this.stripeDarkColorPickerDropDown_SelectedColorChanged);
            this.stripeDarkColorPickerDropDown.PopupOpen += new DevComponents.DotNetBar.DotNetBarManager.PopupOpenEventHandler(this.stripeDarkColorPickerDropDown_PopupOpen);
            // 
            // itemContainer25
            // 
            this.itemContainer25.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer25.Name = "itemContainer25";
            this.itemContainer25.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.labelItem27,
            this.itemContainer26});
            this.itemContainer25.ThemeAware = true;
            this.itemContainer25.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // labelItem27
            // 
            this.labelItem27.Name = "labelItem27";
            this.labelItem27.PaddingLeft = 3;
            this.labelItem27.PaddingTop = -1;
            resources.ApplyResources(this.labelItem27, "labelItem27");
            this.labelItem27.ThemeAware = true;
            this.labelItem27.Width = 55;
            // 
            // itemContainer26
            // 
            this.itemContainer26.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer26.Name = "itemContainer26";
            this.itemContainer26.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.stripeDensityMinusButtonItem,
            this.stripeDensityDropButtonItem,
            this.stripeDensityPlusButtonItem});
            this.itemContainer26.ThemeAware = true;
            this.itemContainer26.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // stripeDensityMinusButtonItem
            // 
            this.stripeDensityMinusButtonItem.ClickAutoRepeat = true;
            this.stripeDensityMinusButtonItem.ClickRepeatInterval = 500;
            this.stripeDensityMinusButtonItem.Image =  OblaLio.Properties.ImageResources.minus;
            this.stripeDensityMinusButtonItem.Name = "stripeDensityMinusButtonItem";
            this.stripeDensityMinusButtonItem.ThemeAware = true;
            this.stripeDensityMinusButtonItem.Click += new System.EventHandler(this.stripeDensityMinusButtonItem_Click);
            // 
            // stripeDensityDropButtonItem
            // 
            this.stripeDensityDropButtonItem.CanExtend = false;
            this.stripeDensityDropButtonItem.Image = OblaLio.Properties.ImageResources.dropdown;
            this.stripeDensityDropButtonItem.Name = "stripeDensityDropButtonItem";
            resources.ApplyResources(this.stripeDensityDropButtonItem, "stripeDensityDropButtonItem");
            this.stripeDensityDropButtonItem.ThemeAware = true;
            this.stripeDensityDropButtonItem.Value = 0;
            // 
            // stripeDensityPlusButtonItem
            // 
            this.stripeDensityPlusButtonItem.ClickAutoRepeat = true;
            this.stripeDensityPlusButtonItem.ClickRepeatInterval = 500;
            this.stripeDensityPlusButtonItem.Image = OblaLio.Properties.ImageResources.plus;
            this.stripeDensityPlusButtonItem.Name = "stripeDensityPlusButtonItem";
            this.stripeDensityPlusButtonItem.ThemeAware = true;
            this.stripeDensityPlusButtonItem.Click += new System.EventHandler(this.stripeDensityPlusButtonItem_Click);
            // 
            // analysisDeviationGroupItem
            // 
            this.analysisDeviationGroupItem.BackStyle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(241)))), ((int)(((byte)(245)))));
            this.analysisDeviationGroupItem.BackStyle.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.analysisDeviationGroupItem.BackStyle.BorderBottomWidth = 1;
            this.analysisDeviationGroupItem.BackStyle.BorderColor = System.Drawing.Color.White;
            this.analysisDeviationGroupItem.BackStyle.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.analysisDeviationGroupItem.BackStyle.BorderLeftWidth = 1;
            this.analysisDeviationGroupItem.BackStyle.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.analysisDeviationGroupItem.BackStyle.BorderRightWidth = 1;
            this.analysisDeviationGroupItem.BackStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.analysisDeviationGroupItem.Cursor = System.Windows.Forms.Cursors.Default;
            this.analysisDeviationGroupItem.Expanded = true;
            this.analysisDeviationGroupItem.Image =  OblaLio.Properties.ImageResources.ToolOptionsHeader16;
            this.analysisDeviationGroupItem.Name = "analysisDeviationGroupItem";
            this.analysisDeviationGroupItem.StockStyle = DevComponents.DotNetBar.eExplorerBarStockStyle.CustomGroup;
            this.analysisDeviationGroupItem.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.itemContainer68,
            this.labelItem40,
            this.itemContainer54,
            this.labelItem16,
            this.itemContainer9,
            this.labelItem39,
            this.itemContainer52,
            this.labelItem51,
            this.deviationColorTransitionSliderItem,
            this.labelItem48,
            this.itemContainer59,
            this.labelItem50,
            this.itemContainer58});
            resources.ApplyResources(this.analysisDeviationGroupItem, "analysisDeviationGroupItem");
            this.analysisDeviationGroupItem.TitleHotStyle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(119)))), ((int)(((byte)(119)))), ((int)(((byte)(146)))));
            this.analysisDeviationGroupItem.TitleHotStyle.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(182)))), ((int)(((byte)(199)))));
            this.analysisDeviationGroupItem.TitleHotStyle.CornerDiameter = 3;
            this.analysisDeviationGroupItem.TitleHotStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.analysisDeviationGroupItem.TitleHotStyle.CornerTypeTopLeft = DevComponents.DotNetBar.eCornerType.Rounded;
            this.analysisDeviationGroupItem.TitleHotStyle.CornerTypeTopRight = DevComponents.DotNetBar.eCornerType.Rounded;
            this.analysisDeviationGroupItem.TitleHotStyle.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
            this.analysisDeviationGroupItem.TitleStyle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(119)))), ((int)(((byte)(119)))), ((int)(((byte)(146)))));
            this.analysisDeviationGroupItem.TitleStyle.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(182)))), ((int)(((byte)(199)))));
            this.analysisDeviationGroupItem.TitleStyle.CornerDiameter = 3;
            this.analysisDeviationGroupItem.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.analysisDeviationGroupItem.TitleStyle.CornerTypeTopLeft = DevComponents.DotNetBar.eCornerType.Rounded;
            this.analysisDeviationGroupItem.TitleStyle.CornerTypeTopRight = DevComponents.DotNetBar.eCornerType.Rounded;
            this.analysisDeviationGroupItem.TitleStyle.TextColor = System.Drawing.Color.White;
            this.analysisDeviationGroupItem.XPSpecialGroup = true;
            // 
            // itemContainer68
            // 
            this.itemContainer68.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer68.Name = "itemContainer68";
            this.itemContainer68.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.swapSourceTargetButtonItem});
            this.itemContainer68.ThemeAware = true;
            this.itemContainer68.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // swapSourceTargetButtonItem
            // 
            this.swapSourceTargetButtonItem.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.swapSourceTargetButtonItem.Cursor = System.Windows.Forms.Cursors.Default;
            this.swapSourceTargetButtonItem.Image =  OblaLio.Properties.ImageResources.Swap16;
            this.swapSourceTargetButtonItem.Name = "swapSourceTargetButtonItem";
            resources.ApplyResources(this.swapSourceTargetButtonItem, "swapSourceTargetButtonItem");
            this.swapSourceTargetButtonItem.ThemeAware = true;
            this.swapSourceTargetButtonItem.Click += new System.EventHandler(this.swapSourceTargetButtonItem_Click);
            // 
            // labelItem40
            // 
            this.labelItem40.BorderSide = DevComponents.DotNetBar.eBorderSide.Bottom;
            this.labelItem40.BorderType = DevComponents.DotNetBar.eBorderType.Etched;
            this.labelItem40.Name = "labelItem40";
            this.labelItem40.PaddingBottom = 3;
            this.labelItem40.PaddingTop = 3;
            resources.ApplyResources(this.labelItem40, "labelItem40");
            this.labelItem40.ThemeAware = true;
            // 
            // itemContainer54
            // 
            this.itemContainer54.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer54.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.itemContainer54.Name = "itemContainer54";
            this.itemContainer54.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.itemContainer55,
            this.itemContainer57});
            this.itemContainer54.ThemeAware = true;
            this.itemContainer54.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // itemContainer55
            // 
            this.itemContainer55.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer55.Name = "itemContainer55";
            this.itemContainer55.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.labelItem42,
            this.deviationMinTextBoxItem});
            this.itemContainer55.ThemeAware = true;
            this.itemContainer55.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // labelItem42
            // 
            this.labelItem42.Name = "labelItem42";
            this.labelItem42.PaddingLeft = 5;
            resources.ApplyResources(this.labelItem42, "labelItem42");
            this.labelItem42.ThemeAware = true;
            this.labelItem42.Width = 50;
            // 
            // deviationMinTextBoxItem
            // 
            this.deviationMinTextBoxItem.Name = "deviationMinTextBoxItem";
            this.deviationMinTextBoxItem.TextBoxWidth = 90;
            this.deviationMinTextBoxItem.ThemeAware = true;
            this.deviationMinTextBoxItem.WatermarkColor = System.Drawing.SystemColors.GrayText;
            // 
            // itemContainer57
            // 
            this.itemContainer57.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer57.Name = "itemContainer57";
            this.itemContainer57.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.itemContainer56});
            this.itemContainer57.ThemeAware = true;
            this.itemContainer57.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // itemContainer56
            // 
            this.itemContainer56.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer56.Name = "itemContainer56";
            this.itemContainer56.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.labelItem43,
            this.deviationMaxTextBoxItem});
            this.itemContainer56.ThemeAware = true;
            this.itemContainer56.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // labelItem43
            // 
            this.labelItem43.Name = "labelItem43";
            this.labelItem43.PaddingLeft = 5;
            resources.ApplyResources(this.labelItem43, "labelItem43");
            this.labelItem43.ThemeAware = true;
            this.labelItem43.Width = 50;
            // 
            // deviationMaxTextBoxItem
            // 
            this.deviationMaxTextBoxItem.Name = "deviationMaxTextBoxItem";
            this.deviationMaxTextBoxItem.TextBoxWidth = 90;
            this.deviationMaxTextBoxItem.ThemeAware = true;
            this.deviationMaxTextBoxItem.WatermarkColor = System.Drawing.SystemColors.GrayText;
            // 
            // labelItem16
            // 
            this.labelItem16.BorderSide = DevComponents.DotNetBar.eBorderSide.Bottom;
            this.labelItem16.BorderType = DevComponents.DotNetBar.eBorderType.Etched;
            this.labelItem16.Name = "labelItem16";
            this.labelItem16.PaddingBottom = 3;
            this.labelItem16.PaddingTop = 3;
            resources.ApplyResources(this.labelItem16, "labelItem16");
            this.labelItem16.ThemeAware = true;
            // 
            // itemContainer9
            // 
            this.itemContainer9.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer9.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.itemContainer9.Name = "itemContainer9";
            this.itemContainer9.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.itemContainer16,
            this.itemContainer53,
            this.itemContainer67});
            this.itemContainer9.ThemeAware = true;
            this.itemContainer9.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // itemContainer16
            // 
            this.itemContainer16.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer16.Name = "itemContainer16";
            this.itemContainer16.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.sampleBodyCheckBoxItem});
            this.itemContainer16.ThemeAware = true;
            this.itemContainer16.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // sampleBodyCheckBoxItem
            // 
            this.sampleBodyCheckBoxItem.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.sampleBodyCheckBoxItem.Name = "sampleBodyCheckBoxItem";
            resources.ApplyResources(this.sampleBodyCheckBoxItem, "sampleBodyCheckBoxItem");
            this.sampleBodyCheckBoxItem.ThemeAware = true;
            this.sampleBodyCheckBoxItem.Click += new System.EventHandler(this.sampleBodyCheckBoxItem_Click);
            // 
            // itemContainer53
            // 
            this.itemContainer53.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer53.Name = "itemContainer53";
            this.itemContainer53.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.itemContainer65,
            this.samplePercentageTextBoxItem});
            this.itemContainer53.ThemeAware = true;
            this.itemContainer53.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // itemContainer65
            // 
            this.itemContainer65.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer65.FixedSize = new System.Drawing.Size(90, 0);
            this.itemContainer65.Name = "itemContainer65";
            this.itemContainer65.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.samplePercentageCheckBoxItem});
            this.itemContainer65.ThemeAware = true;
            this.itemContainer65.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // samplePercentageCheckBoxItem
            // 
            this.samplePercentageCheckBoxItem.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.samplePercentageCheckBoxItem.Name = "samplePercentageCheckBoxItem";
            resources.ApplyResources(this.samplePercentageCheckBoxItem, "samplePercentageCheckBoxItem");
            this.samplePercentageCheckBoxItem.ThemeAware = true;
            this.samplePercentageCheckBoxItem.Click += new System.EventHandler(this.samplePercentageCheckBoxItem_Click);
            // 
            // samplePercentageTextBoxItem
            // 
            this.samplePercentageTextBoxItem.Name = "samplePercentageTextBoxItem";
            this.samplePercentageTextBoxItem.TextBoxWidth = 70;
            this.samplePercentageTextBoxItem.ThemeAware = true;
            this.samplePercentageTextBoxItem.WatermarkColor = System.Drawing.SystemColors.GrayText;
            this.samplePercentageTextBoxItem.KeyDown += new System.Windows.Forms.KeyEventHandler(this.samplePercentageTextBoxItem_KeyDown);
            this.samplePercentageTextBoxItem.LostFocus += new System.EventHandler(this.samplePercentageTextBoxItem_LostFocus);
            this.samplePercentageTextBoxItem.TextChanged += new System.EventHandler(this.samplePercentageTextBoxItem_TextChanged);
            // 
            // itemContainer67
            // 
            this.itemContainer67.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer67.Name = "itemContainer67";
            this.itemContainer67.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.itemContainer66,
            this.sampleLengthTextBoxItem});
            this.itemContainer67.ThemeAware = true;
            this.itemContainer67.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // itemContainer66
            // 
            this.itemContainer66.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer66.FixedSize = new System.Drawing.Size(90, 0);
            this.itemContainer66.Name = "itemContainer66";
            this.itemContainer66.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.sampleLengthCheckBoxItem});
            this.itemContainer66.ThemeAware = true;
            this.itemContainer66.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // sampleLengthCheckBoxItem
            // 
            this.sampleLengthCheckBoxItem.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.sampleLengthCheckBoxItem.Name = "sampleLengthCheckBoxItem";
            resources.ApplyResources(this.sampleLengthCheckBoxItem, "sampleLengthCheckBoxItem");
            this.sampleLengthCheckBoxItem.ThemeAware = true;
            this.sampleLengthCheckBoxItem.Click += new System.EventHandler(this.sampleLengthCheckBoxItem_Click);
            // 
            // sampleLengthTextBoxItem
            // 
            this.sampleLengthTextBoxItem.Name = "sampleLengthTextBoxItem";
            this.sampleLengthTextBoxItem.TextBoxWidth = 70;
            this.sampleLengthTextBoxItem.ThemeAware = true;
            this.sampleLengthTextBoxItem.WatermarkColor = System.Drawing.SystemColors.GrayText;
            this.sampleLengthTextBoxItem.KeyDown += new System.Windows.Forms.KeyEventHandler(this.sampleLengthTextBoxItem_KeyDown);
            this.sampleLengthTextBoxItem.LostFocus += new System.EventHandler(this.sampleLengthTextBoxItem_LostFocus);
            this.sampleLengthTextBoxItem.TextChanged += new System.EventHandler(this.sampleLengthTextBoxItem_TextChanged);
            // 
            // labelItem39
            // 
            this.labelItem39.BorderSide = DevComponents.DotNetBar.eBorderSide.Bottom;
            this.labelItem39.BorderType = DevComponents.DotNetBar.eBorderType.Etched;
            this.labelItem39.Name = "labelItem39";
            this.labelItem39.PaddingBottom = 3;
            this.labelItem39.PaddingTop = 3;
            resources.ApplyResources(this.labelItem39, "labelItem39");
            this.labelItem39.ThemeAware = true;
            // 
            // itemContainer52
            // 
            this.itemContainer52.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer52.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.itemContainer52.Name = "itemContainer52";
            this.itemContainer52.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.deviationShadingCheckBoxItem,
            this.deviationWireCheckBoxItem,
            this.deviationPointsCheckBoxItem,
            this.showTargetCheckBoxItem,
            this.itemContainer69});
            this.itemContainer52.ThemeAware = true;
            this.itemContainer52.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // deviationShadingCheckBoxItem
            // 
            this.deviationShadingCheckBoxItem.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.deviationShadingCheckBoxItem.Name = "deviationShadingCheckBoxItem";
            resources.ApplyResources(this.deviationShadingCheckBoxItem, "deviationShadingCheckBoxItem");
            this.deviationShadingCheckBoxItem.ThemeAware = true;
            this.deviationShadingCheckBoxItem.Click += new System.EventHandler(this.deviationShadingCheckBoxItem_Click);
            // 
            // deviationWireCheckBoxItem
            // 
            this.deviationWireCheckBoxItem.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.deviationWireCheckBoxItem.Name = "deviationWireCheckBoxItem";
            resources.ApplyResources(this.deviationWireCheckBoxItem, "deviationWireCheckBoxItem");
            this.deviationWireCheckBoxItem.ThemeAware = true;
            this.deviationWireCheckBoxItem.Click += new System.EventHandler(this.deviationWireCheckBoxItem_Click);
            // 
            // deviationPointsCheckBoxItem
            // 
            this.deviationPointsCheckBoxItem.Name = "deviationPointsCheckBoxItem";
            resources.ApplyResources(this.deviationPointsCheckBoxItem, "deviationPointsCheckBoxItem");
            this.deviationPointsCheckBoxItem.ThemeAware = true;
            this.deviationPointsCheckBoxItem.Click += new System.EventHandler(this.deviationPointsCheckBoxItem_Click);
            // 
            // showTargetCheckBoxItem
            // 
            this.showTargetCheckBoxItem.Checked = true;
            this.showTargetCheckBoxItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.showTargetCheckBoxItem.Name = "showTargetCheckBoxItem";
            resources.ApplyResources(this.showTargetCheckBoxItem, "showTargetCheckBoxItem");
            this.showTargetCheckBoxItem.ThemeAware = true;
            this.showTargetCheckBoxItem.Click += new System.EventHandler(this.showTargetCheckBoxItem_Click);
            // 
            // itemContainer69
            // 
            this.itemContainer69.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer69.Name = "itemContainer69";
            this.itemContainer69.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.indentLabelItem,
            this.transparentTargetCheckBoxItem});
            this.itemContainer69.ThemeAware = true;
            this.itemContainer69.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // indentLabelItem
            // 
            this.indentLabelItem.Name = "indentLabelItem";
            this.indentLabelItem.ThemeAware = true;
            this.indentLabelItem.Width = 15;
            // 
            // transparentTargetCheckBoxItem
            // 
            this.transparentTargetCheckBoxItem.Checked = true;
            this.transparentTargetCheckBoxItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.transparentTargetCheckBoxItem.Name = "transparentTargetCheckBoxItem";
            resources.ApplyResources(this.transparentTargetCheckBoxItem, "transparentTargetCheckBoxItem");
            this.transparentTargetCheckBoxItem.ThemeAware = true;
            this.transparentTargetCheckBoxItem.Click += new System.EventHandler(this.transparentTargetCheckBoxItem_Click);
            // 
            // labelItem51
            // 
            this.labelItem51.BorderSide = DevComponents.DotNetBar.eBorderSide.Bottom;
            this.labelItem51.BorderType = DevComponents.DotNetBar.eBorderType.Etched;
            this.labelItem51.Name = "labelItem51";
            this.labelItem51.PaddingBottom = 3;
            this.labelItem51.PaddingTop = 3;
            resources.ApplyResources(this.labelItem51, "labelItem51");
            this.labelItem51.ThemeAware = true;
            // 
            // deviationColorTransitionSliderItem
            // 
            this.deviationColorTransitionSliderItem.LabelVisible = false;
            this.deviationColorTransitionSliderItem.Name = "deviationColorTransitionSliderItem";
            this.deviationColorTransitionSliderItem.ThemeAware = true;
            this.deviationColorTransitionSliderItem.Value = 0;
            this.deviationColorTransitionSliderItem.Width = 125;
            this.deviationColorTransitionSliderItem.ValueChanged += new System.EventHandler(this.deviationColorTransitionSliderItem_ValueChanged);
            // 
            // labelItem48
            // 
            this.labelItem48.BorderSide = DevComponents.DotNetBar.eBorderSide.Bottom;
            this.labelItem48.BorderType = DevComponents.DotNetBar.eBorderType.Etched;
            this.labelItem48.Name = "labelItem48";
            this.labelItem48.PaddingBottom = 3;
            this.labelItem48.PaddingTop = 3;
            resources.ApplyResources(this.labelItem48, "labelItem48");
            this.labelItem48.ThemeAware = true;
            // 
            // itemContainer59
            // 
            this.itemContainer59.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer59.Name = "itemContainer59";
            this.itemContainer59.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.labelItem45,
            this.itemContainer60,
            this.itemContainer61});
            this.itemContainer59.ThemeAware = true;
            this.itemContainer59.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // labelItem45
            // 
            this.labelItem45.Name = "labelItem45";
            this.labelItem45.ThemeAware = true;
            this.labelItem45.Width = 3;
            // 
            // itemContainer60
            // 
            this.itemContainer60.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer60.ItemSpacing = 10;
            this.itemContainer60.Name = "itemContainer60";
            this.itemContainer60.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.deviationToleranceTextBoxItem});
            this.itemContainer60.ThemeAware = true;
            this.itemContainer60.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // deviationToleranceTextBoxItem
            // 
            resources.ApplyResources(this.deviationToleranceTextBoxItem, "deviationToleranceTextBoxItem");
            this.deviationToleranceTextBoxItem.Name = "deviationToleranceTextBoxItem";
            this.deviationToleranceTextBoxItem.TextBoxWidth = 60;
            this.deviationToleranceTextBoxItem.ThemeAware = true;
            this.deviationToleranceTextBoxItem.WatermarkColor = System.Drawing.SystemColors.GrayText;
            this.deviationToleranceTextBoxItem.KeyDown += new System.Windows.Forms.KeyEventHandler(this.deviationToleranceTextBoxItem_KeyDown);
            this.deviationToleranceTextBoxItem.LostFocus += new System.EventHandler(this.deviationToleranceTextBoxItem_LostFocus);
            // 
            // itemContainer61
            // 
            this.itemContainer61.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer61.Name = "itemContainer61";
            this.itemContainer61.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.deviationToleranceSliderItem});
            this.itemContainer61.ThemeAware = true;
            this.itemContainer61.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // deviationToleranceSliderItem
            // 
            this.deviationToleranceSliderItem.LabelVisible = false;
            this.deviationToleranceSliderItem.Name = "deviationToleranceSliderItem";
            this.deviationToleranceSliderItem.ThemeAware = true;
            this.deviationToleranceSliderItem.TrackMarker = false;
            this.deviationToleranceSliderItem.Value = 0;
            this.deviationToleranceSliderItem.Width = 120;
            this.deviationToleranceSliderItem.ValueChanged += new System.EventHandler(this.deviationToleranceSliderItem_ValueChanged);
            // 
            // labelItem50
            // 
            this.labelItem50.BorderSide = DevComponents.DotNetBar.eBorderSide.Bottom;
            this.labelItem50.BorderType = DevComponents.DotNetBar.eBorderType.Etched;
            this.labelItem50.Name = "labelItem50";
            this.labelItem50.PaddingBottom = 3;
            this.labelItem50.PaddingTop = 3;
            resources.ApplyResources(this.labelItem50, "labelItem50");
            this.labelItem50.ThemeAware = true;
            // 
            // itemContainer58
            // 
            this.itemContainer58.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer58.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.itemContainer58.Name = "itemContainer58";
            this.itemContainer58.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.itemContainer62,
            this.itemContainer63,
            this.itemContainer64});
            this.itemContainer58.ThemeAware = true;
            this.itemContainer58.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // itemContainer62
            // 
            this.itemContainer62.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer62.Name = "itemContainer62";
            this.itemContainer62.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.labelItem44,
            this.deviationNegColorPickerDropDown});
            this.itemContainer62.ThemeAware = true;
            this.itemContainer62.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // labelItem44
            // 
            this.labelItem44.Name = "labelItem44";
            this.labelItem44.PaddingLeft = 5;
            this.labelItem44.PaddingTop = -1;
            resources.ApplyResources(this.labelItem44, "labelItem44");
            this.labelItem44.ThemeAware = true;
            this.labelItem44.Width = 135;
            // 
            // deviationNegColorPickerDropDown
            // 
            this.deviationNegColorPickerDropDown.AutoExpandOnClick = true;
            this.deviationNegColorPickerDropDown.Image = ((System.Drawing.Image)(resources.GetObject("deviationNegColorPickerDropDown.Image")));
            this.deviationNegColorPickerDropDown.ImagePaddingVertical = 4;
            this.deviationNegColorPickerDropDown.Name = "deviationNegColorPickerDropDown";
            this.deviationNegColorPickerDropDown.ThemeAware = true;
            this.deviationNegColorPickerDropDown.SelectedColorChanged += new System.EventHandler(this.deviationNegColorPickerDropDown_SelectedColorChanged);
            this.deviationNegColorPickerDropDown.PopupOpen += new DevComponents.DotNetBar.DotNetBarManager.PopupOpenEventHandler(this.deviationNegColorPickerDropDown_PopupOpen);
            // 
            // itemContainer63
            // 
            this.itemContainer63.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer63.Name = "itemContainer63";
            this.itemContainer63.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.labelItem47,
            this.deviationPosColorPickerDropDown});
            this.itemContainer63.ThemeAware = true;
            this.itemContainer63.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // labelItem47
            // 
            this.labelItem47.Name = "labelItem47";
            this.labelItem47.PaddingLeft = 5;
            this.labelItem47.PaddingTop = -1;
            resources.ApplyResources(this.labelItem47, "labelItem47");
            this.labelItem47.ThemeAware = true;
            this.labelItem47.Width = 135;
            // 
            // deviationPosColorPickerDropDown
            // 
            this.deviationPosColorPickerDropDown.AutoExpandOnClick = true;
            this.deviationPosColorPickerDropDown.Image = ((System.Drawing.Image)(resources.GetObject("deviationPosColorPickerDropDown.Image")));
            this.deviationPosColorPickerDropDown.ImagePaddingVertical = 4;
            this.deviationPosColorPickerDropDown.Name = "deviationPosColorPickerDropDown";
            this.deviationPosColorPickerDropDown.ThemeAware = true;
            this.deviationPosColorPickerDropDown.SelectedColorChanged += new System.EventHandler(this.deviationPosColorPickerDropDown_SelectedColorChanged);
            this.deviationPosColorPickerDropDown.PopupOpen += new DevComponents.DotNetBar.DotNetBarManager.PopupOpenEventHandler(this.deviationPosColorPickerDropDown_PopupOpen);
            // 
            // itemContainer64
            // 
            this.itemContainer64.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer64.Name = "itemContainer64";
            this.itemContainer64.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.labelItem49,
            this.deviationEqlColorPickerDropDown});
            this.itemContainer64.ThemeAware = true;
            this.itemContainer64.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // labelItem49
            // 
            this.labelItem49.Name = "labelItem49";
            this.labelItem49.PaddingLeft = 5;
            this.labelItem49.PaddingTop = -1;
            resources.ApplyResources(this.labelItem49, "labelItem49");
            this.labelItem49.ThemeAware = true;
            this.labelItem49.Width = 135;
            // 
            // deviationEqlColorPickerDropDown
            // 
            this.deviationEqlColorPickerDropDown.AutoExpandOnClick = true;
            this.deviationEqlColorPickerDropDown.Image = ((System.Drawing.Image)(resources.GetObject("deviationEqlColorPickerDropDown.Image")));
            this.deviationEqlColorPickerDropDown.ImagePaddingVertical = 4;
            this.deviationEqlColorPickerDropDown.Name = "deviationEqlColorPickerDropDown";
            this.deviationEqlColorPickerDropDown.ThemeAware = true;
            this.deviationEqlColorPickerDropDown.SelectedColorChanged += new System.EventHandler(this.deviationEqlColorPickerDropDown_SelectedColorChanged);
            this.deviationEqlColorPickerDropDown.PopupOpen += new DevComponents.DotNetBar.DotNetBarManager.PopupOpenEventHandler(this.deviationEqlColorPickerDropDown_PopupOpen);
            // 
            // AnalysisToolsOptionsPanel
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.explorerBar1);
            this.Name = "AnalysisToolsOptionsPanel";
            ((System.ComponentModel.ISupportInitialize)(this.explorerBar1)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
