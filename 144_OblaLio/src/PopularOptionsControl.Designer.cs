using OblaLio.Controls;

namespace OblaLio
{
    partial class PopularOptionsControl
    {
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

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PopularOptionsControl));
            this.showMiniToolbarCheckBox = new SCCheckBoxX();
            this.panelEx2 = new DevComponents.DotNetBar.PanelEx();
            this.showSplashCheckBox = new SCCheckBoxX();
            this.showToolTipsCheckBox = new SCCheckBoxX();
            this.recalculateShadingButton = new System.Windows.Forms.Button();
            this.tessSurfaceTolerance = new System.Windows.Forms.TextBox();
            this.tessNormalTolerance = new System.Windows.Forms.TextBox();
            this.tessMaxEdgeLength = new System.Windows.Forms.TextBox();
            this.showKeyTipsCheckBox = new SCCheckBoxX();
            this.panelEx3 = new DevComponents.DotNetBar.PanelEx();
            this.imageQualityPerformanceLabel = new System.Windows.Forms.Label();
            this.qualityLevelComboBox = new OblaLio.PopularOptionsControl.QualityComboBox();
            this.setAsDefaultButton = new System.Windows.Forms.Button();
            this.defaultLevelLabel = new System.Windows.Forms.Label();
            this.showCursorHintsCheckBox = new SCCheckBoxX();
            this.cursorHintsTransparencySlider = new DevComponents.DotNetBar.Controls.Slider();
            this.panelEx4 = new DevComponents.DotNetBar.PanelEx();
            this.showWelcomeScreenCheckBox = new SCCheckBoxX();
            this.showStatusInViewCheckBox = new SCCheckBoxX();
            this.showRadialMenuCheckBox = new SCCheckBoxX();
            this.moveGizmoSizeSlider = new DevComponents.DotNetBar.Controls.Slider();
            this.antialiasLevelComboBox = new SCComboBoxEx();
            this.checkForUpdatesCheckBox = new SCCheckBoxX();
            this.panelEx5 = new DevComponents.DotNetBar.PanelEx();
            this.showRadialMenuOnLeftMouseCheckBox = new SCCheckBoxX();
            this.radialMenuDelayUnitsLabel = new System.Windows.Forms.Label();
            this.showRadialMenuRockerCheckBox = new SCCheckBoxX();
            this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
            this.radialMenuDelayUpDown = new System.Windows.Forms.NumericUpDown();
            this.antialiasLevelLabel = new System.Windows.Forms.Label();
            this.toolGuidePositionLabel = new System.Windows.Forms.Label();
            this.toolGuidePositionComboBox = new SCComboBoxEx();
            this.gridGuideGroupBox = new System.Windows.Forms.GroupBox();
            this.gridGuideSizeComboBox = new SCComboBoxEx();
            this.gridGuidePositionComboBox = new SCComboBoxEx();
            this.gridGuideSizeLabel = new System.Windows.Forms.Label();
            this.gridGuidePositionLabel = new System.Windows.Forms.Label();
            this.cursorHintsTransparencyLabel = new System.Windows.Forms.Label();
            this.moveGizmoSizeLabel = new System.Windows.Forms.Label();
            this.showViewOrientationCheckBoxX = new SCCheckBoxX();
            this.showStatusBarPopupsCheckBox = new SCCheckBoxX();
            this.showProgressPopupCheckBox = new SCCheckBoxX();
            this.SIPCheckbox = new SCCheckBoxX();
            this.showScrollBarsCheckBox = new SCCheckBoxX();
            this.surfaceToleranceLabel = new System.Windows.Forms.Label();
            this.normalToleranceLabel = new System.Windows.Forms.Label();
            this.maxEdgeLengthLabel = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radialMenuDelayUpDown)).BeginInit();
            this.gridGuideGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // showMiniToolbarCheckBox
            // 
            resources.ApplyResources(this.showMiniToolbarCheckBox, "showMiniToolbarCheckBox");
            this.showMiniToolbarCheckBox.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.showMiniToolbarCheckBox.Name = "showMiniToolbarCheckBox";
            // 
            // panelEx2
            // 
            resources.ApplyResources(this.panelEx2, "panelEx2");
            this.panelEx2.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelEx2.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.panelEx2.DisabledBackColor = System.Drawing.Color.Empty;
            this.panelEx2.Name = "panelEx2";
            this.panelEx2.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelEx2.Style.BackColor2.Color = System.Drawing.Color.FromArgb(((int)(((byte)(227)))), ((int)(((byte)(239)))), ((int)(((byte)(255)))));
            this.panelEx2.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEx2.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelEx2.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Bottom;
            this.panelEx2.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx2.Style.GradientAngle = 90;
            // 
            // showSplashCheckBox
            // 
            resources.ApplyResources(this.showSplashCheckBox, "showSplashCheckBox");
            this.showSplashCheckBox.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.showSplashCheckBox.Name = "showSplashCheckBox";
            // 
            // showToolTipsCheckBox
            // 
            resources.ApplyResources(this.showToolTipsCheckBox, "showToolTipsCheckBox");
            this.showToolTipsCheckBox.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.showToolTipsCheckBox.Name = "showToolTipsCheckBox";
            // 
            // recalculateShadingButton
            // 
            resources.ApplyResources(this.recalculateShadingButton, "recalculateShadingButton");
            this.recalculateShadingButton.Name = "recalculateShadingButton";
            this.recalculateShadingButton.UseVisualStyleBackColor = true;
            // 
            // tessSurfaceTolerance
            // 
            resources.ApplyResources(this.tessSurfaceTolerance, "tessSurfaceTolerance");
            this.tessSurfaceTolerance.Name = "tessSurfaceTolerance";
            // 
            // tessNormalTolerance
            // 
            resources.ApplyResources(this.tessNormalTolerance, "tessNormalTolerance");
            this.tessNormalTolerance.Name = "tessNormalTolerance";
            // 
            // tessMaxEdgeLength
            // 
            resources.ApplyResources(this.tessMaxEdgeLength, "tessMaxEdgeLength");
            this.tessMaxEdgeLength.Name = "tessMaxEdgeLength";
            // 
            // showKeyTipsCheckBox
            // 
            resources.ApplyResources(this.showKeyTipsCheckBox, "showKeyTipsCheckBox");
            this.showKeyTipsCheckBox.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.showKeyTipsCheckBox.Name = "showKeyTipsCheckBox";
            // 
            // panelEx3
            // 
            resources.ApplyResources(this.panelEx3, "panelEx3");
            this.panelEx3.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelEx3.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.panelEx3.DisabledBackColor = System.Drawing.Color.Empty;
            this.panelEx3.Name = "panelEx3";
            this.panelEx3.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelEx3.Style.BackColor2.Color = System.Drawing.Color.FromArgb(((int)(((byte)(227)))), ((int)(((byte)(239)))), ((int)(((byte)(255)))));
            this.panelEx3.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEx3.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelEx3.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Bottom;
            this.panelEx3.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx3.Style.GradientAngle = 90;
            // 
            // imageQualityPerformanceLabel
            // 
            resources.ApplyResources(this.imageQualityPerformanceLabel, "imageQualityPerformanceLabel");
            this.imageQualityPerformanceLabel.Name = "imageQualityPerformanceLabel";
            this.imageQualityPerformanceLabel.UseMnemonic = false;
            // 
            // qualityLevelComboBox
            // 
            this.qualityLevelComboBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.qualityLevelComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.qualityLevelComboBox, "qualityLevelComboBox");
            this.qualityLevelComboBox.FormattingEnabled = true;
            this.qualityLevelComboBox.Name = "qualityLevelComboBox";
            this.qualityLevelComboBox.SelectedIndexChanged += new System.EventHandler(this.qualityLevelComboBox_SelectedIndexChanged);
            this.qualityLevelComboBox.Format += new System.Windows.Forms.ListControlConvertEventHandler(this.qualityLevelComboBox_Format);
            // 
            // setAsDefaultButton
            // 
            resources.ApplyResources(this.setAsDefaultButton, "setAsDefaultButton");
            this.setAsDefaultButton.Name = "setAsDefaultButton";
            this.setAsDefaultButton.UseVisualStyleBackColor = true;
            this.setAsDefaultButton.Click += new System.EventHandler(this.setAsDefaultButton_Click);
            // 
            // defaultLevelLabel
            // 
            resources.ApplyResources(this.defaultLevelLabel, "defaultLevelLabel");
            this.defaultLevelLabel.Name = "defaultLevelLabel";
            this.defaultLevelLabel.UseMnemonic = false;
            // 
            // showCursorHintsCheckBox
            // 
            resources.ApplyResources(this.showCursorHintsCheckBox, "showCursorHintsCheckBox");
            this.showCursorHintsCheckBox.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.showCursorHintsCheckBox.Name = "showCursorHintsCheckBox";
            this.showCursorHintsCheckBox.CheckedChanged += new System.EventHandler(this.showCursorHintsCheckBox_CheckedChanged);
            // 
            // cursorHintsTransparencySlider
            // 
            this.cursorHintsTransparencySlider.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.cursorHintsTransparencySlider.LabelWidth = 1;
            resources.ApplyResources(this.cursorHintsTransparencySlider, "cursorHintsTransparencySlider");
            this.cursorHintsTransparencySlider.Name = "cursorHintsTransparencySlider";
            this.cursorHintsTransparencySlider.Value = 0;
            // 
            // panelEx4
            // 
            resources.ApplyResources(this.panelEx4, "panelEx4");
            this.panelEx4.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelEx4.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.panelEx4.DisabledBackColor = System.Drawing.Color.Empty;
            this.panelEx4.Name = "panelEx4";
            this.panelEx4.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelEx4.Style.BackColor2.Color = System.Drawing.Color.FromArgb(((int)(((byte)(227)))), ((int)(((byte)(239)))), ((int)(((byte)(255)))));
            this.panelEx4.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEx4.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelEx4.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Bottom;
            this.panelEx4.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx4.Style.GradientAngle = 90;
            // 
            // showWelcomeScreenCheckBox
            // 
            resources.ApplyResources(this.showWelcomeScreenCheckBox, "showWelcomeScreenCheckBox");
            this.showWelcomeScreenCheckBox.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.showWelcomeScreenCheckBox.Name = "showWelcomeScreenCheckBox";
            // 
            // showStatusInViewCheckBox
            // 
            resources.ApplyResources(this.showStatusInViewCheckBox, "showStatusInViewCheckBox");
            this.showStatusInViewCheckBox.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.showStatusInViewCheckBox.Name = "showStatusInViewCheckBox";
            // 
            // showRadialMenuCheckBox
            // 
            resources.ApplyResources(this.showRadialMenuCheckBox, "showRadialMenuCheckBox");
            this.showRadialMenuCheckBox.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.showRadialMenuCheckBox.Name = "showRadialMenuCheckBox";
            this.showRadialMenuCheckBox.CheckedChanged += new System.EventHandler(this.showRadialMenuCheckBox_CheckedChanged);
            // 
            // moveGizmoSizeSlider
            // 
            this.moveGizmoSizeSlider.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.moveGizmoSizeSlider.LabelWidth = 1;
            resources.ApplyResources(this.moveGizmoSizeSlider, "moveGizmoSizeSlider");
            this.moveGizmoSizeSlider.Maximum = 150;
            this.moveGizmoSizeSlider.Minimum = 70;
            this.moveGizmoSizeSlider.Name = "moveGizmoSizeSlider";
            this.moveGizmoSizeSlider.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.moveGizmoSizeSlider.TrackMarker = false;
            this.moveGizmoSizeSlider.Value = 110;
            // 
            // antialiasLevelComboBox
            // 
            this.antialiasLevelComboBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.antialiasLevelComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.antialiasLevelComboBox, "antialiasLevelComboBox");
            this.antialiasLevelComboBox.FormattingEnabled = true;
            this.antialiasLevelComboBox.Name = "antialiasLevelComboBox";
            this.antialiasLevelComboBox.SelectedIndexChanged += new System.EventHandler(this.antialiasLevelComboBox_SelectedIndexChanged);
            // 
            // checkForUpdatesCheckBox
            // 
            resources.ApplyResources(this.checkForUpdatesCheckBox, "checkForUpdatesCheckBox");
            this.checkForUpdatesCheckBox.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkForUpdatesCheckBox.Name = "checkForUpdatesCheckBox";
            // 
            // panelEx5
            // 
            resources.ApplyResources(this.panelEx5, "panelEx5");
            this.panelEx5.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelEx5.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.panelEx5.DisabledBackColor = System.Drawing.Color.Empty;
            this.panelEx5.Name = "panelEx5";
            this.panelEx5.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelEx5.Style.BackColor2.Color = System.Drawing.Color.FromArgb(((int)(((byte)(227)))), ((int)(((byte)(239)))), ((int)(((byte)(255)))));
            this.panelEx5.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEx5.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelEx5.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Bottom;
            this.panelEx5.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx5.Style.GradientAngle = 90;
            // 
            // showRadialMenuOnLeftMouseCheckBox
            // 
            resources.ApplyResources(this.showRadialMenuOnLeftMouseCheckBox, "showRadialMenuOnLeftMouseCheckBox");
            this.showRadialMenuOnLeftMouseCheckBox.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.showRadialMenuOnLeftMouseCheckBox.Name = "showRadialMenuOnLeftMouseCheckBox";
            // 
            // radialMenuDelayUnitsLabel
            // 
            resources.ApplyResources(this.radialMenuDelayUnitsLabel, "radialMenuDelayUnitsLabel");
            this.radialMenuDelayUnitsLabel.Name = "radialMenuDelayUnitsLabel";
            // 
            // showRadialMenuRockerCheckBox
            // 
            resources.ApplyResources(this.showRadialMenuRockerCheckBox, "showRadialMenuRockerCheckBox");
            this.showRadialMenuRockerCheckBox.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.showRadialMenuRockerCheckBox.Name = "showRadialMenuRockerCheckBox";
            // 
            // errorProvider1
            // 
            this.errorProvider1.ContainerControl = this;
            // 
            // radialMenuDelayUpDown
            // 
            this.radialMenuDelayUpDown.Increment = new decimal(new int[] {
            100,
            0,
            0,
            0});
            resources.ApplyResources(this.radialMenuDelayUpDown, "radialMenuDelayUpDown");
            this.radialMenuDelayUpDown.Maximum = new decimal(new int[] {
            5000,
            0,
            0,
            0});
            this.radialMenuDelayUpDown.Minimum = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.radialMenuDelayUpDown.Name = "radialMenuDelayUpDown";
            this.radialMenuDelayUpDown.Value = new decimal(new int[] {
            100,
            0,
            0,
            0});
            // 
            // antialiasLevelLabel
            // 
            resources.ApplyResources(this.antialiasLevelLabel, "antialiasLevelLabel");
            this.antialiasLevelLabel.Name = "antialiasLevelLabel";
            // 
            // toolGuidePositionLabel
            // 
            resources.ApplyResources(this.toolGuidePositionLabel, "toolGuidePositionLabel");
            this.toolGuidePositionLabel.Name = "toolGuidePositionLabel";
            // 
            // toolGuidePositionComboBox
            // 
            this.toolGuidePositionComboBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.toolGuidePositionComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.toolGuidePositionComboBox, "toolGuidePositionComboBox");
            this.toolGuidePositionComboBox.FormattingEnabled = true;
            this.toolGuidePositionComboBox.Name = "toolGuidePositionComboBox";
            // 
            // gridGuideGroupBox
            // 
            this.gridGuideGroupBox.Controls.Add(this.gridGuideSizeComboBox);
            this.gridGuideGroupBox.Controls.Add(this.gridGuidePositionComboBox);
            this.gridGuideGroupBox.Controls.Add(this.gridGuideSizeLabel);
            this.gridGuideGroupBox.Controls.Add(this.gridGuidePositionLabel);
            resources.ApplyResources(this.gridGuideGroupBox, "gridGuideGroupBox");
            this.gridGuideGroupBox.Name = "gridGuideGroupBox";
            this.gridGuideGroupBox.TabStop = false;
            // 
            // gridGuideSizeComboBox
            // 
            this.gridGuideSizeComboBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.gridGuideSizeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.gridGuideSizeComboBox, "gridGuideSizeComboBox");
            this.gridGuideSizeComboBox.FormattingEnabled = true;
            this.gridGuideSizeComboBox.Name = "gridGuideSizeComboBox";
            // 
            // gridGuidePositionComboBox
            // 
            this.gridGuidePositionComboBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.gridGuidePositionComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.gridGuidePositionComboBox, "gridGuidePositionComboBox");
            this.gridGuidePositionComboBox.FormattingEnabled = true;
            this.gridGuidePositionComboBox.Name = "gridGuidePositionComboBox";
            // 
            // gridGuideSizeLabel
            // 
            resources.ApplyResources(this.gridGuideSizeLabel, "gridGuideSizeLabel");
            this.gridGuideSizeLabel.Name = "gridGuideSizeLabel";
            // 
            // gridGuidePositionLabel
            // 
            resources.ApplyResources(this.gridGuidePositionLabel, "gridGuidePositionLabel");
            this.gridGuidePositionLabel.Name = "gridGuidePositionLabel";
            // 
            // cursorHintsTransparencyLabel
            // 
            resources.ApplyResources(this.cursorHintsTransparencyLabel, "cursorHintsTransparencyLabel");
            this.cursorHintsTransparencyLabel.Name = "cursorHintsTransparencyLabel";
            // 
            // moveGizmoSizeLabel
            // 
            resources.ApplyResources(this.moveGizmoSizeLabel, "moveGizmoSizeLabel");
            this.moveGizmoSizeLabel.Name = "moveGizmoSizeLabel";
            // 
            // showViewOrientationCheckBoxX
            // 
            resources.ApplyResources(this.showViewOrientationCheckBoxX, "showViewOrientationCheckBoxX");
            this.showViewOrientationCheckBoxX.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.showViewOrientationCheckBoxX.Name = "showViewOrientationCheckBoxX";
            // 
            // showStatusBarPopupsCheckBox
            // 
            resources.ApplyResources(this.showStatusBarPopupsCheckBox, "showStatusBarPopupsCheckBox");
            this.showStatusBarPopupsCheckBox.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.showStatusBarPopupsCheckBox.Name = "showStatusBarPopupsCheckBox";
            // 
            // showProgressPopupCheckBox
            // 
            resources.ApplyResources(this.showProgressPopupCheckBox, "showProgressPopupCheckBox");
            this.showProgressPopupCheckBox.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.showProgressPopupCheckBox.Name = "showProgressPopupCheckBox";
            // 
            // SIPCheckbox
            // 
            resources.ApplyResources(this.SIPCheckbox, "SIPCheckbox");
            this.SIPCheckbox.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.SIPCheckbox.Name = "SIPCheckbox";
            // 
            // showScrollBarsCheckBox
            // 
            resources.ApplyResources(this.showScrollBarsCheckBox, "showScrollBarsCheckBox");
            this.showScrollBarsCheckBox.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.showScrollBarsCheckBox.Name = "showScrollBarsCheckBox";
            // 
            // surfaceToleranceLabel
            // 
            resources.ApplyResources(this.surfaceToleranceLabel, "surfaceToleranceLabel");
            this.surfaceToleranceLabel.Name = "surfaceToleranceLabel";
            // 
            // normalToleranceLabel
            // 
            resources.ApplyResources(this.normalToleranceLabel, "normalToleranceLabel");
            this.normalToleranceLabel.Name = "normalToleranceLabel";
            // 
            // maxEdgeLengthLabel
            // 
            resources.ApplyResources(this.maxEdgeLengthLabel, "maxEdgeLengthLabel");
            this.maxEdgeLengthLabel.Name = "maxEdgeLengthLabel";
            // 
            // PopularOptionsControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.maxEdgeLengthLabel);
            this.Controls.Add(this.normalToleranceLabel);
            this.Controls.Add(this.surfaceToleranceLabel);
            this.Controls.Add(this.showScrollBarsCheckBox);
            this.Controls.Add(this.SIPCheckbox);
            this.Controls.Add(this.showProgressPopupCheckBox);
            this.Controls.Add(this.showViewOrientationCheckBoxX);
            this.Controls.Add(this.gridGuideGroupBox);
            this.Controls.Add(this.moveGizmoSizeLabel);
            this.Controls.Add(this.cursorHintsTransparencyLabel);
            this.Controls.Add(this.toolGuidePositionLabel);
            this.Controls.Add(this.toolGuidePositionComboBox);
            this.Controls.Add(this.antialiasLevelLabel);
            this.Controls.Add(this.radialMenuDelayUpDown);
            this.Controls.Add(this.radialMenuDelayUnitsLabel);
            this.Controls.Add(this.checkForUpdatesCheckBox);
            this.Controls.Add(this.antialiasLevelComboBox);
            this.Controls.Add(this.moveGizmoSizeSlider);
            this.Controls.Add(this.showRadialMenuRockerCheckBox);
            this.Controls.Add(this.showRadialMenuOnLeftMouseCheckBox);
            this.Controls.Add(this.showRadialMenuCheckBox);
            this.Controls.Add(this.showStatusBarPopupsCheckBox);
            this.Controls.Add(this.showStatusInViewCheckBox);
            this.Controls.Add(this.showWelcomeScreenCheckBox);
            this.Controls.Add(this.panelEx4);
            this.Controls.Add(this.cursorHintsTransparencySlider);
            this.Controls.Add(this.showCursorHintsCheckBox);
            this.Controls.Add(this.defaultLevelLabel);
            this.Controls.Add(this.showKeyTipsCheckBox);
            this.Controls.Add(this.qualityLevelComboBox);
            this.Controls.Add(this.tessMaxEdgeLength);
            this.Controls.Add(this.tessNormalTolerance);
            this.Controls.Add(this.tessSurfaceTolerance);
            this.Controls.Add(this.recalculateShadingButton);
            this.Controls.Add(this.setAsDefaultButton);
            this.Controls.Add(this.showMiniToolbarCheckBox);
            this.Controls.Add(this.panelEx3);
            this.Controls.Add(this.panelEx5);
            this.Controls.Add(this.panelEx2);
            this.Controls.Add(this.showSplashCheckBox);
            this.Controls.Add(this.showToolTipsCheckBox);
            this.Controls.Add(this.imageQualityPerformanceLabel);
            this.Name = "PopularOptionsControl";
            this.Controls.SetChildIndex(this.imageQualityPerformanceLabel, 0);
            this.Controls.SetChildIndex(this.showToolTipsCheckBox, 0);
            this.Controls.SetChildIndex(this.showSplashCheckBox, 0);
            this.Controls.SetChildIndex(this.panelEx2, 0);
            this.Controls.SetChildIndex(this.panelEx5, 0);
            this.Controls.SetChildIndex(this.panelEx3, 0);
            this.Controls.SetChildIndex(this.showMiniToolbarCheckBox, 0);
            this.Controls.SetChildIndex(this.setAsDefaultButton, 0);
            this.Controls.SetChildIndex(this.recalculateShadingButton, 0);
            this.Controls.SetChildIndex(this.qualityLevelComboBox, 0);
            this.Controls.SetChildIndex(this.showKeyTipsCheckBox, 0);
            this.Controls.SetChildIndex(this.defaultLevelLabel, 0);
            this.Controls.SetChildIndex(this.showCursorHintsCheckBox, 0);
            this.Controls.SetChildIndex(this.cursorHintsTransparencySlider, 0);
            this.Controls.SetChildIndex(this.panelEx4, 0);
            this.Controls.SetChildIndex(this.showWelcomeScreenCheckBox, 0);
            this.Controls.SetChildIndex(this.showStatusInViewCheckBox, 0);
            this.Controls.SetChildIndex(this.showStatusBarPopupsCheckBox, 0);
            this.Controls.SetChildIndex(this.showRadialMenuCheckBox, 0);
            this.Controls.SetChildIndex(this.showRadialMenuOnLeftMouseCheckBox, 0);
            this.Controls.SetChildIndex(this.showRadialMenuRockerCheckBox, 0);
            this.Controls.SetChildIndex(this.moveGizmoSizeSlider, 0);
            this.Controls.SetChildIndex(this.antialiasLevelComboBox, 0);
            this.Controls.SetChildIndex(this.checkForUpdatesCheckBox, 0);
            this.Controls.SetChildIndex(this.radialMenuDelayUnitsLabel, 0);
            this.Controls.SetChildIndex(this.radialMenuDelayUpDown, 0);
            this.Controls.SetChildIndex(this.antialiasLevelLabel, 0);
            this.Controls.SetChildIndex(this.toolGuidePositionComboBox, 0);
            this.Controls.SetChildIndex(this.toolGuidePositionLabel, 0);
            this.Controls.SetChildIndex(this.cursorHintsTransparencyLabel, 0);
            this.Controls.SetChildIndex(this.moveGizmoSizeLabel, 0);
            this.Controls.SetChildIndex(this.gridGuideGroupBox, 0);
            this.Controls.SetChildIndex(this.showViewOrientationCheckBoxX, 0);
            this.Controls.SetChildIndex(this.showProgressPopupCheckBox, 0);
            this.Controls.SetChildIndex(this.SIPCheckbox, 0);
            this.Controls.SetChildIndex(this.showScrollBarsCheckBox, 0);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radialMenuDelayUpDown)).EndInit();
            this.gridGuideGroupBox.ResumeLayout(false);
            this.gridGuideGroupBox.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private SCCheckBoxX showMiniToolbarCheckBox;
        private DevComponents.DotNetBar.PanelEx panelEx2;
        private SCCheckBoxX showSplashCheckBox;
        private SCCheckBoxX showToolTipsCheckBox;
        private System.Windows.Forms.Button recalculateShadingButton;
        private System.Windows.Forms.TextBox tessSurfaceTolerance;
        private System.Windows.Forms.TextBox tessNormalTolerance;
        private System.Windows.Forms.TextBox tessMaxEdgeLength;
        private SCCheckBoxX showKeyTipsCheckBox;
        private DevComponents.DotNetBar.PanelEx panelEx3;
        private System.Windows.Forms.Label imageQualityPerformanceLabel;
        private QualityComboBox qualityLevelComboBox;
        private System.Windows.Forms.Button setAsDefaultButton;
        private System.Windows.Forms.Label defaultLevelLabel;
        private SCCheckBoxX showCursorHintsCheckBox;
        private DevComponents.DotNetBar.Controls.Slider cursorHintsTransparencySlider;
        private DevComponents.DotNetBar.PanelEx panelEx4;
        private SCCheckBoxX showWelcomeScreenCheckBox;
        private SCCheckBoxX showStatusInViewCheckBox;
        private SCCheckBoxX showRadialMenuCheckBox;
        private DevComponents.DotNetBar.Controls.Slider moveGizmoSizeSlider;
        private SCComboBoxEx antialiasLevelComboBox;
        private SCCheckBoxX checkForUpdatesCheckBox;
        private DevComponents.DotNetBar.PanelEx panelEx5;
        private SCCheckBoxX showRadialMenuOnLeftMouseCheckBox;
        private System.Windows.Forms.Label radialMenuDelayUnitsLabel;
        private SCCheckBoxX showRadialMenuRockerCheckBox;
        private System.Windows.Forms.ErrorProvider errorProvider1;
        private System.Windows.Forms.NumericUpDown radialMenuDelayUpDown;
        private System.Windows.Forms.Label antialiasLevelLabel;
        private System.Windows.Forms.Label toolGuidePositionLabel;
        private SCComboBoxEx toolGuidePositionComboBox;
        private System.Windows.Forms.GroupBox gridGuideGroupBox;
        private System.Windows.Forms.Label gridGuideSizeLabel;
        private System.Windows.Forms.Label gridGuidePositionLabel;
        private SCComboBoxEx gridGuidePositionComboBox;
        private SCComboBoxEx gridGuideSizeComboBox;
        private System.Windows.Forms.Label cursorHintsTransparencyLabel;
        private System.Windows.Forms.Label moveGizmoSizeLabel;
        private SCCheckBoxX showViewOrientationCheckBoxX;
        private SCCheckBoxX showStatusBarPopupsCheckBox;
        private SCCheckBoxX showProgressPopupCheckBox;
        private SCCheckBoxX SIPCheckbox;
        private SCCheckBoxX showScrollBarsCheckBox;
        private System.Windows.Forms.Label maxEdgeLengthLabel;
        private System.Windows.Forms.Label normalToleranceLabel;
        private System.Windows.Forms.Label surfaceToleranceLabel;
    }
}
