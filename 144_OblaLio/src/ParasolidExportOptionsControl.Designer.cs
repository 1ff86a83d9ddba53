namespace OblaLio
{
    [System.ComponentModel.ToolboxItem(false)]
    internal class ParasolidExportOptionsControl : BaseFileDialogPanelControl
    {
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox versionComboBox;
        private System.Windows.Forms.Button optionsButton;

        public ParasolidExportOptionsControl()
        {
            InitializeComponent();
        }

        private void versionComboBox_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            UserSettings.Default.FileSettings.Parasolid.ExportVersion = (ParasolidVersion)(versionComboBox.SelectedIndex + 12);
        }

        private void SettingsChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            versionComboBox.SelectedItem = UserSettings.Default.FileSettings.Parasolid.ExportVersion.ToString();
        }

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ParasolidExportOptionsControl));
            this.label1 = new System.Windows.Forms.Label();
            this.versionComboBox = new System.Windows.Forms.ComboBox();
            this.optionsButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // versionComboBox
            // 
            this.versionComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.versionComboBox.FormattingEnabled = true;
            resources.ApplyResources(this.versionComboBox, "versionComboBox");
            this.versionComboBox.Name = "versionComboBox";
            // 
            // optionsButton
            // 
            resources.ApplyResources(this.optionsButton, "optionsButton");
            this.optionsButton.Name = "optionsButton";
            this.optionsButton.Tag = "shorttext";
            this.optionsButton.UseVisualStyleBackColor = true;
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.label1);
            this.Controls.Add(this.versionComboBox);
            this.Controls.Add(this.optionsButton);
            this.MinimumSize = new System.Drawing.Size(393, 39);
            this.Name = "ParasolidExportOptionsControl";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
