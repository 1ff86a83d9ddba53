namespace OblaLio
{
    [System.ComponentModel.ToolboxItem(false)]
    public class FeatherWeightImportOptionsPanel : BaseFileDialogPanelControl
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.CheckBox importFeatherWeightCheckbox;

        public FeatherWeightImportOptionsPanel()
        {
            InitializeComponent();
        }


        private void importFeatherWeightCheckbox_CheckedChanged(object sender, System.EventArgs e)
        {
            if (this.importFeatherWeightCheckbox.CheckState == System.Windows.Forms.CheckState.Checked)
            {
                foreach (System.Windows.Forms.Control control in Dialog.Panels)
                {
                    if (control.Name == "LightWeightImportOptionsPanel")
                    {
                        ((LightWeightImportOptionsPanel)control).ImportLightWeightCheckbox.Checked = false;
                    }
                    if (control.Name == "CatiaPartImportOptionsControl")
                    {
                        ((CatiaPartImportOptionsControl)control).ImportPartManufacturingInformationCheckbox.Checked = false;
                    }
                }
            }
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
            this.importFeatherWeightCheckbox = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // importFeatherWeightCheckbox
            // 
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FeatherWeightImportOptionsPanel));
            resources.ApplyResources(this.importFeatherWeightCheckbox, "importFeatherWeightCheckbox");
            this.importFeatherWeightCheckbox.Name = "importFeatherWeightCheckbox";
            this.importFeatherWeightCheckbox.UseVisualStyleBackColor = true;
            this.importFeatherWeightCheckbox.CheckedChanged += new System.EventHandler(this.importFeatherWeightCheckbox_CheckedChanged);
            // 
            // FeatherWeightImportOptionsPanel
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.importFeatherWeightCheckbox);
            this.Name = "FeatherWeightImportOptionsPanel";
            this.Click += new System.EventHandler(this.importFeatherWeightCheckbox_CheckedChanged);
            this.ResumeLayout(false);
        }

        #endregion

        public System.Windows.Forms.CheckBox ImportFeatherWeightCheckbox
        {
            get
            {
                return this.importFeatherWeightCheckbox;
            }
        }
    }
}
