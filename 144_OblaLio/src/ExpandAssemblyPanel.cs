/*
 * Import panel with one checkbox. Checking the box re-runs the dialog's selection handling so that
 * the new state applies to the file already selected.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace OblaLio
{
    /// <summary>
    /// Custom ControlPanel for a OpenFileDialog.
    /// Do not localize any string settings in this file.
    /// </summary>
    [ToolboxItem(false)]
    public class ExpandAssemblyPanel : BaseFileDialogPanelControl
    {
        /// <summary>
        /// Returning false lets the dialog hide this panel on import when it is not needed.
        /// </summary>
        public override bool AlwaysShowOnImport
        {
            get { return false; }
        }
        private void ExpandAssemblyCheckbox_CheckedChanged(object sender, System.EventArgs e)
        {
            // Runs only when the box becomes checked and the dialog has already handled a
            // selection. Unchecking does nothing here.
            if (ExpandAssemblyCheckbox.Checked && Dialog.SelectionChangedHit)
            {
                FileHelper.OnSelectionChanged(string.Empty, Dialog);
            }
        }

        #region Component Designer generated code

        private IContainer components;
        private CheckBox ExpandAssemblyCheckbox;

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
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ExpandAssemblyPanel));
            this.ExpandAssemblyCheckbox = new CheckBox();
            this.SuspendLayout();
            // 
            // ExpandAssemblyCheckbox
            // 
            resources.ApplyResources(this.ExpandAssemblyCheckbox, "ExpandAssemblyCheckbox");
            this.ExpandAssemblyCheckbox.Name = "ExpandAssemblyCheckbox";
            this.ExpandAssemblyCheckbox.UseVisualStyleBackColor = true;
            this.ExpandAssemblyCheckbox.CheckedChanged += new System.EventHandler(this.ExpandAssemblyCheckbox_CheckedChanged);
            // 
            // ExpandAssemblyPanel
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.ExpandAssemblyCheckbox);
            this.Name = "ExpandAssemblyPanel";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
