/*
 * Import options panel with a single check box. InitializeComponent creates the box from the
 * control's resources and attaches importAsSurfacesCheckBox_CheckedChanged to it.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace OblaLio
{
    [ToolboxItem(false)]
    internal class IcemcfdImportOptionsControl : BaseFileDialogPanelControl
    {
        private System.ComponentModel.IContainer components;
        private CheckBox importAsSurfacesCheckBox;

        public IcemcfdImportOptionsControl()
        {
            // Must run first: it creates the check box and subscribes the handler.
            InitializeComponent();
        }

        /// <summary>
        /// Runs each time the box's checked state changes, through the subscription added in
        /// InitializeComponent.
        /// </summary>
        private void importAsSurfacesCheckBox_CheckedChanged(object sender, System.EventArgs e)
        {

        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(IcemcfdImportOptionsControl));
            this.importAsSurfacesCheckBox = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // importAsSurfacesCheckBox
            // 
            resources.ApplyResources(this.importAsSurfacesCheckBox, "importAsSurfacesCheckBox");
            this.importAsSurfacesCheckBox.Name = "importAsSurfacesCheckBox";
            this.importAsSurfacesCheckBox.UseVisualStyleBackColor = true;
            this.importAsSurfacesCheckBox.CheckedChanged += new System.EventHandler(this.importAsSurfacesCheckBox_CheckedChanged);
            // 
            // IcemcfdImportOptionsControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.importAsSurfacesCheckBox);
            this.Name = "IcemcfdImportOptionsControl";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
