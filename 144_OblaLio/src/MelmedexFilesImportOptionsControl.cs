/*
 * Open-dialog panel with no child controls. Its size and other layout come entirely from the
 * "$this" entries in its resources.
 */
using System.ComponentModel;
using System.Windows.Forms;
using OblaLio.TranslatorUtilities;

namespace OblaLio
{
    /// <summary>
    /// Custom ControlPanel for an OpenFileDialog.
    /// Do not localize any string settings in this file.
    /// </summary>
    [ToolboxItem(false)]
    public class MelmedexFilesImportOptionsControl : BaseFileDialogPanelControl
    {
        public MelmedexFilesImportOptionsControl()
        {
            InitializeComponent();
        }

        #region Component Designer generated code

        private IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The only setup is applying the "$this" resources and font-based scaling.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(MelmedexFilesImportOptionsControl));
            this.SuspendLayout();
            // 
            // MELMEDEXFilesImportOptionsControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Name = "MELMEDEXFilesImportOptionsControl";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
