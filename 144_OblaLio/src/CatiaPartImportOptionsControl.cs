/*
 * Panel with one checkbox for importing part manufacturing information, which is handed to owning
 * code through a read-only property.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace OblaLio
{
    [ToolboxItem(false)]
    public class CatiaPartImportOptionsControl : BaseFileDialogPanelControl
    {
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.CheckBox importPartManufacturingInformationCheckbox;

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
            System.ComponentModel.ComponentResourceManager resources =
                new System.ComponentModel.ComponentResourceManager(
                    typeof (CatiaPartImportOptionsControl));
            this.importPartManufacturingInformationCheckbox = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // importPartManufacturingInformationCheckbox
            // 
            resources.ApplyResources(this.importPartManufacturingInformationCheckbox,
                "importPartManufacturingInformationCheckbox");
            this.importPartManufacturingInformationCheckbox.Name = "importPartManufacturingInformationCheckbox";
            this.importPartManufacturingInformationCheckbox.UseVisualStyleBackColor = true;
            // 
            // CatiaPartImportOptionsControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.importPartManufacturingInformationCheckbox);
            this.Name = "CatiaPartImportOptionsControl";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Do you want PMI information in your model?
        /// </summary>
        public CheckBox ImportPartManufacturingInformationCheckbox
        {
            // Returns the checkbox instance itself, so callers read or set Checked on the live
            // control shown in the panel.
            get { return this.importPartManufacturingInformationCheckbox; }
        }
    }
}
