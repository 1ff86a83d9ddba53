namespace OblaLio
{
    [System.ComponentModel.ToolboxItem(false)]
    public class RawImportOptionsPanel : BaseFileDialogPanelControl
    {
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.CheckBox improveImportedDataCheckbox;

        public RawImportOptionsPanel()
        {
            InitializeComponent();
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

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.improveImportedDataCheckbox = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // improveImportedDataCheckbox
            // 
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RawImportOptionsPanel));
            resources.ApplyResources(this.improveImportedDataCheckbox, "improveImportedDataCheckbox");
            this.improveImportedDataCheckbox.Name = "improveImportedDataCheckbox";
            this.improveImportedDataCheckbox.UseVisualStyleBackColor = true;
            // 
            // RawImportOptionsPanel
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.improveImportedDataCheckbox);
            this.Name = "RawImportOptionsPanel";
            this.ResumeLayout(false);
        }        
        #endregion       
    }
}
