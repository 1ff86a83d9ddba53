/*
 * Open-dialog panel with a checkbox that controls whether PDF import reads PMI data. A click
 * stores whether the box is checked in UserSettings.Default.FileSettings.Pdf.ImportPmiData. The
 * checkbox is exposed through a public property, so other code can set its state.
 */
#region Using directives

using System.ComponentModel;
using System.Windows.Forms;

#endregion

namespace OblaLio
{
    /// <summary>
    /// Custom ControlPanel for an OpenFileDialog.
    /// Do not localize any string settings in this file.
    /// </summary>
    [ToolboxItem(false)]
    public class PdfImportOptionsControl : BaseFileDialogPanelControl
    {
        public PdfImportOptionsControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Exposes the checkbox itself, so callers can set its state to match the stored setting.
        /// </summary>
        public CheckBox ImportPartManufacturingInformationCheckbox { get { return this.importPartManufacturingInformationCheckbox; } }

        private void importPartManufacturingInformationCheckbox_Click(object sender, System.EventArgs e)
        {
            // Only Checked counts as true; both Unchecked and Indeterminate store false.
            UserSettings.Default.FileSettings.Pdf.ImportPmiData = importPartManufacturingInformationCheckbox.CheckState == CheckState.Checked;
        }

        #region Component Designer generated code

        private IContainer components;
        private CheckBox importPartManufacturingInformationCheckbox;
        private Button optionsButton;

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
            ComponentResourceManager resources = new ComponentResourceManager(typeof(PdfImportOptionsControl));
            this.importPartManufacturingInformationCheckbox = new CheckBox();
            this.optionsButton = new Button();
            this.SuspendLayout();
            // 
            // importPartManufacturingInformationCheckbox
            // 
            resources.ApplyResources(this.importPartManufacturingInformationCheckbox, "importPartManufacturingInformationCheckbox");
            this.importPartManufacturingInformationCheckbox.Name = "importPartManufacturingInformationCheckbox";
            this.importPartManufacturingInformationCheckbox.UseVisualStyleBackColor = true;
            // 
            // optionsButton
            // 
            resources.ApplyResources(this.optionsButton, "optionsButton");
            this.optionsButton.Name = "optionsButton";
            this.optionsButton.Tag = "shorttext";
            this.optionsButton.UseVisualStyleBackColor = true;
            // 
            // PdfImportOptionsControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.optionsButton);
            this.Controls.Add(this.importPartManufacturingInformationCheckbox);
            this.Name = "PdfImportOptionsControl";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
