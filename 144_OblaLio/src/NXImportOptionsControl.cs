/*
 * Import options panel holding one check box whose text and layout come from resources; the box is
 * exposed so code outside the control can read or set it.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace OblaLio
{
    [ToolboxItem(false)]
    public class NXImportOptionsControl : BaseFileDialogPanelControl
    {
        private System.ComponentModel.IContainer components;
        private CheckBox importPartManufacturingInformationCheckbox;

        public NXImportOptionsControl()
        {
            // The check box does not exist until this runs.
            InitializeComponent();
        }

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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NXImportOptionsControl));
			this.importPartManufacturingInformationCheckbox = new System.Windows.Forms.CheckBox();
			this.SuspendLayout();
			// 
			// importPartManufacturingInformationCheckbox
			// 
			resources.ApplyResources(this.importPartManufacturingInformationCheckbox, "importPartManufacturingInformationCheckbox");
			this.importPartManufacturingInformationCheckbox.Name = "importPartManufacturingInformationCheckbox";
			this.importPartManufacturingInformationCheckbox.UseVisualStyleBackColor = true;
			// 
			// NXImportOptionsControl
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.importPartManufacturingInformationCheckbox);
			this.Name = "NXImportOptionsControl";
			this.ResumeLayout(false);
			this.PerformLayout();

        }

        /// <summary>
        /// Returns the same CheckBox instance that sits in Controls, so changes made through it
        /// show in the panel.
        /// </summary>
        public CheckBox ImportPartManufacturingInformationCheckbox => importPartManufacturingInformationCheckbox;

        #endregion
    }
}
