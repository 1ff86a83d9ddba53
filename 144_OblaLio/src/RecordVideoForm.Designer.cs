namespace OblaLio
{
    partial class RecordVideoForm
    {
        private System.ComponentModel.IContainer components;
        private DevComponents.DotNetBar.ButtonX startButtonX;
        private DevComponents.DotNetBar.Controls.ComboBoxEx codecsComboBoxEx;
        private DevComponents.DotNetBar.Controls.TextBoxX videoFilePathTextBoxX;
        private DevComponents.DotNetBar.Controls.ComboBoxEx pixelDepthComboBoxEx;
        private DevComponents.Editors.IntegerInput frameRateIntegerInput;
        private DevComponents.Editors.IntegerInput stopAfterIntegerInput;
        private OblaLio.Controls.SCCheckBoxX compressVideoCheckBoxX;
        private OblaLio.Controls.SCCheckBoxX journalCheckBoxX;
        private DevComponents.DotNetBar.Controls.TextBoxX journalFileTextBoxX;
        private DevComponents.DotNetBar.ButtonX videoFileButtonX;
        private DevComponents.DotNetBar.ButtonX journalFileButtonX;
        private System.Windows.Forms.Label pixelDepthLabelX;
        private System.Windows.Forms.Label frameRateLabelX;
        private System.Windows.Forms.Label filePathLabelX;
        private System.Windows.Forms.Label codecsLabelX;
        private System.Windows.Forms.StatusStrip statusStrip;
        private System.Windows.Forms.ToolStripStatusLabel outputFileToolStripStatusLabel;
        private OblaLio.Controls.SCCheckBoxX stopAfterCheckBoxX;
        private System.Windows.Forms.Label timeLabel;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RecordVideoForm));
            this.startButtonX = new DevComponents.DotNetBar.ButtonX();
            this.codecsComboBoxEx = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.videoFilePathTextBoxX = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.pixelDepthComboBoxEx = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.frameRateIntegerInput = new DevComponents.Editors.IntegerInput();
            this.stopAfterIntegerInput = new DevComponents.Editors.IntegerInput();
            this.compressVideoCheckBoxX = new OblaLio.Controls.SCCheckBoxX();
            this.stopAfterCheckBoxX = new OblaLio.Controls.SCCheckBoxX();
            this.journalCheckBoxX = new OblaLio.Controls.SCCheckBoxX();
            this.journalFileTextBoxX = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.videoFileButtonX = new DevComponents.DotNetBar.ButtonX();
            this.journalFileButtonX = new DevComponents.DotNetBar.ButtonX();
            this.pixelDepthLabelX = new System.Windows.Forms.Label();
            this.frameRateLabelX = new System.Windows.Forms.Label();
            this.filePathLabelX = new System.Windows.Forms.Label();
            this.codecsLabelX = new System.Windows.Forms.Label();
            this.statusStrip = new System.Windows.Forms.StatusStrip();
            this.outputFileToolStripStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.timeLabel = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.frameRateIntegerInput)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.stopAfterIntegerInput)).BeginInit();
            this.statusStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // startButtonX
            // 
            this.startButtonX.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.startButtonX.BackColor = System.Drawing.Color.Transparent;
            this.startButtonX.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            resources.ApplyResources(this.startButtonX, "startButtonX");
            this.startButtonX.HotTrackingStyle = DevComponents.DotNetBar.eHotTrackingStyle.Image;
            this.startButtonX.HoverImage = OblaLio.Properties.ImageResources.RedButtonUp64;
            this.startButtonX.Image = OblaLio.Properties.ImageResources.RedButton64;
            this.startButtonX.Name = "startButtonX";
            this.startButtonX.PressedImage = OblaLio.Properties.ImageResources.RedButtonDown64;
            this.startButtonX.Shape = new DevComponents.DotNetBar.EllipticalShapeDescriptor();
            this.startButtonX.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
            this.startButtonX.Click += new System.EventHandler(this.startButtonX_Click);
            this.startButtonX.Paint += new System.Windows.Forms.PaintEventHandler(this.startButtonX_Paint);
            // 
            // codecsComboBoxEx
            // 
            this.codecsComboBoxEx.DisplayMember = "Text";
            this.codecsComboBoxEx.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            resources.ApplyResources(this.codecsComboBoxEx, "codecsComboBoxEx");
            this.codecsComboBoxEx.FormattingEnabled = true;
            this.codecsComboBoxEx.Name = "codecsComboBoxEx";
            this.codecsComboBoxEx.Style = DevComponents.DotNetBar.eDotNetBarStyle.OfficeMobile2014;
            this.codecsComboBoxEx.SelectedIndexChanged += new System.EventHandler(this.codecsComboBoxEx_SelectedIndexChanged);
            // 
            // videoFilePathTextBoxX
            // 
            this.videoFilePathTextBoxX.Border.Class = "TextBoxBorder";
            this.videoFilePathTextBoxX.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.videoFilePathTextBoxX, "videoFilePathTextBoxX");
            this.videoFilePathTextBoxX.Name = "videoFilePathTextBoxX";
            this.videoFilePathTextBoxX.TextChanged += new System.EventHandler(this.filePathTextBoxX_TextChanged);
            // 
            // pixelDepthComboBoxEx
            // 
            this.pixelDepthComboBoxEx.DisplayMember = "Text";
            this.pixelDepthComboBoxEx.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.pixelDepthComboBoxEx.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.pixelDepthComboBoxEx, "pixelDepthComboBoxEx");
            this.pixelDepthComboBoxEx.FormattingEnabled = true;
            this.pixelDepthComboBoxEx.Name = "pixelDepthComboBoxEx";
            this.pixelDepthComboBoxEx.Style = DevComponents.DotNetBar.eDotNetBarStyle.OfficeMobile2014;
            this.pixelDepthComboBoxEx.SelectedIndexChanged += new System.EventHandler(this.codecsComboBoxEx_SelectedIndexChanged);
            // 
            // frameRateIntegerInput
            // 
            this.frameRateIntegerInput.BackgroundStyle.Class = "DateTimeInputBackground";
            this.frameRateIntegerInput.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.frameRateIntegerInput.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            resources.ApplyResources(this.frameRateIntegerInput, "frameRateIntegerInput");
            this.frameRateIntegerInput.MaxValue = 100;
            this.frameRateIntegerInput.MinValue = 1;
            this.frameRateIntegerInput.Name = "frameRateIntegerInput";
            this.frameRateIntegerInput.ShowUpDown = true;
            this.frameRateIntegerInput.Value = 1;
            // 
            // stopAfterIntegerInput
            // 
            this.stopAfterIntegerInput.BackgroundStyle.Class = "DateTimeInputBackground";
            this.stopAfterIntegerInput.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.stopAfterIntegerInput.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            resources.ApplyResources(this.stopAfterIntegerInput, "stopAfterIntegerInput");
            this.stopAfterIntegerInput.MaxValue = 6000;
            this.stopAfterIntegerInput.MinValue = 1;
            this.stopAfterIntegerInput.Name = "stopAfterIntegerInput";
            this.stopAfterIntegerInput.ShowUpDown = true;
            this.stopAfterIntegerInput.Value = 30;
            // 
            // compressVideoCheckBoxX
            // 
            resources.ApplyResources(this.compressVideoCheckBoxX, "compressVideoCheckBoxX");
            this.compressVideoCheckBoxX.BackColor = System.Drawing.SystemColors.Control;
            this.compressVideoCheckBoxX.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.compressVideoCheckBoxX.Name = "compressVideoCheckBoxX";
            this.compressVideoCheckBoxX.Style = DevComponents.DotNetBar.eDotNetBarStyle.OfficeMobile2014;
            // 
            // stopAfterCheckBoxX
            // 
            resources.ApplyResources(this.stopAfterCheckBoxX, "stopAfterCheckBoxX");
            this.stopAfterCheckBoxX.BackColor = System.Drawing.SystemColors.Control;
            this.stopAfterCheckBoxX.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.stopAfterCheckBoxX.Name = "stopAfterCheckBoxX";
            this.stopAfterCheckBoxX.Style = DevComponents.DotNetBar.eDotNetBarStyle.OfficeMobile2014;
            // 
            // journalCheckBoxX
            // 
            resources.ApplyResources(this.journalCheckBoxX, "journalCheckBoxX");
            this.journalCheckBoxX.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.journalCheckBoxX.Name = "journalCheckBoxX";
            this.journalCheckBoxX.Style = DevComponents.DotNetBar.eDotNetBarStyle.OfficeMobile2014;
            this.journalCheckBoxX.CheckedChanged += new System.EventHandler(this.journalCheckBoxX_CheckedChanged);
            // 
            // journalFileTextBoxX
            // 
            this.journalFileTextBoxX.Border.Class = "TextBoxBorder";
            this.journalFileTextBoxX.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.journalFileTextBoxX, "journalFileTextBoxX");
            this.journalFileTextBoxX.Name = "journalFileTextBoxX";
            this.journalFileTextBoxX.TextChanged += new System.EventHandler(this.journalPathTextBoxX_TextChanged);
            // 
            // videoFileButtonX
            // 
            this.videoFileButtonX.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.videoFileButtonX.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.videoFileButtonX.Image = OblaLio.Properties.ImageResources.FolderIcon;
            resources.ApplyResources(this.videoFileButtonX, "videoFileButtonX");
            this.videoFileButtonX.Name = "videoFileButtonX";
            this.videoFileButtonX.Style = DevComponents.DotNetBar.eDotNetBarStyle.OfficeMobile2014;
            this.videoFileButtonX.Click += new System.EventHandler(this.videoFileButtonX_Click);
            // 
            // journalFileButtonX
            // 
            this.journalFileButtonX.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.journalFileButtonX.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.journalFileButtonX.Image = OblaLio.Properties.ImageResources.FolderIcon;
            resources.ApplyResources(this.journalFileButtonX, "journalFileButtonX");
            this.journalFileButtonX.Name = "journalFileButtonX";
            this.journalFileButtonX.Style = DevComponents.DotNetBar.eDotNetBarStyle.OfficeMobile2014;
            this.journalFileButtonX.Click += new System.EventHandler(this.journalFileButtonX_Click);
            // 
            // pixelDepthLabelX
            // 
            resources.ApplyResources(this.pixelDepthLabelX, "pixelDepthLabelX");
            this.pixelDepthLabelX.Name = "pixelDepthLabelX";
            // 
            // frameRateLabelX
            // 
            resources.ApplyResources(this.frameRateLabelX, "frameRateLabelX");
            this.frameRateLabelX.Name = "frameRateLabelX";
            // 
            // filePathLabelX
            // 
            resources.ApplyResources(this.filePathLabelX, "filePathLabelX");
            this.filePathLabelX.Name = "filePathLabelX";
            // 
            // codecsLabelX
            // 
            resources.ApplyResources(this.codecsLabelX, "codecsLabelX");
            this.codecsLabelX.Name = "codecsLabelX";
            // 
            // statusStrip
            // 
            this.statusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.outputFileToolStripStatusLabel});
            resources.ApplyResources(this.statusStrip, "statusStrip");
            this.statusStrip.Name = "statusStrip";
            this.statusStrip.SizingGrip = false;
            // 
            // outputFileToolStripStatusLabel
            // 
            this.outputFileToolStripStatusLabel.ForeColor = System.Drawing.SystemColors.ControlText;
            this.outputFileToolStripStatusLabel.Name = "outputFileToolStripStatusLabel";
            resources.ApplyResources(this.outputFileToolStripStatusLabel, "outputFileToolStripStatusLabel");
            this.outputFileToolStripStatusLabel.Spring = true;
            // 
            // timeLabel
            // 
            resources.ApplyResources(this.timeLabel, "timeLabel");
            this.timeLabel.Name = "timeLabel";
            // 
            // RecordVideoForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.statusStrip);
            this.Controls.Add(this.codecsLabelX);
            this.Controls.Add(this.filePathLabelX);
            this.Controls.Add(this.timeLabel);
            this.Controls.Add(this.frameRateLabelX);
            this.Controls.Add(this.pixelDepthLabelX);
            this.Controls.Add(this.journalFileButtonX);
            this.Controls.Add(this.videoFileButtonX);
            this.Controls.Add(this.journalCheckBoxX);
            this.Controls.Add(this.compressVideoCheckBoxX);
            this.Controls.Add(this.frameRateIntegerInput);
            this.Controls.Add(this.journalFileTextBoxX);
            this.Controls.Add(this.videoFilePathTextBoxX);
            this.Controls.Add(this.pixelDepthComboBoxEx);
            this.Controls.Add(this.codecsComboBoxEx);
            this.Controls.Add(this.stopAfterCheckBoxX);
            this.Controls.Add(this.stopAfterIntegerInput);
            this.Controls.Add(this.startButtonX);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "RecordVideoForm";
            ((System.ComponentModel.ISupportInitialize)(this.frameRateIntegerInput)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.stopAfterIntegerInput)).EndInit();
            this.statusStrip.ResumeLayout(false);
            this.statusStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
