/*
 * A designer-built panel with two checkboxes, laid out and captioned from the control's resources.
 * Only the manufacturing-information checkbox is exposed, so callers can read or set it. The
 * quilts checkbox has no accessor here.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace OblaLio
{
    [ToolboxItem(false)]
    public class ProEngineerImportOptionsControl : BaseFileDialogPanelControl
    {
        private IContainer components;
        private CheckBox importQuiltsCheckBox;
        private CheckBox importPartManufacturingInformationCheckbox;

        public ProEngineerImportOptionsControl()
        {
            InitializeComponent();
        }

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
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ProEngineerImportOptionsControl));
            importQuiltsCheckBox = new CheckBox();
            importPartManufacturingInformationCheckbox = new CheckBox();
            SuspendLayout();
            resources.ApplyResources(importQuiltsCheckBox, "importQuiltsCheckBox");
            importQuiltsCheckBox.Name = "importQuiltsCheckBox";
            importQuiltsCheckBox.UseVisualStyleBackColor = true;
            resources.ApplyResources(importPartManufacturingInformationCheckbox, "importPartManufacturingInformationCheckbox");
            importPartManufacturingInformationCheckbox.Name = "importPartManufacturingInformationCheckbox";
            importPartManufacturingInformationCheckbox.UseVisualStyleBackColor = true;
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(importPartManufacturingInformationCheckbox);
            Controls.Add(importQuiltsCheckBox);
            Name = "ProEngineerImportOptionsControl";
            ResumeLayout(false);
            PerformLayout();
        }

        /// <summary>
        /// This returns the live control rather than its Checked value, so callers see its current
        /// state when they read it.
        /// </summary>
        public CheckBox ImportPartManufacturingInformationCheckbox
        {
            get { return importPartManufacturingInformationCheckbox; }
        }
    }
}
