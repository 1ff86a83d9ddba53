/*
 * Declares the child controls of the TGF options panel and releases its component container on
 * disposal. InitializeComponent creates each control, applies localized text and layout from the
 * resource manager, puts the angle and deviation controls and five resolution radio buttons in one
 * group box and the four granularity radio buttons in another, and wires only the resolution
 * buttons' CheckedChanged events. Layout is suspended while controls are added and resumed once at
 * the end, and the numeric box is wrapped in BeginInit/EndInit so its range 1 to 10 and value 2
 * are applied together.
 */
namespace OblaLio
{
    partial class TGFFileOptionsControl
    {

        #region Methods

        /// <summary>
        /// Releases the components held by this control.
        /// </summary>
        /// <param name="disposing">true to release managed resources</param>
        protected override void Dispose(bool disposing)
        {
            // Only managed cleanup runs when disposing is true, and the null test is needed
            // because InitializeComponent never assigns components.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The base Control disposal also disposes the child controls added in
            // InitializeComponent.
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(TGFFileOptionsControl));
            this.resolutonGroupBox = new System.Windows.Forms.GroupBox();
            this.angleTextBox = new System.Windows.Forms.TextBox();
            this.deviationTextBox = new System.Windows.Forms.TextBox();
            this.angleSlider = new DevComponents.DotNetBar.Controls.Slider();
            this.deviationSlider = new DevComponents.DotNetBar.Controls.Slider();
            this.systemRadioButton = new OblaLio.Controls.SCRadioButton();
            this.customRadioButton = new OblaLio.Controls.SCRadioButton();
            this.fineRadioButton = new OblaLio.Controls.SCRadioButton();
            this.mediumRadioButton = new OblaLio.Controls.SCRadioButton();
            this.coarseRadioButton = new OblaLio.Controls.SCRadioButton();
            this.exportPanel = new DevComponents.DotNetBar.PanelEx();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.objectPerBodyRadioButton = new OblaLio.Controls.SCRadioButton();
            this.objectPerAssemblyRadioButton = new OblaLio.Controls.SCRadioButton();
            this.objectPerPartRadioButton = new OblaLio.Controls.SCRadioButton();
            this.objectPerDesignRadioButton = new OblaLio.Controls.SCRadioButton();
            this.aspectRatioNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.aspectRatioCheckBox = new OblaLio.Controls.SCCheckBox();
            this.edgeLenghtCheckBox = new OblaLio.Controls.SCCheckBox();
            this.maxEdgeLengthTextBox = new System.Windows.Forms.TextBox();
            this.extractFeatureEdgesCheckBox = new OblaLio.Controls.SCCheckBox();
            this.featureAngleLabel = new System.Windows.Forms.Label();
            this.featureAngleTextBox = new System.Windows.Forms.TextBox();
            this.resolutonGroupBox.SuspendLayout();
            this.groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.aspectRatioNumericUpDown)).BeginInit();
            this.SuspendLayout();
            // 
            // resolutonGroupBox
            // 
            this.resolutonGroupBox.Controls.Add(this.angleTextBox);
            this.resolutonGroupBox.Controls.Add(this.deviationTextBox);
            this.resolutonGroupBox.Controls.Add(this.angleSlider);
            this.resolutonGroupBox.Controls.Add(this.deviationSlider);
            this.resolutonGroupBox.Controls.Add(this.systemRadioButton);
            this.resolutonGroupBox.Controls.Add(this.customRadioButton);
            this.resolutonGroupBox.Controls.Add(this.fineRadioButton);
            this.resolutonGroupBox.Controls.Add(this.mediumRadioButton);
            this.resolutonGroupBox.Controls.Add(this.coarseRadioButton);
            resources.ApplyResources(this.resolutonGroupBox, "resolutonGroupBox");
            this.resolutonGroupBox.Name = "resolutonGroupBox";
            this.resolutonGroupBox.TabStop = false;
            // 
            // angleTextBox
            // 
            this.angleTextBox.AcceptsReturn = true;
            resources.ApplyResources(this.angleTextBox, "angleTextBox");
            this.angleTextBox.Name = "angleTextBox";
            // 
            // deviationTextBox
            // 
            this.deviationTextBox.AcceptsReturn = true;
            resources.ApplyResources(this.deviationTextBox, "deviationTextBox");
            this.deviationTextBox.Name = "deviationTextBox";
            // 
            // angleSlider
            // 
            this.angleSlider.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.angleSlider.LabelWidth = 65;
            resources.ApplyResources(this.angleSlider, "angleSlider");
            this.angleSlider.Name = "angleSlider";
            this.angleSlider.Value = 0;
            // 
            // deviationSlider
            // 
            this.deviationSlider.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.deviationSlider.LabelWidth = 65;
            resources.ApplyResources(this.deviationSlider, "deviationSlider");
            this.deviationSlider.Name = "deviationSlider";
            this.deviationSlider.Value = 0;
            // 
            // systemRadioButton
            // 
            resources.ApplyResources(this.systemRadioButton, "systemRadioButton");
            this.systemRadioButton.Name = "systemRadioButton";
            this.systemRadioButton.TabStop = true;
            this.systemRadioButton.UseVisualStyleBackColor = true;
            this.systemRadioButton.CheckedChanged += new System.EventHandler(this.systemRadioButton_CheckedChanged);
            // 
            // customRadioButton
            // 
            resources.ApplyResources(this.customRadioButton, "customRadioButton");
            this.customRadioButton.Name = "customRadioButton";
            this.customRadioButton.TabStop = true;
            this.customRadioButton.UseVisualStyleBackColor = true;
            this.customRadioButton.CheckedChanged += new System.EventHandler(this.customRadioButton_CheckedChanged);
            // 
            // fineRadioButton
            // 
            resources.ApplyResources(this.fineRadioButton, "fineRadioButton");
            this.fineRadioButton.Name = "fineRadioButton";
            this.fineRadioButton.TabStop = true;
            this.fineRadioButton.UseVisualStyleBackColor = true;
            this.fineRadioButton.CheckedChanged += new System.EventHandler(this.fineRadioButton_CheckedChanged);
            // 
            // mediumRadioButton
            // 
            resources.ApplyResources(this.mediumRadioButton, "mediumRadioButton");
            this.mediumRadioButton.Name = "mediumRadioButton";
            this.mediumRadioButton.TabStop = true;
            this.mediumRadioButton.UseVisualStyleBackColor = true;
            this.mediumRadioButton.CheckedChanged += new System.EventHandler(this.mediumRadioButton_CheckedChanged);
            // 
            // coarseRadioButton
            // 
            resources.ApplyResources(this.coarseRadioButton, "coarseRadioButton");
            this.coarseRadioButton.Name = "coarseRadioButton";
            this.coarseRadioButton.TabStop = true;
            this.coarseRadioButton.UseVisualStyleBackColor = true;
            this.coarseRadioButton.CheckedChanged += new System.EventHandler(this.coarseRadioButton_CheckedChanged);
            // 
            // exportPanel
            // 
            resources.ApplyResources(this.exportPanel, "exportPanel");
            this.exportPanel.CanvasColor = System.Drawing.SystemColors.Control;
            this.exportPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.exportPanel.DisabledBackColor = System.Drawing.Color.Empty;
            this.exportPanel.Name = "exportPanel";
            this.exportPanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.exportPanel.Style.BackColor2.Color = System.Drawing.Color.FromArgb(((int)(((byte)(227)))), ((int)(((byte)(239)))), ((int)(((byte)(255)))));
            this.exportPanel.Style.Border = DevComponents.DotNetBar.eBorderType.Etched;
            this.exportPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
            this.exportPanel.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Bottom;
            this.exportPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.exportPanel.Style.GradientAngle = 90;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.objectPerBodyRadioButton);
            this.groupBox3.Controls.Add(this.objectPerAssemblyRadioButton);
            this.groupBox3.Controls.Add(this.objectPerPartRadioButton);
            this.groupBox3.Controls.Add(this.objectPerDesignRadioButton);
            resources.ApplyResources(this.groupBox3, "groupBox3");
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.TabStop = false;
            // 
            // objectPerBodyRadioButton
            // 
            resources.ApplyResources(this.objectPerBodyRadioButton, "objectPerBodyRadioButton");
            this.objectPerBodyRadioButton.Name = "objectPerBodyRadioButton";
            this.objectPerBodyRadioButton.TabStop = true;
            this.objectPerBodyRadioButton.UseVisualStyleBackColor = true;
            // 
            // objectPerAssemblyRadioButton
            // 
            resources.ApplyResources(this.objectPerAssemblyRadioButton, "objectPerAssemblyRadioButton");
            this.objectPerAssemblyRadioButton.Name = "objectPerAssemblyRadioButton";
            this.objectPerAssemblyRadioButton.TabStop = true;
            this.objectPerAssemblyRadioButton.UseVisualStyleBackColor = true;
            // 
            // objectPerPartRadioButton
            // 
            resources.ApplyResources(this.objectPerPartRadioButton, "objectPerPartRadioButton");
            this.objectPerPartRadioButton.Name = "objectPerPartRadioButton";
            this.objectPerPartRadioButton.TabStop = true;
            this.objectPerPartRadioButton.UseVisualStyleBackColor = true;
            // 
            // objectPerDesignRadioButton
            // 
            resources.ApplyResources(this.objectPerDesignRadioButton, "objectPerDesignRadioButton");
            this.objectPerDesignRadioButton.Name = "objectPerDesignRadioButton";
            this.objectPerDesignRadioButton.TabStop = true;
            this.objectPerDesignRadioButton.UseVisualStyleBackColor = true;
            // 
            // aspectRatioNumericUpDown
            // 
            resources.ApplyResources(this.aspectRatioNumericUpDown, "aspectRatioNumericUpDown");
            this.aspectRatioNumericUpDown.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.aspectRatioNumericUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.aspectRatioNumericUpDown.Name = "aspectRatioNumericUpDown";
            this.aspectRatioNumericUpDown.Value = new decimal(new int[] {
            2,
            0,
            0,
            0});
            // 
            // aspectRatioCheckBox
            // 
            resources.ApplyResources(this.aspectRatioCheckBox, "aspectRatioCheckBox");
            this.aspectRatioCheckBox.Name = "aspectRatioCheckBox";
            this.aspectRatioCheckBox.UseVisualStyleBackColor = true;
            // 
            // edgeLenghtCheckBox
            // 
            resources.ApplyResources(this.edgeLenghtCheckBox, "edgeLenghtCheckBox");
            this.edgeLenghtCheckBox.Name = "edgeLenghtCheckBox";
            this.edgeLenghtCheckBox.UseVisualStyleBackColor = true;
            // 
            // maxEdgeLengthTextBox
            // 
            this.maxEdgeLengthTextBox.AcceptsReturn = true;
            resources.ApplyResources(this.maxEdgeLengthTextBox, "maxEdgeLengthTextBox");
            this.maxEdgeLengthTextBox.Name = "maxEdgeLengthTextBox";
            // 
            // extractFeatureEdgesCheckBox
            // 
            resources.ApplyResources(this.extractFeatureEdgesCheckBox, "extractFeatureEdgesCheckBox");
            this.extractFeatureEdgesCheckBox.Name = "extractFeatureEdgesCheckBox";
            this.extractFeatureEdgesCheckBox.UseVisualStyleBackColor = true;
            // 
            // featureAngleLabel
            // 
            resources.ApplyResources(this.featureAngleLabel, "featureAngleLabel");
            this.featureAngleLabel.Name = "featureAngleLabel";
            // 
            // featureAngleTextBox
            // 
            this.featureAngleTextBox.AcceptsReturn = true;
            resources.ApplyResources(this.featureAngleTextBox, "featureAngleTextBox");
            this.featureAngleTextBox.Name = "featureAngleTextBox";
            // 
            // TGFFileOptionsControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.maxEdgeLengthTextBox);
            this.Controls.Add(this.extractFeatureEdgesCheckBox);
            this.Controls.Add(this.featureAngleLabel);
            this.Controls.Add(this.featureAngleTextBox);
            this.Controls.Add(this.aspectRatioNumericUpDown);
            this.Controls.Add(this.edgeLenghtCheckBox);
            this.Controls.Add(this.aspectRatioCheckBox);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.exportPanel);
            this.Controls.Add(this.resolutonGroupBox);
            this.Name = "TGFFileOptionsControl";
            this.Controls.SetChildIndex(this.resolutonGroupBox, 0);
            this.Controls.SetChildIndex(this.exportPanel, 0);
            this.Controls.SetChildIndex(this.groupBox3, 0);
            this.Controls.SetChildIndex(this.aspectRatioCheckBox, 0);
            this.Controls.SetChildIndex(this.edgeLenghtCheckBox, 0);
            this.Controls.SetChildIndex(this.aspectRatioNumericUpDown, 0);
            this.Controls.SetChildIndex(this.maxEdgeLengthTextBox, 0);
            this.Controls.SetChildIndex(this.extractFeatureEdgesCheckBox, 0);
            this.Controls.SetChildIndex(this.featureAngleLabel, 0);
            this.Controls.SetChildIndex(this.featureAngleTextBox, 0);
            this.resolutonGroupBox.ResumeLayout(false);
            this.resolutonGroupBox.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.aspectRatioNumericUpDown)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        #endregion

        #region Private Fields

        /// <summary>
        /// Not assigned in InitializeComponent, so it stays null unless set elsewhere, which is why
        /// Dispose checks it.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.GroupBox resolutonGroupBox;
        /// <summary>
        /// Both sliders get a 0 to 10000 range in the constructor, and positions map linearly onto
        /// the angle and deviation bounds.
        /// </summary>
        private DevComponents.DotNetBar.Controls.Slider angleSlider;
        private DevComponents.DotNetBar.Controls.Slider deviationSlider;
        private OblaLio.Controls.SCRadioButton customRadioButton;
        private OblaLio.Controls.SCRadioButton fineRadioButton;
        private OblaLio.Controls.SCRadioButton mediumRadioButton;
        private OblaLio.Controls.SCRadioButton coarseRadioButton;
        private System.Windows.Forms.TextBox angleTextBox;
        private System.Windows.Forms.TextBox deviationTextBox;
        private DevComponents.DotNetBar.PanelEx exportPanel;
        private OblaLio.Controls.SCRadioButton systemRadioButton;
        /// <summary>
        /// Holds the four granularity radio buttons, which SaveChanges reads in a fixed order.
        /// </summary>
        private System.Windows.Forms.GroupBox groupBox3;
        private OblaLio.Controls.SCRadioButton objectPerAssemblyRadioButton;
        private OblaLio.Controls.SCRadioButton objectPerPartRadioButton;
        private OblaLio.Controls.SCRadioButton objectPerDesignRadioButton;
        private OblaLio.Controls.SCRadioButton objectPerBodyRadioButton;
        /// <summary>
        /// Shows the magnitude of the signed aspect ratio, clamped by SetAspectRatioText to the 1
        /// to 10 range set here.
        /// </summary>
        private System.Windows.Forms.NumericUpDown aspectRatioNumericUpDown;
        private OblaLio.Controls.SCCheckBox aspectRatioCheckBox;
        private OblaLio.Controls.SCCheckBox edgeLenghtCheckBox;
        private System.Windows.Forms.TextBox maxEdgeLengthTextBox;
        private OblaLio.Controls.SCCheckBox extractFeatureEdgesCheckBox;
        private System.Windows.Forms.Label featureAngleLabel;
        private System.Windows.Forms.TextBox featureAngleTextBox;
        #endregion
    }
}
