/*
 * Import options panel with a check box for part manufacturing information and an options button.
 * A click on the box stores its state in the PlmXml user settings. A save-user-settings event
 * makes Dialog refresh this control, and the Disposed handler detaches from that event.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;

namespace OblaLio
{
    [ToolboxItem(false)]
    public class PlmXmlImportOptionsControl : BaseFileDialogPanelControl
    {
        private System.ComponentModel.IContainer components;
        private CheckBox importPartManufacturingInformationCheckbox;
        private Button optionsButton;

        public PlmXmlImportOptionsControl()
        {
            InitializeComponent();
        }

        private void importPartManufacturingInformationCheckbox_Click(object sender, EventArgs e)
        {
            // Compares CheckState instead of reading Checked, so an Indeterminate box stores false
            // where Checked would read true.
            UserSettings.Default.FileSettings.PlmXml.ImportPmiData = importPartManufacturingInformationCheckbox.CheckState == CheckState.Checked;
        }

        private void OnSaveUserSettings(object sender, EventArgs e)
        {
            Dialog.RefreshControls(this);
        }

        private void PlmXmlImportOptionsControl_Disposed(object sender, EventArgs e)
        {
            // Removes the subscription so that saving settings no longer reaches this control
            // after it is disposed.
            MainForm.OnSaveUserSettings -= OnSaveUserSettings;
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PlmXmlImportOptionsControl));
            this.importPartManufacturingInformationCheckbox = new System.Windows.Forms.CheckBox();
            this.optionsButton = new System.Windows.Forms.Button();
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
            // PlmXmlImportOptionsControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.optionsButton);
            this.Controls.Add(this.importPartManufacturingInformationCheckbox);
            this.Name = "PlmXmlImportOptionsControl";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        public CheckBox ImportPartManufacturingInformationCheckbox => importPartManufacturingInformationCheckbox;

        #endregion
    }
}
