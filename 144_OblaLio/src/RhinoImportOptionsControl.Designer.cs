namespace OblaLio
{
    [System.ComponentModel.ToolboxItem(false)]
    internal class RhinoImportOptionsControl : BaseFileDialogPanelControl
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button optionsButton;
        private System.Windows.Forms.CheckBox convertCheckBox;

        public RhinoImportOptionsControl()
        {
            InitializeComponent();
        }

        #region Component Designer generated code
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

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RhinoImportOptionsControl));
            this.optionsButton = new System.Windows.Forms.Button();
            this.convertCheckBox = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // optionsButton
            // 
            resources.ApplyResources(this.optionsButton, "optionsButton");
            this.optionsButton.Name = "optionsButton";
            this.optionsButton.Tag = "shorttext";
            this.optionsButton.UseVisualStyleBackColor = true;
            // 
            // convertCheckBox
            // 
            resources.ApplyResources(this.convertCheckBox, "convertCheckBox");
            this.convertCheckBox.Name = "convertCheckBox";
            this.convertCheckBox.UseVisualStyleBackColor = true;
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.convertCheckBox);
            this.Controls.Add(this.optionsButton);
            this.MinimumSize = new System.Drawing.Size(295, 33);
            this.Name = "RhinoImportOptionsControl";
            this.ResumeLayout(false);
        }
        #endregion
    }
}
