/*
 * Open-dialog panel that holds only an options button. When the main form raises
 * OnSaveUserSettings, it asks ParentDialog to refresh this panel. When disposed, it removes its
 * handler from that static event so the event no longer refers to it.
 */
#region Using directives

using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

#endregion

namespace OblaLio
{
    /// <summary>
    /// Custom ControlPanel for a OpenFileDialog.
    /// Do not localize any string settings in this file.
    /// </summary>
    [ToolboxItem(false)]
    internal class AmfImportOptionsControl : BaseFileDialogPanelControl
    {
        private OpenFileDialogEx ParentDialog;

        public AmfImportOptionsControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Runs whenever the main form saves user settings, so that the panel's layout follows the
        /// new settings.
        /// </summary>
        void OnSaveUserSettings(object sender, System.EventArgs e)
        {
            RefreshControls();
        }

        void AmfImportOptionsControl_Disposed(object sender, System.EventArgs e)
        {
            // MainForm.OnSaveUserSettings is static; removing the handler releases the disposed
            // panel from it.
            MainForm.OnSaveUserSettings -= OnSaveUserSettings;
        }

        void RefreshControls()
        {
            ParentDialog.RefreshControls(this);
        }

        #region Component Designer generated code

        private IContainer components;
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
            ComponentResourceManager resources = new ComponentResourceManager(typeof(AmfImportOptionsControl));
            this.optionsButton = new Button();
            this.SuspendLayout();
            // 
            // optionsButton
            // 
            resources.ApplyResources(this.optionsButton, "optionsButton");
            this.optionsButton.Name = "optionsButton";
            this.optionsButton.Tag = "shorttext";
            this.optionsButton.UseVisualStyleBackColor = true;
            // 
            // AmfImportOptionsControl
            // 
            this.Controls.Add(this.optionsButton);
            this.MinimumSize = new Size(302, 57);
            this.Name = "AmfImportOptionsControl";
            resources.ApplyResources(this, "$this");
            this.ResumeLayout(false);
        }

        #endregion
    }
}
