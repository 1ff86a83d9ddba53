using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;

namespace OblaLio
{
    partial class SheetMetalOptionsControl
    {
        private const string ItemPanelLicenseKey = "YOUR-DOTNETBAR-LICENSE-KEY";

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SheetMetalOptionsControl));
            this.thicknessLabel = new Label();
            this.thicknessTextBox = new LengthNumericTextBox();
            this.panelEx1 = new PanelEx();
            this.bendRadiusLabel = new Label();
            this.kFactorLabel = new Label();
            this.kFactorTextBox = new NumericTextBox();
            this.bendReliefTypeLabel = new Label();
            this.bendReliefWidthLabel = new Label();
            this.bendReliefDepthLabel = new Label();
            this.ratioWidthTextBox = new NumericTextBox();
            this.bendReliefTypeComboBox = new ComboBoxEx();
            this.ratioDepthTextBox = new NumericTextBox();
            this.absoluteWidthTextBox = new LengthNumericTextBox();
            this.absoluteDepthTextBox = new LengthNumericTextBox();
            this.groupBox1 = new GroupBox();
            this.bendReliefDepthTypeComboBox = new ComboBoxEx();
            this.bendReliefWidthTypeComboBox = new ComboBoxEx();
            this.panelEx2 = new PanelEx();
            this.errorProvider1 = new ErrorProvider(this.components);
            this.panelEx3 = new PanelEx();
            this.dxfRoundRadiusLabel = new Label();
            this.dxfRoundCornersCheckBox = new OblaLio.Controls.SCCheckBox();
            this.dxfRoundRadiusAbsoluteTextBox = new LengthNumericTextBox();
            this.dxfRoundRadiusRatioTextBox = new NumericTextBox();
            this.dxfRoundRadiusTypeComboBox = new ComboBoxEx();
            this.dxfExportBendExtentLinesCheckBox = new OblaLio.Controls.SCCheckBox();
            this.splitFaceGapTypeComboBox = new ComboBoxEx();
            this.splitFaceGapLabel = new Label();
            this.splitFaceGapRatioTextBox = new NumericTextBox();
            this.splitFaceGapAbsoluteTextBox = new LengthNumericTextBox();
            this.bendRadiusAbsoluteTextBox = new LengthNumericTextBox();
            this.bendRadiusRatioTextBox = new NumericTextBox();
            this.bendRadiusValueTypeComboBox = new ComboBoxEx();
            this.groupBox3 = new GroupBox();
            this.cornerReliefDepthTypeComboBox = new ComboBoxEx();
            this.cornerReliefTypeLabel = new Label();
            this.cornerReliefDefaultLabel2 = new Label();
            this.cornerReliefDefaultLabel1 = new Label();
            this.cornerReliefDepthLabel = new Label();
            this.cornerReliefDepthRatioTextBox = new NumericTextBox();
            this.cornerReliefDefaultText2 = new LengthNumericTextBox();
            this.cornerReliefDefaultText1 = new LengthNumericTextBox();
            this.cornerReliefDepthAbsoluteTextBox = new LengthNumericTextBox();
            this.cornerReliefTypeComboBox = new ComboBoxEx();
            this.corners2DCheckBox = new OblaLio.Controls.SCCheckBox();
            this.baseColorPanel = new ItemPanel();
            this.baseColorDropDown = new ColorPickerDropDown();
            this.baseColorLabel = new Label();
            this.panelEx4 = new PanelEx();
            this.junctionColorLabel = new Label();
            this.edgeReliefColorLabel = new Label();
            this.joggleColorLabel = new Label();
            this.formColorLabel = new Label();
            this.junctionColorPanel = new ItemPanel();
            this.junctionColorDropDown = new ColorPickerDropDown();
            this.edgeReliefColorPanel = new ItemPanel();
            this.edgeReliefColorDropDown = new ColorPickerDropDown();
            this.cornerReliefColorPanel = new ItemPanel();
            this.cornerReliefColorDropDown = new ColorPickerDropDown();
            this.joggleColorPanel = new ItemPanel();
            this.joggleColorDropDown = new ColorPickerDropDown();
            this.cornerReliefColorLabel = new Label();
            this.formColorPanel = new ItemPanel();
            this.formColorDropDown = new ColorPickerDropDown();
            this.resetColorsButton = new Button();
            this.notchColorLabel = new Label();
            this.notchColorDropDown = new ColorPickerDropDown();
            this.notchColorPanel = new ItemPanel();
            this.beadColorLabel = new Label();
            this.beadColorDropDown = new ColorPickerDropDown();
            this.beadColorPanel = new ItemPanel();
            this.hemColorLabel = new Label();
            this.hemColorDropDown = new ColorPickerDropDown();
            this.hemColorPanel = new ItemPanel();
            this.gussetColorPanel = new ItemPanel();
            this.gussetColorDropDown = new ColorPickerDropDown();
            this.gussetColorLabel = new Label();
            this.kFactorTypeComboBox = new ComboBoxEx();
            this.kFactorTypeLabel = new Label();
            this.tabColorPanel = new ItemPanel();
            this.tabColorDropDown = new ColorPickerDropDown();
            this.tabColorLabel = new Label();
            this.panelEx5 = new PanelEx();
            this.bendUpLayerColorPanel = new ItemPanel();
            this.bendUpLayerColorDropDown = new ColorPickerDropDown();
            this.bendUpLayerLabel = new Label();
            this.bendDownLayerColorPanel = new ItemPanel();
            this.bendDownLayerColorDropDown = new ColorPickerDropDown();
            this.bendDownLayerLabel = new Label();
            this.formsLayerColorPanel = new ItemPanel();
            this.formsLayerColorDropDown = new ColorPickerDropDown();
            this.formsLayerLabel = new Label();
            this.overallDimensionLayerColorPanel = new ItemPanel();
            this.overallDimensionsLayerColorDropDown = new ColorPickerDropDown();
            this.overallDimensionsLayerLabel = new Label();
            this.bendDimensionsLayerColorPanel = new ItemPanel();
            this.bendDimensionsLayerColorDropDown = new ColorPickerDropDown();
            this.bendDimensionsLayerLabel = new Label();
            this.bendUpLayerLineStylePanel = new ItemPanel();
            this.bendDownLayerLineStylePanel = new ItemPanel();
            this.formsLayerLineStylePanel = new ItemPanel();
            this.markersLayerColorPanel = new ItemPanel();
            this.markersLayerColorDropDown = new ColorPickerDropDown();
            this.markersLayerLabel = new Label();
            this.hingeColorLabel = new Label();
            this.hingeColorPanel = new ItemPanel();
            this.hingeColorDropDown = new ColorPickerDropDown();
            this.bendTableComboBox = new ComboBoxEx();
            this.bendTableLabel = new Label();
            this.miterColorLabel = new Label();
            this.miterColorPanel = new ItemPanel();
            this.miterColorDropDown = new ColorPickerDropDown();
            this.junctionGapTypeComboBox = new ComboBoxEx();
            this.junctionGapLabel = new Label();
            this.junctionGapAbsoluteTextBox = new LengthNumericTextBox();
            this.junctionGapRatioTextBox = new NumericTextBox();
            this.junctionOverlapTextBox = new PercentNumericTextBox();
            this.junctionOverlapLabel = new Label();
            this.panelBendColorLabel = new Label();
            this.panelBendColorPanel = new ItemPanel();
            this.panelBendColorDropDown = new ColorPickerDropDown();
            this.bendAnnotationsLabel = new Label();
            this.bendAnnotationsComboBox = new ComboBoxEx();
            this.unfoldedTrimBendLinesToPartOutlineCheckBox = new OblaLio.Controls.SCCheckBox();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            this.groupBox3.SuspendLayout();
            this.SuspendLayout();
            // 
            // thicknessLabel
            // 
            resources.ApplyResources(this.thicknessLabel, "thicknessLabel");
            this.thicknessLabel.Name = "thicknessLabel";
            // 
            // thicknessTextBox
            // 
            resources.ApplyResources(this.thicknessTextBox, "thicknessTextBox");
            this.thicknessTextBox.Name = "thicknessTextBox";
            this.thicknessTextBox.ValidationTest = LengthNumericTextBox.ValidationTests.None;
            // 
            // panelEx1
            // 
            resources.ApplyResources(this.panelEx1, "panelEx1");
            this.panelEx1.CanvasColor = SystemColors.Control;
            this.panelEx1.ColorSchemeStyle = eDotNetBarStyle.Office2007;
            this.panelEx1.DisabledBackColor = Color.Empty;
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            this.panelEx1.Style.BackColor2.Color = Color.FromArgb(227, 239, 255);
            this.panelEx1.Style.Border = eBorderType.SingleLine;
            this.panelEx1.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            this.panelEx1.Style.BorderSide = eBorderSide.Bottom;
            this.panelEx1.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            this.panelEx1.Style.GradientAngle = 90;
            // 
            // bendRadiusLabel
            // 
            resources.ApplyResources(this.bendRadiusLabel, "bendRadiusLabel");
            this.bendRadiusLabel.Name = "bendRadiusLabel";
            // 
            // kFactorLabel
            // 
            resources.ApplyResources(this.kFactorLabel, "kFactorLabel");
            this.kFactorLabel.Name = "kFactorLabel";
            // 
            // kFactorTextBox
            // 
            resources.ApplyResources(this.kFactorTextBox, "kFactorTextBox");
            this.kFactorTextBox.Name = "kFactorTextBox";
            this.kFactorTextBox.ValidationTest = NumericTextBox.ValidationTests.None;
            // 
            // bendReliefTypeLabel
            // 
            resources.ApplyResources(this.bendReliefTypeLabel, "bendReliefTypeLabel");
            this.bendReliefTypeLabel.Name = "bendReliefTypeLabel";
            // 
            // bendReliefWidthLabel
            // 
            resources.ApplyResources(this.bendReliefWidthLabel, "bendReliefWidthLabel");
            this.bendReliefWidthLabel.Name = "bendReliefWidthLabel";
            // 
            // bendReliefDepthLabel
            // 
            resources.ApplyResources(this.bendReliefDepthLabel, "bendReliefDepthLabel");
            this.bendReliefDepthLabel.Name = "bendReliefDepthLabel";
            // 
            // ratioWidthTextBox
            // 
            resources.ApplyResources(this.ratioWidthTextBox, "ratioWidthTextBox");
            this.ratioWidthTextBox.Name = "ratioWidthTextBox";
            this.ratioWidthTextBox.ValidationTest = NumericTextBox.ValidationTests.None;
            // 
            // bendReliefTypeComboBox
            // 
            this.bendReliefTypeComboBox.DisplayMember = "Text";
            this.bendReliefTypeComboBox.DrawMode = DrawMode.OwnerDrawFixed;
            this.bendReliefTypeComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.bendReliefTypeComboBox.FormattingEnabled = true;
            resources.ApplyResources(this.bendReliefTypeComboBox, "bendReliefTypeComboBox");
            this.bendReliefTypeComboBox.Name = "bendReliefTypeComboBox";
            // 
            // ratioDepthTextBox
            // 
            resources.ApplyResources(this.ratioDepthTextBox, "ratioDepthTextBox");
            this.ratioDepthTextBox.Name = "ratioDepthTextBox";
            this.ratioDepthTextBox.ValidationTest = NumericTextBox.ValidationTests.None;
            // 
            // absoluteWidthTextBox
            // 
            resources.ApplyResources(this.absoluteWidthTextBox, "absoluteWidthTextBox");
            this.absoluteWidthTextBox.Name = "absoluteWidthTextBox";
            this.absoluteWidthTextBox.ValidationTest = LengthNumericTextBox.ValidationTests.None;
            // 
            // absoluteDepthTextBox
            // 
            resources.ApplyResources(this.absoluteDepthTextBox, "absoluteDepthTextBox");
            this.absoluteDepthTextBox.Name = "absoluteDepthTextBox";
            this.absoluteDepthTextBox.ValidationTest = LengthNumericTextBox.ValidationTests.None;
            // 
            // groupBox1
            // 
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Controls.Add(this.bendReliefDepthTypeComboBox);
            this.groupBox1.Controls.Add(this.bendReliefWidthTypeComboBox);
            this.groupBox1.Controls.Add(this.bendReliefDepthLabel);
            this.groupBox1.Controls.Add(this.bendReliefWidthLabel);
            this.groupBox1.Controls.Add(this.absoluteDepthTextBox);
            this.groupBox1.Controls.Add(this.ratioDepthTextBox);
            this.groupBox1.Controls.Add(this.ratioWidthTextBox);
            this.groupBox1.Controls.Add(this.absoluteWidthTextBox);
            this.groupBox1.Controls.Add(this.bendReliefTypeComboBox);
            this.groupBox1.Controls.Add(this.bendReliefTypeLabel);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // bendReliefDepthTypeComboBox
            // 
            this.bendReliefDepthTypeComboBox.DisplayMember = "Text";
            this.bendReliefDepthTypeComboBox.DrawMode = DrawMode.OwnerDrawFixed;
            this.bendReliefDepthTypeComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.bendReliefDepthTypeComboBox.FormattingEnabled = true;
            resources.ApplyResources(this.bendReliefDepthTypeComboBox, "bendReliefDepthTypeComboBox");
            this.bendReliefDepthTypeComboBox.Name = "bendReliefDepthTypeComboBox";
            this.bendReliefDepthTypeComboBox.SelectedIndexChanged += new System.EventHandler(this.bendReliefDepthTypeComboBox_SelectedIndexChanged);
            // 
            // bendReliefWidthTypeComboBox
            // 
            this.bendReliefWidthTypeComboBox.DisplayMember = "Text";
            this.bendReliefWidthTypeComboBox.DrawMode = DrawMode.OwnerDrawFixed;
            this.bendReliefWidthTypeComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.bendReliefWidthTypeComboBox.FormattingEnabled = true;
            resources.ApplyResources(this.bendReliefWidthTypeComboBox, "bendReliefWidthTypeComboBox");
            this.bendReliefWidthTypeComboBox.Name = "bendReliefWidthTypeComboBox";
            this.bendReliefWidthTypeComboBox.SelectedIndexChanged += new System.EventHandler(this.bendReliefWidthTypeComboBox_SelectedIndexChanged);
            // 
            // panelEx2
            // 
            resources.ApplyResources(this.panelEx2, "panelEx2");
            this.panelEx2.CanvasColor = SystemColors.Control;
            this.panelEx2.ColorSchemeStyle = eDotNetBarStyle.Office2007;
            this.panelEx2.DisabledBackColor = Color.Empty;
            this.panelEx2.Name = "panelEx2";
            this.panelEx2.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            this.panelEx2.Style.BackColor2.Color = Color.FromArgb(227, 239, 255);
            this.panelEx2.Style.Border = eBorderType.SingleLine;
            this.panelEx2.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            this.panelEx2.Style.BorderSide = eBorderSide.Bottom;
            this.panelEx2.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            this.panelEx2.Style.GradientAngle = 90;
            // 
            // errorProvider1
            // 
            this.errorProvider1.ContainerControl = this;
            // 
            // panelEx3
            // 
            resources.ApplyResources(this.panelEx3, "panelEx3");
            this.panelEx3.CanvasColor = SystemColors.Control;
            this.panelEx3.ColorSchemeStyle = eDotNetBarStyle.Office2007;
            this.panelEx3.DisabledBackColor = Color.Empty;
            this.panelEx3.Name = "panelEx3";
            this.panelEx3.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            this.panelEx3.Style.BackColor2.Color = Color.FromArgb(227, 239, 255);
            this.panelEx3.Style.Border = eBorderType.SingleLine;
            this.panelEx3.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            this.panelEx3.Style.BorderSide = eBorderSide.Bottom;
            this.panelEx3.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            this.panelEx3.Style.GradientAngle = 90;
            // 
            // dxfRoundRadiusLabel
            // 
            resources.ApplyResources(this.dxfRoundRadiusLabel, "dxfRoundRadiusLabel");
            this.dxfRoundRadiusLabel.Name = "dxfRoundRadiusLabel";
            this.dxfRoundRadiusLabel.Click += new System.EventHandler(this.dxfRoundRadiusLabel_Click);
            // 
            // dxfRoundCornersCheckBox
            // 
            resources.ApplyResources(this.dxfRoundCornersCheckBox, "dxfRoundCornersCheckBox");
            this.dxfRoundCornersCheckBox.Name = "dxfRoundCornersCheckBox";
            this.dxfRoundCornersCheckBox.UseVisualStyleBackColor = true;
            this.dxfRoundCornersCheckBox.CheckedChanged += new System.EventHandler(this.dxfRoundCornersCheckBox_CheckedChanged);
            // 
            // dxfRoundRadiusAbsoluteTextBox
            // 
            resources.ApplyResources(this.dxfRoundRadiusAbsoluteTextBox, "dxfRoundRadiusAbsoluteTextBox");
            this.dxfRoundRadiusAbsoluteTextBox.Name = "dxfRoundRadiusAbsoluteTextBox";
            this.dxfRoundRadiusAbsoluteTextBox.ValidationTest = LengthNumericTextBox.ValidationTests.None;
            // 
            // dxfRoundRadiusRatioTextBox
            // 
            resources.ApplyResources(this.dxfRoundRadiusRatioTextBox, "dxfRoundRadiusRatioTextBox");
            this.dxfRoundRadiusRatioTextBox.Name = "dxfRoundRadiusRatioTextBox";
            this.dxfRoundRadiusRatioTextBox.ValidationTest = NumericTextBox.ValidationTests.None;
            // 
            // dxfRoundRadiusTypeComboBox
            // 
            this.dxfRoundRadiusTypeComboBox.DisplayMember = "Text";
            this.dxfRoundRadiusTypeComboBox.DrawMode = DrawMode.OwnerDrawFixed;
            this.dxfRoundRadiusTypeComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.dxfRoundRadiusTypeComboBox.FormattingEnabled = true;
            resources.ApplyResources(this.dxfRoundRadiusTypeComboBox, "dxfRoundRadiusTypeComboBox");
            this.dxfRoundRadiusTypeComboBox.Name = "dxfRoundRadiusTypeComboBox";
            this.dxfRoundRadiusTypeComboBox.SelectedIndexChanged += new System.EventHandler(this.dxfRoundRadiusTypeComboBox_SelectedIndexChanged);
            // 
            // dxfExportBendExtentLinesCheckBox
            // 
            resources.ApplyResources(this.dxfExportBendExtentLinesCheckBox, "dxfExportBendExtentLinesCheckBox");
            this.dxfExportBendExtentLinesCheckBox.Name = "dxfExportBendExtentLinesCheckBox";
            this.dxfExportBendExtentLinesCheckBox.UseVisualStyleBackColor = true;
            this.dxfExportBendExtentLinesCheckBox.CheckedChanged += new System.EventHandler(this.dxfExportBendExtentLinesCheckBox_CheckedChanged);
            // 
            // splitFaceGapTypeComboBox
            // 
            this.splitFaceGapTypeComboBox.DisplayMember = "Text";
            this.splitFaceGapTypeComboBox.DrawMode = DrawMode.OwnerDrawFixed;
            this.splitFaceGapTypeComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.splitFaceGapTypeComboBox.FormattingEnabled = true;
            resources.ApplyResources(this.splitFaceGapTypeComboBox, "splitFaceGapTypeComboBox");
            this.splitFaceGapTypeComboBox.Name = "splitFaceGapTypeComboBox";
            this.splitFaceGapTypeComboBox.SelectedIndexChanged += new System.EventHandler(this.ripReliefWidthTypeComboBox_SelectedIndexChanged);
            // 
            // splitFaceGapLabel
            // 
            resources.ApplyResources(this.splitFaceGapLabel, "splitFaceGapLabel");
            this.splitFaceGapLabel.Name = "splitFaceGapLabel";
            // 
            // splitFaceGapRatioTextBox
            // 
            resources.ApplyResources(this.splitFaceGapRatioTextBox, "splitFaceGapRatioTextBox");
            this.splitFaceGapRatioTextBox.Name = "splitFaceGapRatioTextBox";
            this.splitFaceGapRatioTextBox.ValidationTest = NumericTextBox.ValidationTests.None;
            // 
            // splitFaceGapAbsoluteTextBox
            // 
            resources.ApplyResources(this.splitFaceGapAbsoluteTextBox, "splitFaceGapAbsoluteTextBox");
            this.splitFaceGapAbsoluteTextBox.Name = "splitFaceGapAbsoluteTextBox";
            this.splitFaceGapAbsoluteTextBox.ValidationTest = LengthNumericTextBox.ValidationTests.None;
            // 
            // bendRadiusAbsoluteTextBox
            // 
            resources.ApplyResources(this.bendRadiusAbsoluteTextBox, "bendRadiusAbsoluteTextBox");
            this.bendRadiusAbsoluteTextBox.Name = "bendRadiusAbsoluteTextBox";
            this.bendRadiusAbsoluteTextBox.ValidationTest = LengthNumericTextBox.ValidationTests.None;
            // 
            // bendRadiusRatioTextBox
            // 
            resources.ApplyResources(this.bendRadiusRatioTextBox, "bendRadiusRatioTextBox");
            this.bendRadiusRatioTextBox.Name = "bendRadiusRatioTextBox";
            this.bendRadiusRatioTextBox.ValidationTest = NumericTextBox.ValidationTests.None;
            // 
            // bendRadiusValueTypeComboBox
            // 
            this.bendRadiusValueTypeComboBox.DisplayMember = "Text";
            this.bendRadiusValueTypeComboBox.DrawMode = DrawMode.OwnerDrawFixed;
            this.bendRadiusValueTypeComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.bendRadiusValueTypeComboBox.FormattingEnabled = true;
            resources.ApplyResources(this.bendRadiusValueTypeComboBox, "bendRadiusValueTypeComboBox");
            this.bendRadiusValueTypeComboBox.Name = "bendRadiusValueTypeComboBox";
            this.bendRadiusValueTypeComboBox.SelectedIndexChanged += new System.EventHandler(this.bendRadiusValueTypeComboBox_SelectedIndexChanged);
            // 
            // groupBox3
            // 
            resources.ApplyResources(this.groupBox3, "groupBox3");
            this.groupBox3.Controls.Add(this.cornerReliefDepthTypeComboBox);
            this.groupBox3.Controls.Add(this.cornerReliefTypeLabel);
            this.groupBox3.Controls.Add(this.cornerReliefDefaultLabel2);
            this.groupBox3.Controls.Add(this.cornerReliefDefaultLabel1);
            this.groupBox3.Controls.Add(this.cornerReliefDepthLabel);
            this.groupBox3.Controls.Add(this.cornerReliefDepthRatioTextBox);
            this.groupBox3.Controls.Add(this.cornerReliefDefaultText2);
            this.groupBox3.Controls.Add(this.cornerReliefDefaultText1);
            this.groupBox3.Controls.Add(this.cornerReliefDepthAbsoluteTextBox);
            this.groupBox3.Controls.Add(this.cornerReliefTypeComboBox);
            this.groupBox3.Controls.Add(this.corners2DCheckBox);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.TabStop = false;
            // 
            // cornerReliefDepthTypeComboBox
            // 
            this.cornerReliefDepthTypeComboBox.DisplayMember = "Text";
            this.cornerReliefDepthTypeComboBox.DrawMode = DrawMode.OwnerDrawFixed;
            this.cornerReliefDepthTypeComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cornerReliefDepthTypeComboBox.FormattingEnabled = true;
            resources.ApplyResources(this.cornerReliefDepthTypeComboBox, "cornerReliefDepthTypeComboBox");
            this.cornerReliefDepthTypeComboBox.Name = "cornerReliefDepthTypeComboBox";
            this.cornerReliefDepthTypeComboBox.SelectedIndexChanged += new System.EventHandler(this.cornerReliefDepthTypeComboBox_SelectedIndexChanged);
            // 
            // cornerReliefTypeLabel
            // 
            resources.ApplyResources(this.cornerReliefTypeLabel, "cornerReliefTypeLabel");
            this.cornerReliefTypeLabel.Name = "cornerReliefTypeLabel";
            // 
            // cornerReliefDefaultLabel2
            // 
            resources.ApplyResources(this.cornerReliefDefaultLabel2, "cornerReliefDefaultLabel2");
            this.cornerReliefDefaultLabel2.Name = "cornerReliefDefaultLabel2";
            // 
            // cornerReliefDefaultLabel1
            // 
            resources.ApplyResources(this.cornerReliefDefaultLabel1, "cornerReliefDefaultLabel1");
            this.cornerReliefDefaultLabel1.Name = "cornerReliefDefaultLabel1";
            // 
            // cornerReliefDepthLabel
            // 
            resources.ApplyResources(this.cornerReliefDepthLabel, "cornerReliefDepthLabel");
            this.cornerReliefDepthLabel.Name = "cornerReliefDepthLabel";
            // 
            // cornerReliefDepthRatioTextBox
            // 
            resources.ApplyResources(this.cornerReliefDepthRatioTextBox, "cornerReliefDepthRatioTextBox");
            this.cornerReliefDepthRatioTextBox.Name = "cornerReliefDepthRatioTextBox";
            this.cornerReliefDepthRatioTextBox.ValidationTest = NumericTextBox.ValidationTests.None;
            // 
            // cornerReliefDefaultText2
            // 
            resources.ApplyResources(this.cornerReliefDefaultText2, "cornerReliefDefaultText2");
            this.cornerReliefDefaultText2.Name = "cornerReliefDefaultText2";
            this.cornerReliefDefaultText2.ValidationTest = LengthNumericTextBox.ValidationTests.None;
            // 
            // cornerReliefDefaultText1
            // 
            resources.ApplyResources(this.cornerReliefDefaultText1, "cornerReliefDefaultText1");
            this.cornerReliefDefaultText1.Name = "cornerReliefDefaultText1";
            this.cornerReliefDefaultText1.ValidationTest = LengthNumericTextBox.ValidationTests.None;
            // 
            // cornerReliefDepthAbsoluteTextBox
            // 
            resources.ApplyResources(this.cornerReliefDepthAbsoluteTextBox, "cornerReliefDepthAbsoluteTextBox");
            this.cornerReliefDepthAbsoluteTextBox.Name = "cornerReliefDepthAbsoluteTextBox";
            this.cornerReliefDepthAbsoluteTextBox.ValidationTest = LengthNumericTextBox.ValidationTests.None;
            // 
            // cornerReliefTypeComboBox
            // 
            this.cornerReliefTypeComboBox.DisplayMember = "Text";
            this.cornerReliefTypeComboBox.DrawMode = DrawMode.OwnerDrawFixed;
            this.cornerReliefTypeComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cornerReliefTypeComboBox.FormattingEnabled = true;
            resources.ApplyResources(this.cornerReliefTypeComboBox, "cornerReliefTypeComboBox");
            this.cornerReliefTypeComboBox.Name = "cornerReliefTypeComboBox";
            this.cornerReliefTypeComboBox.SelectedIndexChanged += new System.EventHandler(this.cornerReliefTypeComboBox_SelectedIndexChanged);
            // 
            // corners2DCheckBox
            // 
            resources.ApplyResources(this.corners2DCheckBox, "corners2DCheckBox");
            this.corners2DCheckBox.Name = "corners2DCheckBox";
            this.corners2DCheckBox.UseVisualStyleBackColor = true;
            this.corners2DCheckBox.CheckedChanged += new System.EventHandler(this.corners2DCheckBox_CheckedChanged);
            // 
            // baseColorPanel
            // 
            this.baseColorPanel.BackgroundStyle.BackColor = Color.White;
            this.baseColorPanel.BackgroundStyle.BorderBottomWidth = 1;
            this.baseColorPanel.BackgroundStyle.BorderColor = Color.FromArgb(127, 157, 185);
            this.baseColorPanel.BackgroundStyle.BorderLeftWidth = 1;
            this.baseColorPanel.BackgroundStyle.BorderRightWidth = 1;
            this.baseColorPanel.BackgroundStyle.BorderTopWidth = 1;
            this.baseColorPanel.BackgroundStyle.CornerType = eCornerType.Square;
            this.baseColorPanel.BackgroundStyle.PaddingBottom = 1;
            this.baseColorPanel.BackgroundStyle.PaddingLeft = 1;
            this.baseColorPanel.BackgroundStyle.PaddingRight = 1;
            this.baseColorPanel.BackgroundStyle.PaddingTop = 1;
            this.baseColorPanel.ContainerControlProcessDialogKey = true;
            this.baseColorPanel.DragDropSupport = true;
            this.baseColorPanel.Items.AddRange(new BaseItem[] { this.baseColorDropDown });
            this.baseColorPanel.LayoutOrientation = eOrientation.Vertical;
            this.baseColorPanel.LicenseKey = ItemPanelLicenseKey;
            resources.ApplyResources(this.baseColorPanel, "baseColorPanel");
            this.baseColorPanel.Name = "baseColorPanel";
            this.baseColorPanel.ResizeItemsToFit = false;
            // 
            // baseColorDropDown
            // 
            this.baseColorDropDown.ImageFixedSize = new Size(48, 16);
            this.baseColorDropDown.Name = "baseColorDropDown";
            (this.baseColorDropDown.ContainerControl as ItemPanel).Width = 70;
            (this.baseColorDropDown.ContainerControl as ItemPanel).Height = 24;
            // 
            // baseColorLabel
            // 
            resources.ApplyResources(this.baseColorLabel, "baseColorLabel");
            this.baseColorLabel.Name = "baseColorLabel";
            // 
            // panelEx4
            // 
            resources.ApplyResources(this.panelEx4, "panelEx4");
            this.panelEx4.CanvasColor = SystemColors.Control;
            this.panelEx4.ColorSchemeStyle = eDotNetBarStyle.Office2007;
            this.panelEx4.DisabledBackColor = Color.Empty;
            this.panelEx4.Name = "panelEx4";
            this.panelEx4.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            this.panelEx4.Style.BackColor2.Color = Color.FromArgb(227, 239, 255);
            this.panelEx4.Style.Border = eBorderType.SingleLine;
            this.panelEx4.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            this.panelEx4.Style.BorderSide = eBorderSide.Bottom;
            this.panelEx4.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            this.panelEx4.Style.GradientAngle = 90;
            // 
            // junctionColorLabel
            // 
            resources.ApplyResources(this.junctionColorLabel, "junctionColorLabel");
            this.junctionColorLabel.Name = "junctionColorLabel";
            // 
            // edgeReliefColorLabel
            // 
            resources.ApplyResources(this.edgeReliefColorLabel, "edgeReliefColorLabel");
            this.edgeReliefColorLabel.Name = "edgeReliefColorLabel";
            // 
            // joggleColorLabel
            // 
            resources.ApplyResources(this.joggleColorLabel, "joggleColorLabel");
            this.joggleColorLabel.Name = "joggleColorLabel";
            // 
            // formColorLabel
            // 
            resources.ApplyResources(this.formColorLabel, "formColorLabel");
            this.formColorLabel.Name = "formColorLabel";
            // 
            // junctionColorPanel
            // 
            this.junctionColorPanel.BackgroundStyle.BackColor = Color.White;
            this.junctionColorPanel.BackgroundStyle.BorderBottomWidth = 1;
            this.junctionColorPanel.BackgroundStyle.BorderColor = Color.FromArgb(127, 157, 185);
            this.junctionColorPanel.BackgroundStyle.BorderLeftWidth = 1;
            this.junctionColorPanel.BackgroundStyle.BorderRightWidth = 1;
            this.junctionColorPanel.BackgroundStyle.BorderTopWidth = 1;
            this.junctionColorPanel.BackgroundStyle.CornerType = eCornerType.Square;
            this.junctionColorPanel.BackgroundStyle.PaddingBottom = 1;
            this.junctionColorPanel.BackgroundStyle.PaddingLeft = 1;
            this.junctionColorPanel.BackgroundStyle.PaddingRight = 1;
            this.junctionColorPanel.BackgroundStyle.PaddingTop = 1;
            this.junctionColorPanel.ContainerControlProcessDialogKey = true;
            this.junctionColorPanel.DragDropSupport = true;
            this.junctionColorPanel.Items.AddRange(new BaseItem[] { this.junctionColorDropDown });
            this.junctionColorPanel.LayoutOrientation = eOrientation.Vertical;
            this.junctionColorPanel.LicenseKey = ItemPanelLicenseKey;
            resources.ApplyResources(this.junctionColorPanel, "junctionColorPanel");
            this.junctionColorPanel.Name = "junctionColorPanel";
            this.junctionColorPanel.ResizeItemsToFit = false;
            // 
            // junctionColorDropDown
            // 
            this.junctionColorDropDown.ImageFixedSize = new Size(48, 16);
            this.junctionColorDropDown.Name = "junctionColorDropDown";
            (this.junctionColorDropDown.ContainerControl as ItemPanel).Width = 70;
            (this.junctionColorDropDown.ContainerControl as ItemPanel).Height = 24;
            // 
            // edgeReliefColorPanel
            // 
            this.edgeReliefColorPanel.BackgroundStyle.BackColor = Color.White;
            this.edgeReliefColorPanel.BackgroundStyle.BorderBottomWidth = 1;
            this.edgeReliefColorPanel.BackgroundStyle.BorderColor = Color.FromArgb(127, 157, 185);
            this.edgeReliefColorPanel.BackgroundStyle.BorderLeftWidth = 1;
            this.edgeReliefColorPanel.BackgroundStyle.BorderRightWidth = 1;
            this.edgeReliefColorPanel.BackgroundStyle.BorderTopWidth = 1;
            this.edgeReliefColorPanel.BackgroundStyle.CornerType = eCornerType.Square;
            this.edgeReliefColorPanel.BackgroundStyle.PaddingBottom = 1;
            this.edgeReliefColorPanel.BackgroundStyle.PaddingLeft = 1;
            this.edgeReliefColorPanel.BackgroundStyle.PaddingRight = 1;
            this.edgeReliefColorPanel.BackgroundStyle.PaddingTop = 1;
            this.edgeReliefColorPanel.ContainerControlProcessDialogKey = true;
            this.edgeReliefColorPanel.DragDropSupport = true;
            this.edgeReliefColorPanel.Items.AddRange(new BaseItem[] { this.edgeReliefColorDropDown });
            this.edgeReliefColorPanel.LayoutOrientation = eOrientation.Vertical;
            this.edgeReliefColorPanel.LicenseKey = ItemPanelLicenseKey;
            resources.ApplyResources(this.edgeReliefColorPanel, "edgeReliefColorPanel");
            this.edgeReliefColorPanel.Name = "edgeReliefColorPanel";
            this.edgeReliefColorPanel.ResizeItemsToFit = false;
            // 
            // edgeReliefColorDropDown
            // 
            this.edgeReliefColorDropDown.ImageFixedSize = new Size(48, 16);
            this.edgeReliefColorDropDown.Name = "edgeReliefColorDropDown";
            (this.edgeReliefColorDropDown.ContainerControl as ItemPanel).Width = 70;
            (this.edgeReliefColorDropDown.ContainerControl as ItemPanel).Height = 24;
            // 
            // cornerReliefColorPanel
            // 
            this.cornerReliefColorPanel.BackgroundStyle.BackColor = Color.White;
            this.cornerReliefColorPanel.BackgroundStyle.BorderBottomWidth = 1;
            this.cornerReliefColorPanel.BackgroundStyle.BorderColor = Color.FromArgb(127, 157, 185);
            this.cornerReliefColorPanel.BackgroundStyle.BorderLeftWidth = 1;
            this.cornerReliefColorPanel.BackgroundStyle.BorderRightWidth = 1;
            this.cornerReliefColorPanel.BackgroundStyle.BorderTopWidth = 1;
            this.cornerReliefColorPanel.BackgroundStyle.CornerType = eCornerType.Square;
            this.cornerReliefColorPanel.BackgroundStyle.PaddingBottom = 1;
            this.cornerReliefColorPanel.BackgroundStyle.PaddingLeft = 1;
            this.cornerReliefColorPanel.BackgroundStyle.PaddingRight = 1;
            this.cornerReliefColorPanel.BackgroundStyle.PaddingTop = 1;
            this.cornerReliefColorPanel.ContainerControlProcessDialogKey = true;
            this.cornerReliefColorPanel.DragDropSupport = true;
            this.cornerReliefColorPanel.Items.AddRange(new BaseItem[] { this.cornerReliefColorDropDown });
            this.cornerReliefColorPanel.LayoutOrientation = eOrientation.Vertical;
            this.cornerReliefColorPanel.LicenseKey = ItemPanelLicenseKey;
            resources.ApplyResources(this.cornerReliefColorPanel, "cornerReliefColorPanel");
            this.cornerReliefColorPanel.Name = "cornerReliefColorPanel";
            this.cornerReliefColorPanel.ResizeItemsToFit = false;
            // 
            // cornerReliefColorDropDown
            // 
            this.cornerReliefColorDropDown.ImageFixedSize = new Size(48, 16);
            this.cornerReliefColorDropDown.Name = "cornerReliefColorDropDown";
            (this.cornerReliefColorDropDown.ContainerControl as ItemPanel).Width = 70;
            (this.cornerReliefColorDropDown.ContainerControl as ItemPanel).Height = 24;
            // 
            // joggleColorPanel
            // 
            this.joggleColorPanel.BackgroundStyle.BackColor = Color.White;
            this.joggleColorPanel.BackgroundStyle.BorderBottomWidth = 1;
            this.joggleColorPanel.BackgroundStyle.BorderColor = Color.FromArgb(127, 157, 185);
            this.joggleColorPanel.BackgroundStyle.BorderLeftWidth = 1;
            this.joggleColorPanel.BackgroundStyle.BorderRightWidth = 1;
            this.joggleColorPanel.BackgroundStyle.BorderTopWidth = 1;
            this.joggleColorPanel.BackgroundStyle.CornerType = eCornerType.Square;
            this.joggleColorPanel.BackgroundStyle.PaddingBottom = 1;
            this.joggleColorPanel.BackgroundStyle.PaddingLeft = 1;
            this.joggleColorPanel.BackgroundStyle.PaddingRight = 1;
            this.joggleColorPanel.BackgroundStyle.PaddingTop = 1;
            this.joggleColorPanel.ContainerControlProcessDialogKey = true;
            this.joggleColorPanel.DragDropSupport = true;
            this.joggleColorPanel.Items.AddRange(new BaseItem[] { this.joggleColorDropDown });
            this.joggleColorPanel.LayoutOrientation = eOrientation.Vertical;
            this.joggleColorPanel.LicenseKey = ItemPanelLicenseKey;
            resources.ApplyResources(this.joggleColorPanel, "joggleColorPanel");
            this.joggleColorPanel.Name = "joggleColorPanel";
            this.joggleColorPanel.ResizeItemsToFit = false;
            // 
            // joggleColorDropDown
            // 
            this.joggleColorDropDown.ImageFixedSize = new Size(48, 16);
            this.joggleColorDropDown.Name = "joggleColorDropDown";
            (this.joggleColorDropDown.ContainerControl as ItemPanel).Width = 70;
            (this.joggleColorDropDown.ContainerControl as ItemPanel).Height = 24;
            // 
            // cornerReliefColorLabel
            // 
            resources.ApplyResources(this.cornerReliefColorLabel, "cornerReliefColorLabel");
            this.cornerReliefColorLabel.Name = "cornerReliefColorLabel";
            // 
            // formColorPanel
            // 
            this.formColorPanel.BackgroundStyle.BackColor = Color.White;
            this.formColorPanel.BackgroundStyle.BorderBottomWidth = 1;
            this.formColorPanel.BackgroundStyle.BorderColor = Color.FromArgb(127, 157, 185);
            this.formColorPanel.BackgroundStyle.BorderLeftWidth = 1;
            this.formColorPanel.BackgroundStyle.BorderRightWidth = 1;
            this.formColorPanel.BackgroundStyle.BorderTopWidth = 1;
            this.formColorPanel.BackgroundStyle.CornerType = eCornerType.Square;
            this.formColorPanel.BackgroundStyle.PaddingBottom = 1;
            this.formColorPanel.BackgroundStyle.PaddingLeft = 1;
            this.formColorPanel.BackgroundStyle.PaddingRight = 1;
            this.formColorPanel.BackgroundStyle.PaddingTop = 1;
            this.formColorPanel.ContainerControlProcessDialogKey = true;
            this.formColorPanel.DragDropSupport = true;
            this.formColorPanel.Items.AddRange(new BaseItem[] { this.formColorDropDown });
            this.formColorPanel.LayoutOrientation = eOrientation.Vertical;
            this.formColorPanel.LicenseKey = ItemPanelLicenseKey;
            resources.ApplyResources(this.formColorPanel, "formColorPanel");
            this.formColorPanel.Name = "formColorPanel";
            this.formColorPanel.ResizeItemsToFit = false;
            // 
            // formColorDropDown
            // 
            this.formColorDropDown.ImageFixedSize = new Size(48, 16);
            this.formColorDropDown.Name = "formColorDropDown";
            (this.formColorDropDown.ContainerControl as ItemPanel).Width = 70;
            (this.formColorDropDown.ContainerControl as ItemPanel).Height = 24;
            // 
            // resetColorsButton
            // 
            resources.ApplyResources(this.resetColorsButton, "resetColorsButton");
            this.resetColorsButton.Name = "resetColorsButton";
            this.resetColorsButton.UseVisualStyleBackColor = true;
            this.resetColorsButton.Click += new System.EventHandler(this.resetColorsButton_Click);
            // 
            // notchColorLabel
            // 
            resources.ApplyResources(this.notchColorLabel, "notchColorLabel");
            this.notchColorLabel.Name = "notchColorLabel";
            // 
            // notchColorDropDown
            // 
            this.notchColorDropDown.ImageFixedSize = new Size(48, 16);
            this.notchColorDropDown.Name = "notchColorDropDown";
            // 
            // notchColorPanel
            // 
            this.notchColorPanel.BackgroundStyle.BackColor = Color.White;
            this.notchColorPanel.BackgroundStyle.BorderBottomWidth = 1;
            this.notchColorPanel.BackgroundStyle.BorderColor = Color.FromArgb(127, 157, 185);
            this.notchColorPanel.BackgroundStyle.BorderLeftWidth = 1;
            this.notchColorPanel.BackgroundStyle.BorderRightWidth = 1;
            this.notchColorPanel.BackgroundStyle.BorderTopWidth = 1;
            this.notchColorPanel.BackgroundStyle.CornerType = eCornerType.Square;
            this.notchColorPanel.BackgroundStyle.PaddingBottom = 1;
            this.notchColorPanel.BackgroundStyle.PaddingLeft = 1;
            this.notchColorPanel.BackgroundStyle.PaddingRight = 1;
            this.notchColorPanel.BackgroundStyle.PaddingTop = 1;
            this.notchColorPanel.ContainerControlProcessDialogKey = true;
            this.notchColorPanel.DragDropSupport = true;
            this.notchColorPanel.Items.AddRange(new BaseItem[] { this.notchColorDropDown });
            this.notchColorPanel.LayoutOrientation = eOrientation.Vertical;
            this.notchColorPanel.LicenseKey = ItemPanelLicenseKey;
            resources.ApplyResources(this.notchColorPanel, "notchColorPanel");
            this.notchColorPanel.Name = "notchColorPanel";
            this.notchColorPanel.ResizeItemsToFit = false;
            (this.notchColorDropDown.ContainerControl as ItemPanel).Width = 70;
            (this.notchColorDropDown.ContainerControl as ItemPanel).Height = 24;
            // 
            // beadColorLabel
            // 
            resources.ApplyResources(this.beadColorLabel, "beadColorLabel");
            this.beadColorLabel.Name = "beadColorLabel";
            // 
            // beadColorDropDown
            // 
            this.beadColorDropDown.ImageFixedSize = new Size(48, 16);
            this.beadColorDropDown.Name = "beadColorDropDown";
            // 
            // beadColorPanel
            // 
            this.beadColorPanel.BackgroundStyle.BackColor = Color.White;
            this.beadColorPanel.BackgroundStyle.BorderBottomWidth = 1;
            this.beadColorPanel.BackgroundStyle.BorderColor = Color.FromArgb(127, 157, 185);
            this.beadColorPanel.BackgroundStyle.BorderLeftWidth = 1;
            this.beadColorPanel.BackgroundStyle.BorderRightWidth = 1;
            this.beadColorPanel.BackgroundStyle.BorderTopWidth = 1;
            this.beadColorPanel.BackgroundStyle.CornerType = eCornerType.Square;
            this.beadColorPanel.BackgroundStyle.PaddingBottom = 1;
            this.beadColorPanel.BackgroundStyle.PaddingLeft = 1;
            this.beadColorPanel.BackgroundStyle.PaddingRight = 1;
            this.beadColorPanel.BackgroundStyle.PaddingTop = 1;
            this.beadColorPanel.ContainerControlProcessDialogKey = true;
            this.beadColorPanel.DragDropSupport = true;
            this.beadColorPanel.Items.AddRange(new BaseItem[] { this.beadColorDropDown });
            this.beadColorPanel.LayoutOrientation = eOrientation.Vertical;
            this.beadColorPanel.LicenseKey = ItemPanelLicenseKey;
            resources.ApplyResources(this.beadColorPanel, "beadColorPanel");
            this.beadColorPanel.Name = "beadColorPanel";
            this.beadColorPanel.ResizeItemsToFit = false;
            (this.beadColorDropDown.ContainerControl as ItemPanel).Width = 70;
            (this.beadColorDropDown.ContainerControl as ItemPanel).Height = 24;
            // 
            // hemColorLabel
            // 
            resources.ApplyResources(this.hemColorLabel, "hemColorLabel");
            this.hemColorLabel.Name = "hemColorLabel";
            // 
            // hemColorDropDown
            // 
            this.hemColorDropDown.ImageFixedSize = new Size(48, 16);
            this.hemColorDropDown.Name = "hemColorDropDown";
            // 
            // hemColorPanel
            // 
            this.hemColorPanel.BackgroundStyle.BackColor = Color.White;
            this.hemColorPanel.BackgroundStyle.BorderBottomWidth = 1;
            this.hemColorPanel.BackgroundStyle.BorderColor = Color.FromArgb(127, 157, 185);
            this.hemColorPanel.BackgroundStyle.BorderLeftWidth = 1;
            this.hemColorPanel.BackgroundStyle.BorderRightWidth = 1;
            this.hemColorPanel.BackgroundStyle.BorderTopWidth = 1;
            this.hemColorPanel.BackgroundStyle.CornerType = eCornerType.Square;
            this.hemColorPanel.BackgroundStyle.PaddingBottom = 1;
            this.hemColorPanel.BackgroundStyle.PaddingLeft = 1;
            this.hemColorPanel.BackgroundStyle.PaddingRight = 1;
            this.hemColorPanel.BackgroundStyle.PaddingTop = 1;
            this.hemColorPanel.ContainerControlProcessDialogKey = true;
            this.hemColorPanel.DragDropSupport = true;
            this.hemColorPanel.Items.AddRange(new BaseItem[] { this.hemColorDropDown });
            this.hemColorPanel.LayoutOrientation = eOrientation.Vertical;
            this.hemColorPanel.LicenseKey = ItemPanelLicenseKey;
            resources.ApplyResources(this.hemColorPanel, "hemColorPanel");
            this.hemColorPanel.Name = "hemColorPanel";
            this.hemColorPanel.ResizeItemsToFit = false;
            (this.hemColorDropDown.ContainerControl as ItemPanel).Width = 70;
            (this.hemColorDropDown.ContainerControl as ItemPanel).Height = 24;
            // 
            // gussetColorPanel
            // 
            this.gussetColorPanel.BackgroundStyle.BackColor = Color.White;
            this.gussetColorPanel.BackgroundStyle.BorderBottomWidth = 1;
            this.gussetColorPanel.BackgroundStyle.BorderColor = Color.FromArgb(127, 157, 185);
            this.gussetColorPanel.BackgroundStyle.BorderLeftWidth = 1;
            this.gussetColorPanel.BackgroundStyle.BorderRightWidth = 1;
            this.gussetColorPanel.BackgroundStyle.BorderTopWidth = 1;
            this.gussetColorPanel.BackgroundStyle.CornerType = eCornerType.Square;
            this.gussetColorPanel.BackgroundStyle.PaddingBottom = 1;
            this.gussetColorPanel.BackgroundStyle.PaddingLeft = 1;
            this.gussetColorPanel.BackgroundStyle.PaddingRight = 1;
            this.gussetColorPanel.BackgroundStyle.PaddingTop = 1;
            this.gussetColorPanel.ContainerControlProcessDialogKey = true;
            this.gussetColorPanel.DragDropSupport = true;
            this.gussetColorPanel.Items.AddRange(new BaseItem[] { this.gussetColorDropDown });
            this.gussetColorPanel.LayoutOrientation = eOrientation.Vertical;
            this.gussetColorPanel.LicenseKey = ItemPanelLicenseKey;
            resources.ApplyResources(this.gussetColorPanel, "gussetColorPanel");
            this.gussetColorPanel.Name = "gussetColorPanel";
            this.gussetColorPanel.ResizeItemsToFit = false;
            // 
            // gussetColorDropDown
            // 
            this.gussetColorDropDown.ImageFixedSize = new Size(48, 16);
            this.gussetColorDropDown.Name = "gussetColorDropDown";
            (this.gussetColorDropDown.ContainerControl as ItemPanel).Width = 70;
            (this.gussetColorDropDown.ContainerControl as ItemPanel).Height = 24;
            // 
            // gussetColorLabel
            // 
            resources.ApplyResources(this.gussetColorLabel, "gussetColorLabel");
            this.gussetColorLabel.Name = "gussetColorLabel";
            // 
            // kFactorTypeComboBox
            // 
            this.kFactorTypeComboBox.DisplayMember = "Text";
            this.kFactorTypeComboBox.DrawMode = DrawMode.OwnerDrawFixed;
            this.kFactorTypeComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.kFactorTypeComboBox.FormattingEnabled = true;
            resources.ApplyResources(this.kFactorTypeComboBox, "kFactorTypeComboBox");
            this.kFactorTypeComboBox.Name = "kFactorTypeComboBox";
            this.kFactorTypeComboBox.SelectedIndexChanged += new System.EventHandler(this.bendRadiusValueTypeComboBox_SelectedIndexChanged);
            // 
            // kFactorTypeLabel
            // 
            resources.ApplyResources(this.kFactorTypeLabel, "kFactorTypeLabel");
            this.kFactorTypeLabel.Name = "kFactorTypeLabel";
            // 
            // tabColorPanel
            // 
            this.tabColorPanel.BackgroundStyle.BackColor = Color.White;
            this.tabColorPanel.BackgroundStyle.BorderBottomWidth = 1;
            this.tabColorPanel.BackgroundStyle.BorderColor = Color.FromArgb(127, 157, 185);
            this.tabColorPanel.BackgroundStyle.BorderLeftWidth = 1;
            this.tabColorPanel.BackgroundStyle.BorderRightWidth = 1;
            this.tabColorPanel.BackgroundStyle.BorderTopWidth = 1;
            this.tabColorPanel.BackgroundStyle.CornerType = eCornerType.Square;
            this.tabColorPanel.BackgroundStyle.PaddingBottom = 1;
            this.tabColorPanel.BackgroundStyle.PaddingLeft = 1;
            this.tabColorPanel.BackgroundStyle.PaddingRight = 1;
            this.tabColorPanel.BackgroundStyle.PaddingTop = 1;
            this.tabColorPanel.ContainerControlProcessDialogKey = true;
            this.tabColorPanel.DragDropSupport = true;
            this.tabColorPanel.Items.AddRange(new BaseItem[] { this.tabColorDropDown });
            this.tabColorPanel.LayoutOrientation = eOrientation.Vertical;
            this.tabColorPanel.LicenseKey = ItemPanelLicenseKey;
            resources.ApplyResources(this.tabColorPanel, "tabColorPanel");
            this.tabColorPanel.Name = "tabColorPanel";
            this.tabColorPanel.ResizeItemsToFit = false;
            // 
            // tabColorDropDown
            // 
            this.tabColorDropDown.ImageFixedSize = new Size(48, 16);
            this.tabColorDropDown.Name = "tabColorDropDown";
            (this.tabColorDropDown.ContainerControl as ItemPanel).Width = 70;
            (this.tabColorDropDown.ContainerControl as ItemPanel).Height = 24;
            // 
            // tabColorLabel
            // 
            resources.ApplyResources(this.tabColorLabel, "tabColorLabel");
            this.tabColorLabel.Name = "tabColorLabel";
            // 
            // panelEx5
            // 
            resources.ApplyResources(this.panelEx5, "panelEx5");
            this.panelEx5.CanvasColor = SystemColors.Control;
            this.panelEx5.ColorSchemeStyle = eDotNetBarStyle.Office2007;
            this.panelEx5.DisabledBackColor = Color.Empty;
            this.panelEx5.Name = "panelEx5";
            this.panelEx5.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            this.panelEx5.Style.BackColor2.Color = Color.FromArgb(227, 239, 255);
            this.panelEx5.Style.Border = eBorderType.SingleLine;
            this.panelEx5.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            this.panelEx5.Style.BorderSide = eBorderSide.Bottom;
            this.panelEx5.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            this.panelEx5.Style.GradientAngle = 90;
            // 
            // bendUpLayerColorPanel
            // 
            this.bendUpLayerColorPanel.BackgroundStyle.BackColor = Color.White;
            this.bendUpLayerColorPanel.BackgroundStyle.BorderBottomWidth = 1;
            this.bendUpLayerColorPanel.BackgroundStyle.BorderColor = Color.FromArgb(127, 157, 185);
            this.bendUpLayerColorPanel.BackgroundStyle.BorderLeftWidth = 1;
            this.bendUpLayerColorPanel.BackgroundStyle.BorderRightWidth = 1;
            this.bendUpLayerColorPanel.BackgroundStyle.BorderTopWidth = 1;
            this.bendUpLayerColorPanel.BackgroundStyle.CornerType = eCornerType.Square;
            this.bendUpLayerColorPanel.BackgroundStyle.PaddingBottom = 1;
            this.bendUpLayerColorPanel.BackgroundStyle.PaddingLeft = 1;
            this.bendUpLayerColorPanel.BackgroundStyle.PaddingRight = 1;
            this.bendUpLayerColorPanel.BackgroundStyle.PaddingTop = 1;
            this.bendUpLayerColorPanel.ContainerControlProcessDialogKey = true;
            this.bendUpLayerColorPanel.DragDropSupport = true;
            this.bendUpLayerColorPanel.Items.AddRange(new BaseItem[] { this.bendUpLayerColorDropDown });
            this.bendUpLayerColorPanel.LayoutOrientation = eOrientation.Vertical;
            this.bendUpLayerColorPanel.LicenseKey = ItemPanelLicenseKey;
            resources.ApplyResources(this.bendUpLayerColorPanel, "bendUpLayerColorPanel");
            this.bendUpLayerColorPanel.Name = "bendUpLayerColorPanel";
            this.bendUpLayerColorPanel.ResizeItemsToFit = false;
            // 
            // bendUpLayerColorDropDown
            // 
            this.bendUpLayerColorDropDown.ImageFixedSize = new Size(48, 16);
            this.bendUpLayerColorDropDown.Name = "bendUpLayerColorDropDown";
            (this.bendUpLayerColorDropDown.ContainerControl as ItemPanel).Width = 70;
            (this.bendUpLayerColorDropDown.ContainerControl as ItemPanel).Height = 24;
            // 
            // bendUpLayerLabel
            // 
            resources.ApplyResources(this.bendUpLayerLabel, "bendUpLayerLabel");
            this.bendUpLayerLabel.Name = "bendUpLayerLabel";
            // 
            // bendDownLayerColorPanel
            // 
            this.bendDownLayerColorPanel.BackgroundStyle.BackColor = Color.White;
            this.bendDownLayerColorPanel.BackgroundStyle.BorderBottomWidth = 1;
            this.bendDownLayerColorPanel.BackgroundStyle.BorderColor = Color.FromArgb(127, 157, 185);
            this.bendDownLayerColorPanel.BackgroundStyle.BorderLeftWidth = 1;
            this.bendDownLayerColorPanel.BackgroundStyle.BorderRightWidth = 1;
            this.bendDownLayerColorPanel.BackgroundStyle.BorderTopWidth = 1;
            this.bendDownLayerColorPanel.BackgroundStyle.CornerType = eCornerType.Square;
            this.bendDownLayerColorPanel.BackgroundStyle.PaddingBottom = 1;
            this.bendDownLayerColorPanel.BackgroundStyle.PaddingLeft = 1;
            this.bendDownLayerColorPanel.BackgroundStyle.PaddingRight = 1;
            this.bendDownLayerColorPanel.BackgroundStyle.PaddingTop = 1;
            this.bendDownLayerColorPanel.ContainerControlProcessDialogKey = true;
            this.bendDownLayerColorPanel.DragDropSupport = true;
            this.bendDownLayerColorPanel.Items.AddRange(new BaseItem[] { this.bendDownLayerColorDropDown });
            this.bendDownLayerColorPanel.LayoutOrientation = eOrientation.Vertical;
            this.bendDownLayerColorPanel.LicenseKey = ItemPanelLicenseKey;
            resources.ApplyResources(this.bendDownLayerColorPanel, "bendDownLayerColorPanel");
            this.bendDownLayerColorPanel.Name = "bendDownLayerColorPanel";
            this.bendDownLayerColorPanel.ResizeItemsToFit = false;
            // 
            // bendDownLayerColorDropDown
            // 
            this.bendDownLayerColorDropDown.ImageFixedSize = new Size(48, 16);
            this.bendDownLayerColorDropDown.Name = "bendDownLayerColorDropDown";
            (this.bendDownLayerColorDropDown.ContainerControl as ItemPanel).Width = 70;
            (this.bendDownLayerColorDropDown.ContainerControl as ItemPanel).Height = 24;
            // 
            // bendDownLayerLabel
            // 
            resources.ApplyResources(this.bendDownLayerLabel, "bendDownLayerLabel");
            this.bendDownLayerLabel.Name = "bendDownLayerLabel";
            this.bendDownLayerLabel.Click += new System.EventHandler(this.bendDownLabel_Click);
            // 
            // formsLayerColorPanel
            // 
            this.formsLayerColorPanel.BackgroundStyle.BackColor = Color.White;
            this.formsLayerColorPanel.BackgroundStyle.BorderBottomWidth = 1;
            this.formsLayerColorPanel.BackgroundStyle.BorderColor = Color.FromArgb(127, 157, 185);
            this.formsLayerColorPanel.BackgroundStyle.BorderLeftWidth = 1;
            this.formsLayerColorPanel.BackgroundStyle.BorderRightWidth = 1;
            this.formsLayerColorPanel.BackgroundStyle.BorderTopWidth = 1;
            this.formsLayerColorPanel.BackgroundStyle.CornerType = eCornerType.Square;
            this.formsLayerColorPanel.BackgroundStyle.PaddingBottom = 1;
            this.formsLayerColorPanel.BackgroundStyle.PaddingLeft = 1;
            this.formsLayerColorPanel.BackgroundStyle.PaddingRight = 1;
            this.formsLayerColorPanel.BackgroundStyle.PaddingTop = 1;
            this.formsLayerColorPanel.ContainerControlProcessDialogKey = true;
            this.formsLayerColorPanel.DragDropSupport = true;
            this.formsLayerColorPanel.Items.AddRange(new BaseItem[] { this.formsLayerColorDropDown });
            this.formsLayerColorPanel.LayoutOrientation = eOrientation.Vertical;
            this.formsLayerColorPanel.LicenseKey = ItemPanelLicenseKey;
            resources.ApplyResources(this.formsLayerColorPanel, "formsLayerColorPanel");
            this.formsLayerColorPanel.Name = "formsLayerColorPanel";
            this.formsLayerColorPanel.ResizeItemsToFit = false;
            // 
            // formsLayerColorDropDown
            // 
            this.formsLayerColorDropDown.ImageFixedSize = new Size(48, 16);
            this.formsLayerColorDropDown.Name = "formsLayerColorDropDown";
            (this.formsLayerColorDropDown.ContainerControl as ItemPanel).Width = 70;
            (this.formsLayerColorDropDown.ContainerControl as ItemPanel).Height = 24;
            // 
            // formsLayerLabel
            // 
            resources.ApplyResources(this.formsLayerLabel, "formsLayerLabel");
            this.formsLayerLabel.Name = "formsLayerLabel";
            this.formsLayerLabel.Click += new System.EventHandler(this.bendDownLabel_Click);
            // 
            // overallDimensionLayerColorPanel
            // 
            this.overallDimensionLayerColorPanel.BackgroundStyle.BackColor = Color.White;
            this.overallDimensionLayerColorPanel.BackgroundStyle.BorderBottomWidth = 1;
            this.overallDimensionLayerColorPanel.BackgroundStyle.BorderColor = Color.FromArgb(127, 157, 185);
            this.overallDimensionLayerColorPanel.BackgroundStyle.BorderLeftWidth = 1;
            this.overallDimensionLayerColorPanel.BackgroundStyle.BorderRightWidth = 1;
            this.overallDimensionLayerColorPanel.BackgroundStyle.BorderTopWidth = 1;
            this.overallDimensionLayerColorPanel.BackgroundStyle.CornerType = eCornerType.Square;
            this.overallDimensionLayerColorPanel.BackgroundStyle.PaddingBottom = 1;
            this.overallDimensionLayerColorPanel.BackgroundStyle.PaddingLeft = 1;
            this.overallDimensionLayerColorPanel.BackgroundStyle.PaddingRight = 1;
            this.overallDimensionLayerColorPanel.BackgroundStyle.PaddingTop = 1;
            this.overallDimensionLayerColorPanel.ContainerControlProcessDialogKey = true;
            this.overallDimensionLayerColorPanel.DragDropSupport = true;
            this.overallDimensionLayerColorPanel.Items.AddRange(new BaseItem[] { this.overallDimensionsLayerColorDropDown });
            this.overallDimensionLayerColorPanel.LayoutOrientation = eOrientation.Vertical;
            this.overallDimensionLayerColorPanel.LicenseKey = ItemPanelLicenseKey;
            resources.ApplyResources(this.overallDimensionLayerColorPanel, "overallDimensionLayerColorPanel");
            this.overallDimensionLayerColorPanel.Name = "overallDimensionLayerColorPanel";
            this.overallDimensionLayerColorPanel.ResizeItemsToFit = false;
            // 
            // overallDimensionsLayerColorDropDown
            // 
            this.overallDimensionsLayerColorDropDown.ImageFixedSize = new Size(48, 16);
            this.overallDimensionsLayerColorDropDown.Name = "overallDimensionsLayerColorDropDown";
            (this.overallDimensionsLayerColorDropDown.ContainerControl as ItemPanel).Width = 70;
            (this.overallDimensionsLayerColorDropDown.ContainerControl as ItemPanel).Height = 24;
            // 
            // overallDimensionsLayerLabel
            // 
            resources.ApplyResources(this.overallDimensionsLayerLabel, "overallDimensionsLayerLabel");
            this.overallDimensionsLayerLabel.Name = "overallDimensionsLayerLabel";
            this.overallDimensionsLayerLabel.Click += new System.EventHandler(this.bendDownLabel_Click);
            // 
            // bendDimensionsLayerColorPanel
            // 
            this.bendDimensionsLayerColorPanel.BackgroundStyle.BackColor = Color.White;
            this.bendDimensionsLayerColorPanel.BackgroundStyle.BorderBottomWidth = 1;
            this.bendDimensionsLayerColorPanel.BackgroundStyle.BorderColor = Color.FromArgb(127, 157, 185);
            this.bendDimensionsLayerColorPanel.BackgroundStyle.BorderLeftWidth = 1;
            this.bendDimensionsLayerColorPanel.BackgroundStyle.BorderRightWidth = 1;
            this.bendDimensionsLayerColorPanel.BackgroundStyle.BorderTopWidth = 1;
            this.bendDimensionsLayerColorPanel.BackgroundStyle.CornerType = eCornerType.Square;
            this.bendDimensionsLayerColorPanel.BackgroundStyle.PaddingBottom = 1;
            this.bendDimensionsLayerColorPanel.BackgroundStyle.PaddingLeft = 1;
            this.bendDimensionsLayerColorPanel.BackgroundStyle.PaddingRight = 1;
            this.bendDimensionsLayerColorPanel.BackgroundStyle.PaddingTop = 1;
            this.bendDimensionsLayerColorPanel.ContainerControlProcessDialogKey = true;
            this.bendDimensionsLayerColorPanel.DragDropSupport = true;
            this.bendDimensionsLayerColorPanel.Items.AddRange(new BaseItem[] { this.bendDimensionsLayerColorDropDown });
            this.bendDimensionsLayerColorPanel.LayoutOrientation = eOrientation.Vertical;
            this.bendDimensionsLayerColorPanel.LicenseKey = ItemPanelLicenseKey;
            resources.ApplyResources(this.bendDimensionsLayerColorPanel, "bendDimensionsLayerColorPanel");
            this.bendDimensionsLayerColorPanel.Name = "bendDimensionsLayerColorPanel";
            this.bendDimensionsLayerColorPanel.ResizeItemsToFit = false;
            // 
            // bendDimensionsLayerColorDropDown
            // 
            this.bendDimensionsLayerColorDropDown.ImageFixedSize = new Size(48, 16);
            this.bendDimensionsLayerColorDropDown.Name = "bendDimensionsLayerColorDropDown";
            (this.bendDimensionsLayerColorDropDown.ContainerControl as ItemPanel).Width = 70;
            (this.bendDimensionsLayerColorDropDown.ContainerControl as ItemPanel).Height = 24;
            // 
            // bendDimensionsLayerLabel
            // 
            resources.ApplyResources(this.bendDimensionsLayerLabel, "bendDimensionsLayerLabel");
            this.bendDimensionsLayerLabel.Name = "bendDimensionsLayerLabel";
            this.bendDimensionsLayerLabel.Click += new System.EventHandler(this.bendDownLabel_Click);
            // 
            // bendUpLayerLineStylePanel
            // 
            this.bendUpLayerLineStylePanel.BackgroundStyle.BackColor = Color.White;
            this.bendUpLayerLineStylePanel.BackgroundStyle.BorderBottomWidth = 1;
            this.bendUpLayerLineStylePanel.BackgroundStyle.BorderColor = Color.FromArgb(127, 157, 185);
            this.bendUpLayerLineStylePanel.BackgroundStyle.BorderLeftWidth = 1;
            this.bendUpLayerLineStylePanel.BackgroundStyle.BorderRightWidth = 1;
            this.bendUpLayerLineStylePanel.BackgroundStyle.BorderTopWidth = 1;
            this.bendUpLayerLineStylePanel.BackgroundStyle.CornerType = eCornerType.Square;
            this.bendUpLayerLineStylePanel.BackgroundStyle.PaddingBottom = 1;
            this.bendUpLayerLineStylePanel.BackgroundStyle.PaddingLeft = 1;
            this.bendUpLayerLineStylePanel.BackgroundStyle.PaddingRight = 1;
            this.bendUpLayerLineStylePanel.BackgroundStyle.PaddingTop = 1;
            this.bendUpLayerLineStylePanel.ContainerControlProcessDialogKey = true;
            this.bendUpLayerLineStylePanel.DragDropSupport = true;
            this.bendUpLayerLineStylePanel.LayoutOrientation = eOrientation.Vertical;
            this.bendUpLayerLineStylePanel.LicenseKey = ItemPanelLicenseKey;
            resources.ApplyResources(this.bendUpLayerLineStylePanel, "bendUpLayerLineStylePanel");
            this.bendUpLayerLineStylePanel.Name = "bendUpLayerLineStylePanel";
            this.bendUpLayerLineStylePanel.ResizeItemsToFit = false;
            // 
            // bendDownLayerLineStylePanel
            // 
            this.bendDownLayerLineStylePanel.BackgroundStyle.BackColor = Color.White;
            this.bendDownLayerLineStylePanel.BackgroundStyle.BorderBottomWidth = 1;
            this.bendDownLayerLineStylePanel.BackgroundStyle.BorderColor = Color.FromArgb(127, 157, 185);
            this.bendDownLayerLineStylePanel.BackgroundStyle.BorderLeftWidth = 1;
            this.bendDownLayerLineStylePanel.BackgroundStyle.BorderRightWidth = 1;
            this.bendDownLayerLineStylePanel.BackgroundStyle.BorderTopWidth = 1;
            this.bendDownLayerLineStylePanel.BackgroundStyle.CornerType = eCornerType.Square;
            this.bendDownLayerLineStylePanel.BackgroundStyle.PaddingBottom = 1;
            this.bendDownLayerLineStylePanel.BackgroundStyle.PaddingLeft = 1;
            this.bendDownLayerLineStylePanel.BackgroundStyle.PaddingRight = 1;
            this.bendDownLayerLineStylePanel.BackgroundStyle.PaddingTop = 1;
            this.bendDownLayerLineStylePanel.ContainerControlProcessDialogKey = true;
            this.bendDownLayerLineStylePanel.DragDropSupport = true;
            this.bendDownLayerLineStylePanel.LayoutOrientation = eOrientation.Vertical;
            this.bendDownLayerLineStylePanel.LicenseKey = ItemPanelLicenseKey;
            resources.ApplyResources(this.bendDownLayerLineStylePanel, "bendDownLayerLineStylePanel");
            this.bendDownLayerLineStylePanel.Name = "bendDownLayerLineStylePanel";
            this.bendDownLayerLineStylePanel.ResizeItemsToFit = false;
            // 
            // formsLayerLineStylePanel
            // 
            this.formsLayerLineStylePanel.BackgroundStyle.BackColor = Color.White;
            this.formsLayerLineStylePanel.BackgroundStyle.BorderBottomWidth = 1;
            this.formsLayerLineStylePanel.BackgroundStyle.BorderColor = Color.FromArgb(127, 157, 185);
            this.formsLayerLineStylePanel.BackgroundStyle.BorderLeftWidth = 1;
            this.formsLayerLineStylePanel.BackgroundStyle.BorderRightWidth = 1;
            this.formsLayerLineStylePanel.BackgroundStyle.BorderTopWidth = 1;
            this.formsLayerLineStylePanel.BackgroundStyle.CornerType = eCornerType.Square;
            this.formsLayerLineStylePanel.BackgroundStyle.PaddingBottom = 1;
            this.formsLayerLineStylePanel.BackgroundStyle.PaddingLeft = 1;
            this.formsLayerLineStylePanel.BackgroundStyle.PaddingRight = 1;
            this.formsLayerLineStylePanel.BackgroundStyle.PaddingTop = 1;
            this.formsLayerLineStylePanel.ContainerControlProcessDialogKey = true;
            this.formsLayerLineStylePanel.DragDropSupport = true;
            this.formsLayerLineStylePanel.LayoutOrientation = eOrientation.Vertical;
            this.formsLayerLineStylePanel.LicenseKey = ItemPanelLicenseKey;
            resources.ApplyResources(this.formsLayerLineStylePanel, "formsLayerLineStylePanel");
            this.formsLayerLineStylePanel.Name = "formsLayerLineStylePanel";
            this.formsLayerLineStylePanel.ResizeItemsToFit = false;
            // 
            // markersLayerColorPanel
            // 
            this.markersLayerColorPanel.BackgroundStyle.BackColor = Color.White;
            this.markersLayerColorPanel.BackgroundStyle.BorderBottomWidth = 1;
            this.markersLayerColorPanel.BackgroundStyle.BorderColor = Color.FromArgb(127, 157, 185);
            this.markersLayerColorPanel.BackgroundStyle.BorderLeftWidth = 1;
            this.markersLayerColorPanel.BackgroundStyle.BorderRightWidth = 1;
            this.markersLayerColorPanel.BackgroundStyle.BorderTopWidth = 1;
            this.markersLayerColorPanel.BackgroundStyle.CornerType = eCornerType.Square;
            this.markersLayerColorPanel.BackgroundStyle.PaddingBottom = 1;
            this.markersLayerColorPanel.BackgroundStyle.PaddingLeft = 1;
            this.markersLayerColorPanel.BackgroundStyle.PaddingRight = 1;
            this.markersLayerColorPanel.BackgroundStyle.PaddingTop = 1;
            this.markersLayerColorPanel.ContainerControlProcessDialogKey = true;
            this.markersLayerColorPanel.DragDropSupport = true;
            this.markersLayerColorPanel.Items.AddRange(new BaseItem[] { this.markersLayerColorDropDown });
            this.markersLayerColorPanel.LayoutOrientation = eOrientation.Vertical;
            this.markersLayerColorPanel.LicenseKey = ItemPanelLicenseKey;
            resources.ApplyResources(this.markersLayerColorPanel, "markersLayerColorPanel");
            this.markersLayerColorPanel.Name = "markersLayerColorPanel";
            this.markersLayerColorPanel.ResizeItemsToFit = false;
            // 
            // markersLayerColorDropDown
            // 
            this.markersLayerColorDropDown.ImageFixedSize = new Size(48, 16);
            this.markersLayerColorDropDown.Name = "markersLayerColorDropDown";
            (this.markersLayerColorDropDown.ContainerControl as ItemPanel).Width = 70;
            (this.markersLayerColorDropDown.ContainerControl as ItemPanel).Height = 24;
            // 
            // markersLayerLabel
            // 
            resources.ApplyResources(this.markersLayerLabel, "markersLayerLabel");
            this.markersLayerLabel.Name = "markersLayerLabel";
            this.markersLayerLabel.Click += new System.EventHandler(this.bendDownLabel_Click);
            // 
            // hingeColorLabel
            // 
            resources.ApplyResources(this.hingeColorLabel, "hingeColorLabel");
            this.hingeColorLabel.Name = "hingeColorLabel";
            // 
            // hingeColorPanel
            // 
            this.hingeColorPanel.BackgroundStyle.BackColor = Color.White;
            this.hingeColorPanel.BackgroundStyle.BorderBottomWidth = 1;
            this.hingeColorPanel.BackgroundStyle.BorderColor = Color.FromArgb(127, 157, 185);
            this.hingeColorPanel.BackgroundStyle.BorderLeftWidth = 1;
            this.hingeColorPanel.BackgroundStyle.BorderRightWidth = 1;
            this.hingeColorPanel.BackgroundStyle.BorderTopWidth = 1;
            this.hingeColorPanel.BackgroundStyle.CornerType = eCornerType.Square;
            this.hingeColorPanel.BackgroundStyle.PaddingBottom = 1;
            this.hingeColorPanel.BackgroundStyle.PaddingLeft = 1;
            this.hingeColorPanel.BackgroundStyle.PaddingRight = 1;
            this.hingeColorPanel.BackgroundStyle.PaddingTop = 1;
            this.hingeColorPanel.ContainerControlProcessDialogKey = true;
            this.hingeColorPanel.DragDropSupport = true;
            this.hingeColorPanel.Items.AddRange(new BaseItem[] { this.hingeColorDropDown });
            this.hingeColorPanel.LayoutOrientation = eOrientation.Vertical;
            this.hingeColorPanel.LicenseKey = ItemPanelLicenseKey;
            resources.ApplyResources(this.hingeColorPanel, "hingeColorPanel");
            this.hingeColorPanel.Name = "hingeColorPanel";
            this.hingeColorPanel.ResizeItemsToFit = false;
            // 
            // hingeColorDropDown
            // 
            this.hingeColorDropDown.ImageFixedSize = new Size(48, 16);
            this.hingeColorDropDown.Name = "hingeColorDropDown";
            (this.hingeColorDropDown.ContainerControl as ItemPanel).Width = 70;
            (this.hingeColorDropDown.ContainerControl as ItemPanel).Height = 24;
            // 
            // bendTableComboBox
            // 
            this.bendTableComboBox.DisplayMember = "Text";
            this.bendTableComboBox.DrawMode = DrawMode.OwnerDrawFixed;
            this.bendTableComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.bendTableComboBox.FormattingEnabled = true;
            resources.ApplyResources(this.bendTableComboBox, "bendTableComboBox");
            this.bendTableComboBox.Name = "bendTableComboBox";
            this.bendTableComboBox.SelectedIndexChanged += new System.EventHandler(this.bendRadiusValueTypeComboBox_SelectedIndexChanged);
            // 
            // bendTableLabel
            // 
            resources.ApplyResources(this.bendTableLabel, "bendTableLabel");
            this.bendTableLabel.Name = "bendTableLabel";
            // 
            // miterColorLabel
            // 
            resources.ApplyResources(this.miterColorLabel, "miterColorLabel");
            this.miterColorLabel.Name = "miterColorLabel";
            // 
            // miterColorPanel
            // 
            this.miterColorPanel.BackgroundStyle.BackColor = Color.White;
            this.miterColorPanel.BackgroundStyle.BorderBottomWidth = 1;
            this.miterColorPanel.BackgroundStyle.BorderColor = Color.FromArgb(127, 157, 185);
            this.miterColorPanel.BackgroundStyle.BorderLeftWidth = 1;
            this.miterColorPanel.BackgroundStyle.BorderRightWidth = 1;
            this.miterColorPanel.BackgroundStyle.BorderTopWidth = 1;
            this.miterColorPanel.BackgroundStyle.CornerType = eCornerType.Square;
            this.miterColorPanel.BackgroundStyle.PaddingBottom = 1;
            this.miterColorPanel.BackgroundStyle.PaddingLeft = 1;
            this.miterColorPanel.BackgroundStyle.PaddingRight = 1;
            this.miterColorPanel.BackgroundStyle.PaddingTop = 1;
            this.miterColorPanel.ContainerControlProcessDialogKey = true;
            this.miterColorPanel.DragDropSupport = true;
            this.miterColorPanel.Items.AddRange(new BaseItem[] { this.miterColorDropDown });
            this.miterColorPanel.LayoutOrientation = eOrientation.Vertical;
            this.miterColorPanel.LicenseKey = ItemPanelLicenseKey;
            resources.ApplyResources(this.miterColorPanel, "miterColorPanel");
            this.miterColorPanel.Name = "miterColorPanel";
            this.miterColorPanel.ResizeItemsToFit = false;
            // 
            // miterColorDropDown
            // 
            this.miterColorDropDown.ImageFixedSize = new Size(48, 16);
            this.miterColorDropDown.Name = "miterColorDropDown";
            (this.miterColorDropDown.ContainerControl as ItemPanel).Width = 70;
            (this.miterColorDropDown.ContainerControl as ItemPanel).Height = 24;
            // 
            // junctionGapTypeComboBox
            // 
            this.junctionGapTypeComboBox.DisplayMember = "Text";
            this.junctionGapTypeComboBox.DrawMode = DrawMode.OwnerDrawFixed;
            this.junctionGapTypeComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.junctionGapTypeComboBox.FormattingEnabled = true;
            resources.ApplyResources(this.junctionGapTypeComboBox, "junctionGapTypeComboBox");
            this.junctionGapTypeComboBox.Name = "junctionGapTypeComboBox";
            this.junctionGapTypeComboBox.SelectedIndexChanged += new System.EventHandler(this.junctionGapTypeComboBox_SelectedIndexChanged);
            // 
            // junctionGapLabel
            // 
            resources.ApplyResources(this.junctionGapLabel, "junctionGapLabel");
            this.junctionGapLabel.Name = "junctionGapLabel";
            // 
            // junctionGapAbsoluteTextBox
            // 
            resources.ApplyResources(this.junctionGapAbsoluteTextBox, "junctionGapAbsoluteTextBox");
            this.junctionGapAbsoluteTextBox.Name = "junctionGapAbsoluteTextBox";
            this.junctionGapAbsoluteTextBox.ValidationTest = LengthNumericTextBox.ValidationTests.None;
            // 
            // junctionGapRatioTextBox
            // 
            resources.ApplyResources(this.junctionGapRatioTextBox, "junctionGapRatioTextBox");
            this.junctionGapRatioTextBox.Name = "junctionGapRatioTextBox";
            this.junctionGapRatioTextBox.ValidationTest = NumericTextBox.ValidationTests.None;
            // 
            // junctionOverlapTextBox
            // 
            resources.ApplyResources(this.junctionOverlapTextBox, "junctionOverlapTextBox");
            this.junctionOverlapTextBox.Name = "junctionOverlapTextBox";
            // 
            // junctionOverlapLabel
            // 
            resources.ApplyResources(this.junctionOverlapLabel, "junctionOverlapLabel");
            this.junctionOverlapLabel.Name = "junctionOverlapLabel";
            // 
            // panelBendColorLabel
            // 
            resources.ApplyResources(this.panelBendColorLabel, "panelBendColorLabel");
            this.panelBendColorLabel.Name = "panelBendColorLabel";
            // 
            // panelBendColorPanel
            // 
            this.panelBendColorPanel.BackgroundStyle.BackColor = Color.White;
            this.panelBendColorPanel.BackgroundStyle.BorderBottomWidth = 1;
            this.panelBendColorPanel.BackgroundStyle.BorderColor = Color.FromArgb(127, 157, 185);
            this.panelBendColorPanel.BackgroundStyle.BorderLeftWidth = 1;
            this.panelBendColorPanel.BackgroundStyle.BorderRightWidth = 1;
            this.panelBendColorPanel.BackgroundStyle.BorderTopWidth = 1;
            this.panelBendColorPanel.BackgroundStyle.CornerType = eCornerType.Square;
            this.panelBendColorPanel.BackgroundStyle.PaddingBottom = 1;
            this.panelBendColorPanel.BackgroundStyle.PaddingLeft = 1;
            this.panelBendColorPanel.BackgroundStyle.PaddingRight = 1;
            this.panelBendColorPanel.BackgroundStyle.PaddingTop = 1;
            this.panelBendColorPanel.ContainerControlProcessDialogKey = true;
            this.panelBendColorPanel.DragDropSupport = true;
            this.panelBendColorPanel.Items.AddRange(new BaseItem[] { this.panelBendColorDropDown });
            this.panelBendColorPanel.LayoutOrientation = eOrientation.Vertical;
            this.panelBendColorPanel.LicenseKey = ItemPanelLicenseKey;
            resources.ApplyResources(this.panelBendColorPanel, "panelBendColorPanel");
            this.panelBendColorPanel.Name = "panelBendColorPanel";
            this.panelBendColorPanel.ResizeItemsToFit = false;
            // 
            // panelBendColorDropDown
            // 
            this.panelBendColorDropDown.ImageFixedSize = new Size(48, 16);
            this.panelBendColorDropDown.Name = "panelBendColorDropDown";
            (this.panelBendColorDropDown.ContainerControl as ItemPanel).Width = 70;
            (this.panelBendColorDropDown.ContainerControl as ItemPanel).Height = 24;
            // 
            // bendAnnotationsLabel
            // 
            resources.ApplyResources(this.bendAnnotationsLabel, "bendAnnotationsLabel");
            this.bendAnnotationsLabel.Name = "bendAnnotationsLabel";
            this.bendAnnotationsLabel.Click += new System.EventHandler(this.label1_Click);
            // 
            // bendAnnotationsComboBox
            // 
            this.bendAnnotationsComboBox.DisplayMember = "Text";
            this.bendAnnotationsComboBox.DrawMode = DrawMode.OwnerDrawFixed;
            this.bendAnnotationsComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.bendAnnotationsComboBox.FormattingEnabled = true;
            resources.ApplyResources(this.bendAnnotationsComboBox, "bendAnnotationsComboBox");
            this.bendAnnotationsComboBox.Name = "bendAnnotationsComboBox";
            // 
            // unfoldedTrimBendLinesToPartOutlineCheckBox
            // 
            resources.ApplyResources(this.unfoldedTrimBendLinesToPartOutlineCheckBox, "unfoldedTrimBendLinesToPartOutlineCheckBox");
            this.unfoldedTrimBendLinesToPartOutlineCheckBox.Name = "unfoldedTrimBendLinesToPartOutlineCheckBox";
            this.unfoldedTrimBendLinesToPartOutlineCheckBox.UseVisualStyleBackColor = true;
            this.unfoldedTrimBendLinesToPartOutlineCheckBox.CheckedChanged += new System.EventHandler(this.unfoldedTrimBendLinesToPartOutlineCheckBox_CheckedChanged);
            // 
            // SheetMetalOptionsControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.AutoValidate = AutoValidate.Disable;
            this.CategoryBackgroundImage = ((Image)(resources.GetObject("$this.CategoryBackgroundImage")));
            this.Controls.Add(this.miterColorLabel);
            this.Controls.Add(this.miterColorPanel);
            this.Controls.Add(this.formsLayerLineStylePanel);
            this.Controls.Add(this.bendDownLayerLineStylePanel);
            this.Controls.Add(this.bendUpLayerLineStylePanel);
            this.Controls.Add(this.gussetColorLabel);
            this.Controls.Add(this.gussetColorPanel);
            this.Controls.Add(this.bendAnnotationsComboBox);
            this.Controls.Add(this.hemColorLabel);
            this.Controls.Add(this.bendAnnotationsLabel);
            this.Controls.Add(this.hemColorPanel);
            this.Controls.Add(this.beadColorLabel);
            this.Controls.Add(this.beadColorPanel);
            this.Controls.Add(this.notchColorLabel);
            this.Controls.Add(this.notchColorPanel);
            this.Controls.Add(this.panelBendColorLabel);
            this.Controls.Add(this.panelBendColorPanel);
            this.Controls.Add(this.resetColorsButton);
            this.Controls.Add(this.formColorLabel);
            this.Controls.Add(this.joggleColorLabel);
            this.Controls.Add(this.hingeColorLabel);
            this.Controls.Add(this.tabColorLabel);
            this.Controls.Add(this.cornerReliefColorLabel);
            this.Controls.Add(this.edgeReliefColorLabel);
            this.Controls.Add(this.junctionColorLabel);
            this.Controls.Add(this.panelEx5);
            this.Controls.Add(this.panelEx4);
            this.Controls.Add(this.bendDimensionsLayerLabel);
            this.Controls.Add(this.overallDimensionsLayerLabel);
            this.Controls.Add(this.formsLayerLabel);
            this.Controls.Add(this.bendDownLayerLabel);
            this.Controls.Add(this.bendUpLayerLabel);
            this.Controls.Add(this.markersLayerLabel);
            this.Controls.Add(this.baseColorLabel);
            this.Controls.Add(this.formColorPanel);
            this.Controls.Add(this.hingeColorPanel);
            this.Controls.Add(this.bendDimensionsLayerColorPanel);
            this.Controls.Add(this.tabColorPanel);
            this.Controls.Add(this.overallDimensionLayerColorPanel);
            this.Controls.Add(this.joggleColorPanel);
            this.Controls.Add(this.formsLayerColorPanel);
            this.Controls.Add(this.markersLayerColorPanel);
            this.Controls.Add(this.cornerReliefColorPanel);
            this.Controls.Add(this.bendDownLayerColorPanel);
            this.Controls.Add(this.edgeReliefColorPanel);
            this.Controls.Add(this.bendUpLayerColorPanel);
            this.Controls.Add(this.junctionColorPanel);
            this.Controls.Add(this.baseColorPanel);
            this.Controls.Add(this.junctionGapAbsoluteTextBox);
            this.Controls.Add(this.splitFaceGapAbsoluteTextBox);
            this.Controls.Add(this.junctionGapTypeComboBox);
            this.Controls.Add(this.splitFaceGapTypeComboBox);
            this.Controls.Add(this.dxfRoundRadiusTypeComboBox);
            this.Controls.Add(this.junctionOverlapLabel);
            this.Controls.Add(this.junctionGapLabel);
            this.Controls.Add(this.splitFaceGapLabel);
            this.Controls.Add(this.junctionGapRatioTextBox);
            this.Controls.Add(this.splitFaceGapRatioTextBox);
            this.Controls.Add(this.dxfRoundRadiusRatioTextBox);
            this.Controls.Add(this.dxfRoundRadiusAbsoluteTextBox);
            this.Controls.Add(this.bendTableComboBox);
            this.Controls.Add(this.kFactorTypeComboBox);
            this.Controls.Add(this.bendRadiusValueTypeComboBox);
            this.Controls.Add(this.dxfRoundCornersCheckBox);
            this.Controls.Add(this.dxfRoundRadiusLabel);
            this.Controls.Add(this.unfoldedTrimBendLinesToPartOutlineCheckBox);
            this.Controls.Add(this.dxfExportBendExtentLinesCheckBox);
            this.Controls.Add(this.panelEx3);
            this.Controls.Add(this.panelEx2);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.bendRadiusAbsoluteTextBox);
            this.Controls.Add(this.bendRadiusRatioTextBox);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.kFactorLabel);
            this.Controls.Add(this.kFactorTextBox);
            this.Controls.Add(this.bendRadiusLabel);
            this.Controls.Add(this.bendTableLabel);
            this.Controls.Add(this.kFactorTypeLabel);
            this.Controls.Add(this.thicknessLabel);
            this.Controls.Add(this.junctionOverlapTextBox);
            this.Controls.Add(this.thicknessTextBox);
            this.Controls.Add(this.panelEx1);
            this.Name = "SheetMetalOptionsControl";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private PanelEx panelEx1;
        private Label thicknessLabel;
        private LengthNumericTextBox thicknessTextBox;
        private Label bendRadiusLabel;
        private Label kFactorLabel;
        private NumericTextBox kFactorTextBox;
        private Label bendReliefTypeLabel;
        private Label bendReliefWidthLabel;
        private Label bendReliefDepthLabel;
        private NumericTextBox ratioWidthTextBox;
        private ComboBoxEx bendReliefTypeComboBox;
        private NumericTextBox ratioDepthTextBox;
        private LengthNumericTextBox absoluteWidthTextBox;
        private LengthNumericTextBox absoluteDepthTextBox;
        private GroupBox groupBox1;
        private PanelEx panelEx2;
        private ErrorProvider errorProvider1;
        private Label dxfRoundRadiusLabel;
        private PanelEx panelEx3;
        private NumericTextBox dxfRoundRadiusRatioTextBox;
        private LengthNumericTextBox dxfRoundRadiusAbsoluteTextBox;
        private OblaLio.Controls.SCCheckBox dxfRoundCornersCheckBox;
        private ComboBoxEx dxfRoundRadiusTypeComboBox;
        private OblaLio.Controls.SCCheckBox dxfExportBendExtentLinesCheckBox;
        private ComboBoxEx bendReliefWidthTypeComboBox;
        private ComboBoxEx bendReliefDepthTypeComboBox;
        private ComboBoxEx splitFaceGapTypeComboBox;
        private Label splitFaceGapLabel;
        private NumericTextBox splitFaceGapRatioTextBox;
        private LengthNumericTextBox splitFaceGapAbsoluteTextBox;
        private ComboBoxEx bendRadiusValueTypeComboBox;
        private LengthNumericTextBox bendRadiusAbsoluteTextBox;
        private NumericTextBox bendRadiusRatioTextBox;
        private GroupBox groupBox3;
        private ComboBoxEx cornerReliefDepthTypeComboBox;
        private Label cornerReliefDepthLabel;
        private NumericTextBox cornerReliefDepthRatioTextBox;
        private LengthNumericTextBox cornerReliefDepthAbsoluteTextBox;
        private PanelEx panelEx4;
        private Label baseColorLabel;
        private ItemPanel baseColorPanel;
        private ColorPickerDropDown baseColorDropDown;
        private Label formColorLabel;
        private Label joggleColorLabel;
        private Label edgeReliefColorLabel;
        private Label junctionColorLabel;
        private Label cornerReliefColorLabel;
        private ItemPanel formColorPanel;
        private ColorPickerDropDown formColorDropDown;
        private ItemPanel joggleColorPanel;
        private ColorPickerDropDown joggleColorDropDown;
        private ItemPanel cornerReliefColorPanel;
        private ColorPickerDropDown cornerReliefColorDropDown;
        private ItemPanel edgeReliefColorPanel;
        private ColorPickerDropDown edgeReliefColorDropDown;
        private ItemPanel junctionColorPanel;
        private ColorPickerDropDown junctionColorDropDown;
        private Button resetColorsButton;
        private Label notchColorLabel;
        private ItemPanel notchColorPanel;
        private ColorPickerDropDown notchColorDropDown;
        private Label beadColorLabel;
        private ItemPanel beadColorPanel;
        private ColorPickerDropDown beadColorDropDown;
        private Label hemColorLabel;
        private ItemPanel hemColorPanel;
        private ColorPickerDropDown hemColorDropDown;
        private Label gussetColorLabel;
        private ItemPanel gussetColorPanel;
        private ColorPickerDropDown gussetColorDropDown;
        private ComboBoxEx kFactorTypeComboBox;
        private Label kFactorTypeLabel;
        private Label tabColorLabel;
        private ItemPanel tabColorPanel;
        private ColorPickerDropDown tabColorDropDown;
        private PanelEx panelEx5;
        private Label bendDownLayerLabel;
        private Label bendUpLayerLabel;
        private ItemPanel bendDownLayerColorPanel;
        private ColorPickerDropDown bendDownLayerColorDropDown;
        private ItemPanel bendUpLayerColorPanel;
        private ColorPickerDropDown bendUpLayerColorDropDown;
        private Label bendDimensionsLayerLabel;
        private Label overallDimensionsLayerLabel;
        private Label formsLayerLabel;
        private ItemPanel bendDimensionsLayerColorPanel;
        private ColorPickerDropDown bendDimensionsLayerColorDropDown;
        private ItemPanel overallDimensionLayerColorPanel;
        private ColorPickerDropDown overallDimensionsLayerColorDropDown;
        private ItemPanel formsLayerColorPanel;
        private ColorPickerDropDown formsLayerColorDropDown;
        private ItemPanel bendUpLayerLineStylePanel;
        private ItemPanel formsLayerLineStylePanel;
        private ItemPanel bendDownLayerLineStylePanel;
        private Label hingeColorLabel;
        private ItemPanel hingeColorPanel;
        private ColorPickerDropDown hingeColorDropDown;
        private ComboBoxEx bendTableComboBox;
        private Label bendTableLabel;
        private Label miterColorLabel;
        private ItemPanel miterColorPanel;
        private ColorPickerDropDown miterColorDropDown;
        private LengthNumericTextBox junctionGapAbsoluteTextBox;
        private ComboBoxEx junctionGapTypeComboBox;
        private Label junctionGapLabel;
        private NumericTextBox junctionGapRatioTextBox;
        private Label junctionOverlapLabel;
        private PercentNumericTextBox junctionOverlapTextBox;
        private Label cornerReliefTypeLabel;
        private ComboBoxEx cornerReliefTypeComboBox;
        private Label cornerReliefDefaultLabel2;
        private Label cornerReliefDefaultLabel1;
        private LengthNumericTextBox cornerReliefDefaultText2;
        private LengthNumericTextBox cornerReliefDefaultText1;
        private OblaLio.Controls.SCCheckBox corners2DCheckBox;
        private Label panelBendColorLabel;
        private ItemPanel panelBendColorPanel;
        private ColorPickerDropDown panelBendColorDropDown;
        private ComboBoxEx bendAnnotationsComboBox;
        private Label bendAnnotationsLabel;
        private OblaLio.Controls.SCCheckBox unfoldedTrimBendLinesToPartOutlineCheckBox;
        private Label markersLayerLabel;
        private ItemPanel markersLayerColorPanel;
        private ColorPickerDropDown markersLayerColorDropDown;
    }
}
