/*
 * Export options panel for a file dialog with a single button; InitializeComponent creates it and
 * applies its text and placement from the control's resources.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace OblaLio
{
    [ToolboxItem(false)]
    public class TGFExportOptionsControl : BaseFileDialogPanelControl
    {
        SaveFileDialogEx ParentDialog;

        private System.ComponentModel.IContainer components;
        private Button optionsButton;

        public TGFExportOptionsControl()
        {
            // optionsButton is null until this call creates it.
            InitializeComponent();
        }


        protected override void Dispose(bool disposing)
        {
            // Only explicit disposal releases the designer container; base.Dispose then disposes
            // the child controls.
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TGFExportOptionsControl));
            this.optionsButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // optionsButton
            // 
            resources.ApplyResources(this.optionsButton, "optionsButton");
            this.optionsButton.Name = "optionsButton";
            this.optionsButton.Tag = "shorttext";
            this.optionsButton.UseVisualStyleBackColor = true;
            // 
            // TGFExportOptionsControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.optionsButton);
            this.Name = "TGFExportOptionsControl";
            this.ResumeLayout(false);

        }
        #endregion
    }   // TGFExportOptionsControl
}   // namespace OblaLio
