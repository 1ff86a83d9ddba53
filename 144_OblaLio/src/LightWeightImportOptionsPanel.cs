using System.ComponentModel;
using System.Windows.Forms;

namespace OblaLio
{
    /// <summary>
    /// Import option panel of the file dialog: whether the file is imported as lightweight. It
    /// stores no setting of its own; callers read and set Checked through ImportLightWeightCheckbox
    /// (the feather-weight panel clears it when feather weight is chosen, as the two exclude each
    /// other).
    /// </summary>
    [ToolboxItem(false)]
    public class LightWeightImportOptionsPanel : BaseFileDialogPanelControl
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.CheckBox importLightWeightCheckbox;

        public LightWeightImportOptionsPanel()
        {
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

        private void InitializeComponent()
        {
            this.importLightWeightCheckbox = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // importLightWeightCheckbox
            // 
            this.importLightWeightCheckbox.AutoSize = true;
            this.importLightWeightCheckbox.Location = new System.Drawing.Point(3, 3);
            this.importLightWeightCheckbox.Name = "importLightWeightCheckbox";
            this.importLightWeightCheckbox.Text = "Import lightweight";
            this.importLightWeightCheckbox.UseVisualStyleBackColor = true;
            // 
            // LightWeightImportOptionsPanel
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.importLightWeightCheckbox);
            this.Name = "LightWeightImportOptionsPanel";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Is the file to be imported as lightweight?
        /// </summary>
        public CheckBox ImportLightWeightCheckbox
        {
            get { return this.importLightWeightCheckbox; }
        }
    }
}
