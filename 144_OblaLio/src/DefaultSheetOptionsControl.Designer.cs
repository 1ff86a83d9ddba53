namespace OblaLio
{
    internal partial class DefaultSheetOptionsControl : global::OblaLio.BaseOptionsPanelControl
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

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DefaultSheetOptionsControl));
            this.carGridFontComboBox = new DevComponents.DotNetBar.ComboBoxItem();
            this.carGridColorDropDown = new DevComponents.DotNetBar.ColorPickerDropDown();
            this.defaultPaperSizeAndFormatPanel = new System.Windows.Forms.Panel();
            this.showSystemFormatsInUserInterfaceCheckButton = new OblaLio.Controls.SCCheckBoxX();
            this.externalFormatPanel = new System.Windows.Forms.Panel();
            this.useFormatRadioButton = new OblaLio.Controls.SCRadioButton();
            this.noFormatRadioButton = new OblaLio.Controls.SCRadioButton();
            this.formatNameBox = new System.Windows.Forms.TextBox();
            this.previewGroupBox = new System.Windows.Forms.GroupBox();
            this.previewPictureBox = new System.Windows.Forms.PictureBox();
            this.standardFormatListBox = new System.Windows.Forms.ListBox();
            this.browseButton = new System.Windows.Forms.Button();
            this.defaultFormatAndSheetPanel = new DevComponents.DotNetBar.PanelEx();
            this.sizeGroupBox = new System.Windows.Forms.GroupBox();
            this.label29 = new System.Windows.Forms.Label();
            this.label28 = new System.Windows.Forms.Label();
            this.customPaperHeightTextBox = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.customPaperWidthTextBox = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.customSizeRadioButton = new OblaLio.Controls.SCRadioButton();
            this.standardSizeRadioButton = new OblaLio.Controls.SCRadioButton();
            this.formatOrientationComboBox = new OblaLio.Controls.SCComboBoxEx();
            this.orientationLabel = new System.Windows.Forms.Label();
            this.formatSizeComboBox = new OblaLio.Controls.SCComboBoxEx();
            this.defaultPaperSizeAndFormatPanel.SuspendLayout();
            this.externalFormatPanel.SuspendLayout();
            this.previewGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.previewPictureBox)).BeginInit();
            this.sizeGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // carGridFontComboBox
            // 
            this.carGridFontComboBox.DropDownHeight = 106;
            this.carGridFontComboBox.Name = "carGridFontComboBox";
            // 
            // carGridColorDropDown
            // 
            this.carGridColorDropDown.ImageFixedSize = new System.Drawing.Size(48, 16);
            this.carGridColorDropDown.Name = "carGridColorDropDown";
            // 
            // defaultPaperSizeAndFormatPanel
            // 
            resources.ApplyResources(this.defaultPaperSizeAndFormatPanel, "defaultPaperSizeAndFormatPanel");
            this.defaultPaperSizeAndFormatPanel.Controls.Add(this.showSystemFormatsInUserInterfaceCheckButton);
            this.defaultPaperSizeAndFormatPanel.Controls.Add(this.externalFormatPanel);
            this.defaultPaperSizeAndFormatPanel.Controls.Add(this.defaultFormatAndSheetPanel);
            this.defaultPaperSizeAndFormatPanel.Controls.Add(this.sizeGroupBox);
            this.defaultPaperSizeAndFormatPanel.Name = "defaultPaperSizeAndFormatPanel";
            // 
            // showSystemFormatsInUserInterfaceCheckButton
            // 
            resources.ApplyResources(this.showSystemFormatsInUserInterfaceCheckButton, "showSystemFormatsInUserInterfaceCheckButton");
            // 
            // 
            // 
            this.showSystemFormatsInUserInterfaceCheckButton.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.showSystemFormatsInUserInterfaceCheckButton.Name = "showSystemFormatsInUserInterfaceCheckButton";
            this.showSystemFormatsInUserInterfaceCheckButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // externalFormatPanel
            // 
            resources.ApplyResources(this.externalFormatPanel, "externalFormatPanel");
            this.externalFormatPanel.Controls.Add(this.useFormatRadioButton);
            this.externalFormatPanel.Controls.Add(this.noFormatRadioButton);
            this.externalFormatPanel.Controls.Add(this.formatNameBox);
            this.externalFormatPanel.Controls.Add(this.previewGroupBox);
            this.externalFormatPanel.Controls.Add(this.standardFormatListBox);
            this.externalFormatPanel.Controls.Add(this.browseButton);
            this.externalFormatPanel.Name = "externalFormatPanel";
            // 
            // useFormatRadioButton
            // 
            resources.ApplyResources(this.useFormatRadioButton, "useFormatRadioButton");
            this.useFormatRadioButton.Name = "useFormatRadioButton";
            this.useFormatRadioButton.TabStop = true;
            this.useFormatRadioButton.UseVisualStyleBackColor = true;
            // 
            // noFormatRadioButton
            // 
            resources.ApplyResources(this.noFormatRadioButton, "noFormatRadioButton");
            this.noFormatRadioButton.Name = "noFormatRadioButton";
            this.noFormatRadioButton.TabStop = true;
            this.noFormatRadioButton.UseVisualStyleBackColor = true;
            // 
            // formatNameBox
            // 
            this.formatNameBox.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(this.formatNameBox, "formatNameBox");
            this.formatNameBox.Name = "formatNameBox";
            this.formatNameBox.ReadOnly = true;
            // 
            // previewGroupBox
            // 
            resources.ApplyResources(this.previewGroupBox, "previewGroupBox");
            this.previewGroupBox.Controls.Add(this.previewPictureBox);
            this.previewGroupBox.Name = "previewGroupBox";
            this.previewGroupBox.TabStop = false;
            // 
            // previewPictureBox
            // 
            resources.ApplyResources(this.previewPictureBox, "previewPictureBox");
            this.previewPictureBox.Name = "previewPictureBox";
            this.previewPictureBox.TabStop = false;
            // 
            // standardFormatListBox
            // 
            this.standardFormatListBox.FormattingEnabled = true;
            resources.ApplyResources(this.standardFormatListBox, "standardFormatListBox");
            this.standardFormatListBox.Name = "standardFormatListBox";
            // 
            // browseButton
            // 
            resources.ApplyResources(this.browseButton, "browseButton");
            this.browseButton.Name = "browseButton";
            this.browseButton.UseVisualStyleBackColor = true;
            // 
            // defaultFormatAndSheetPanel
            // 
            resources.ApplyResources(this.defaultFormatAndSheetPanel, "defaultFormatAndSheetPanel");
            // 
            // 
            // 
            this.defaultFormatAndSheetPanel.CanvasColor = System.Drawing.SystemColors.Control;
            this.defaultFormatAndSheetPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.defaultFormatAndSheetPanel.Name = "defaultFormatAndSheetPanel";
            // 
            // 
            // 
            this.defaultFormatAndSheetPanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.defaultFormatAndSheetPanel.Style.BackColor2.Color = System.Drawing.Color.FromArgb(((int)(((byte)(227)))), ((int)(((byte)(239)))), ((int)(((byte)(255)))));
            this.defaultFormatAndSheetPanel.Style.Border = DevComponents.DotNetBar.eBorderType.Etched;
            this.defaultFormatAndSheetPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.defaultFormatAndSheetPanel.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Bottom;
            this.defaultFormatAndSheetPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.defaultFormatAndSheetPanel.Style.GradientAngle = 90;
            // 
            // sizeGroupBox
            // 
            resources.ApplyResources(this.sizeGroupBox, "sizeGroupBox");
            this.sizeGroupBox.Controls.Add(this.label29);
            this.sizeGroupBox.Controls.Add(this.label28);
            this.sizeGroupBox.Controls.Add(this.customPaperHeightTextBox);
            this.sizeGroupBox.Controls.Add(this.customPaperWidthTextBox);
            this.sizeGroupBox.Controls.Add(this.customSizeRadioButton);
            this.sizeGroupBox.Controls.Add(this.standardSizeRadioButton);
            this.sizeGroupBox.Controls.Add(this.formatOrientationComboBox);
            this.sizeGroupBox.Controls.Add(this.orientationLabel);
            this.sizeGroupBox.Controls.Add(this.formatSizeComboBox);
            this.sizeGroupBox.Name = "sizeGroupBox";
            this.sizeGroupBox.TabStop = false;
            // 
            // label29
            // 
            resources.ApplyResources(this.label29, "label29");
            this.label29.Name = "label29";
            // 
            // label28
            // 
            resources.ApplyResources(this.label28, "label28");
            this.label28.Name = "label28";
            // 
            // customPaperHeightTextBox
            // 
            // 
            // 
            // 
            this.customPaperHeightTextBox.Border.Class = "TextBoxBorder";
            this.customPaperHeightTextBox.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.customPaperHeightTextBox, "customPaperHeightTextBox");
            this.customPaperHeightTextBox.Name = "customPaperHeightTextBox";
            // 
            // customPaperWidthTextBox
            // 
            // 
            // 
            // 
            this.customPaperWidthTextBox.Border.Class = "TextBoxBorder";
            this.customPaperWidthTextBox.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.customPaperWidthTextBox, "customPaperWidthTextBox");
            this.customPaperWidthTextBox.Name = "customPaperWidthTextBox";
            // 
            // customSizeRadioButton
            // 
            resources.ApplyResources(this.customSizeRadioButton, "customSizeRadioButton");
            this.customSizeRadioButton.Name = "customSizeRadioButton";
            this.customSizeRadioButton.TabStop = true;
            this.customSizeRadioButton.UseVisualStyleBackColor = true;
            // 
            // standardSizeRadioButton
            // 
            resources.ApplyResources(this.standardSizeRadioButton, "standardSizeRadioButton");
            this.standardSizeRadioButton.Name = "standardSizeRadioButton";
            this.standardSizeRadioButton.TabStop = true;
            this.standardSizeRadioButton.UseVisualStyleBackColor = true;
            // 
            // formatOrientationComboBox
            // 
            this.formatOrientationComboBox.DisplayMember = "Text";
            this.formatOrientationComboBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.formatOrientationComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.formatOrientationComboBox.FormattingEnabled = true;
            resources.ApplyResources(this.formatOrientationComboBox, "formatOrientationComboBox");
            this.formatOrientationComboBox.Name = "formatOrientationComboBox";
            // 
            // orientationLabel
            // 
            resources.ApplyResources(this.orientationLabel, "orientationLabel");
            this.orientationLabel.Name = "orientationLabel";
            // 
            // formatSizeComboBox
            // 
            this.formatSizeComboBox.DisplayMember = "Text";
            this.formatSizeComboBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.formatSizeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.formatSizeComboBox.FormattingEnabled = true;
            resources.ApplyResources(this.formatSizeComboBox, "formatSizeComboBox");
            this.formatSizeComboBox.Name = "formatSizeComboBox";
            // 
            // DefaultSheetOptionsControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.defaultPaperSizeAndFormatPanel);
            this.Name = "DefaultSheetOptionsControl";
            this.Load += new System.EventHandler(this.DefaultSheetOptionsControl_Load);
            this.Controls.SetChildIndex(this.defaultPaperSizeAndFormatPanel, 0);
            this.defaultPaperSizeAndFormatPanel.ResumeLayout(false);
            this.defaultPaperSizeAndFormatPanel.PerformLayout();
            this.externalFormatPanel.ResumeLayout(false);
            this.externalFormatPanel.PerformLayout();
            this.previewGroupBox.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.previewPictureBox)).EndInit();
            this.sizeGroupBox.ResumeLayout(false);
            this.sizeGroupBox.PerformLayout();
            this.ResumeLayout(false);

        }

        private DevComponents.DotNetBar.ComboBoxItem carGridFontComboBox;
        private DevComponents.DotNetBar.ColorPickerDropDown carGridColorDropDown;
        private System.Windows.Forms.Panel defaultPaperSizeAndFormatPanel;
        private System.Windows.Forms.Panel externalFormatPanel;
        private global::OblaLio.Controls.SCRadioButton useFormatRadioButton;
        private global::OblaLio.Controls.SCRadioButton noFormatRadioButton;
        private System.Windows.Forms.TextBox formatNameBox;
        private System.Windows.Forms.GroupBox previewGroupBox;
        private System.Windows.Forms.PictureBox previewPictureBox;
        private System.Windows.Forms.ListBox standardFormatListBox;
        private System.Windows.Forms.Button browseButton;
        private DevComponents.DotNetBar.PanelEx defaultFormatAndSheetPanel;
        private System.Windows.Forms.GroupBox sizeGroupBox;
        private System.Windows.Forms.Label label29;
        private System.Windows.Forms.Label label28;
        private DevComponents.DotNetBar.Controls.TextBoxX customPaperHeightTextBox;
        private DevComponents.DotNetBar.Controls.TextBoxX customPaperWidthTextBox;
        private global::OblaLio.Controls.SCRadioButton customSizeRadioButton;
        private global::OblaLio.Controls.SCRadioButton standardSizeRadioButton;
        private global::OblaLio.Controls.SCComboBoxEx formatOrientationComboBox;
        private System.Windows.Forms.Label orientationLabel;
        private global::OblaLio.Controls.SCComboBoxEx formatSizeComboBox;
        private global::OblaLio.Controls.SCCheckBoxX showSystemFormatsInUserInterfaceCheckButton;

    }
}
