/*
 * A file dialog panel with no controls of its own that passes the dialog to the base panel and
 * adds the Osdm file type filters.
 */
using System.Drawing;
using System.ComponentModel;

namespace OblaLio
{
    [ToolboxItem(false)]
    public class OSDMImportOptionsControl : BaseFileDialogPanelControl
    {
        private System.ComponentModel.IContainer components;

        public OSDMImportOptionsControl(OpenFileDialogEx dialog)
            : base(dialog)
        {
            InitializeComponent();

            AddFilters(FileTypes.Osdm);
        }

        protected override void Dispose(bool disposing)
        {
            // components is not assigned anywhere in this class, so the null check keeps Dispose
            // from touching null.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OSDMImportOptionsControl));
            this.SuspendLayout();
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "OSDMImportOptionsControl";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
