/*
 * Shows import options for ACIS files as a panel inside a file dialog. On load it binds its two
 * checkboxes and the delimiter text box to the ACIS import settings in UserSettings, so edits go
 * straight to those settings. It keeps the name-splitting controls enabled only while conversion
 * to components is checked. Each change of that checkbox also asks the parent dialog to refresh
 * this panel.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;


namespace OblaLio
{
    #region Import Fileters

    [ToolboxItem(false)]
    internal class AcisImportControl : BaseFileDialogPanelControl
    {
        OpenFileDialogEx ParentDialog;

        public AcisImportControl()
        {
            InitializeComponent();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // Design mode stops here, so the designer never binds to UserSettings or rewrites the
            // caption.
            if (DesignMode)
                return;

            // The third argument names the property on the ACIS settings object and must match it
            // exactly; each binding carries values both ways between control and setting.
            this.convertToComponentsCheckBox.DataBindings.Add("Checked", UserSettings.Default.FileSettings.Acis, "ImportConvertBodiesToComponents");
            this.splitBodyNameCheckBox.DataBindings.Add("Checked", UserSettings.Default.FileSettings.Acis, "ImportSplitBodyName");
            this.bodyNameDelimiterTextBox.DataBindings.Add("Text", UserSettings.Default.FileSettings.Acis, "ImportSplitBodyNameDelimiters");

            FormHelper.PositionControlToRight(this.splitBodyNameCheckBox, this.bodyNameDelimiterTextBox, 5);

            // Runs after the bindings so the enabled state follows the loaded setting, not the
            // designer default.
            EnableControls();

            UICommands.UICommandManager.Instance.SetUICommand(this.optionsButton, "ShowFileOptions");

            this.convertToComponentsCheckBox.Text = License.Instance.RenameForOEM(this.convertToComponentsCheckBox.Text);

            this.convertToComponentsCheckBox.Text = OEMConfig.Instance.AdjustProductName(this.convertToComponentsCheckBox.Text, true, false);
        }

        void EnableControls()
        {
            bool convert = this.convertToComponentsCheckBox.Checked;
            this.splitBodyNameCheckBox.Enabled = convert;
            this.bodyNameDelimiterTextBox.Enabled = convert;
        }

        private void convertToComponentsCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            EnableControls();

            // ParentDialog may still be null here, and the null-conditional call then skips the
            // refresh.
            this.ParentDialog?.RefreshControls(this);
        }

        private void SettingsChanged(object sender, PropertyChangedEventArgs e)
        {
            this.ParentDialog.RefreshControls(this);
        }


        #region Windows Form Designer generated code
        private System.ComponentModel.IContainer components = null;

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
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(AcisImportControl));
            this.convertToComponentsCheckBox = new System.Windows.Forms.CheckBox();
            this.bodyNameDelimiterTextBox = new System.Windows.Forms.TextBox();
            this.splitBodyNameCheckBox = new System.Windows.Forms.CheckBox();
            this.optionsButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // convertToComponentsCheckBox
            // 
            resources.ApplyResources(this.convertToComponentsCheckBox, "convertToComponentsCheckBox");
            this.convertToComponentsCheckBox.Name = "convertToComponentsCheckBox";
            this.convertToComponentsCheckBox.UseVisualStyleBackColor = true;
            this.convertToComponentsCheckBox.CheckedChanged += new System.EventHandler(this.convertToComponentsCheckBox_CheckedChanged);
            // 
            // bodyNameDelimiterTextBox
            // 
            resources.ApplyResources(this.bodyNameDelimiterTextBox, "bodyNameDelimiterTextBox");
            this.bodyNameDelimiterTextBox.Name = "bodyNameDelimiterTextBox";
            // 
            // splitBodyNameCheckBox
            // 
            resources.ApplyResources(this.splitBodyNameCheckBox, "splitBodyNameCheckBox");
            this.splitBodyNameCheckBox.Name = "splitBodyNameCheckBox";
            this.splitBodyNameCheckBox.UseVisualStyleBackColor = true;
            // 
            // optionsButton
            // 
            resources.ApplyResources(this.optionsButton, "optionsButton");
            this.optionsButton.Name = "optionsButton";
            this.optionsButton.Tag = "shorttext";
            this.optionsButton.UseVisualStyleBackColor = true;
            // 
            // AcisImportControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.optionsButton);
            this.Controls.Add(this.bodyNameDelimiterTextBox);
            this.Controls.Add(this.convertToComponentsCheckBox);
            this.Controls.Add(this.splitBodyNameCheckBox);
            this.MinimumSize = new System.Drawing.Size(240, 33);
            this.Name = "AcisImportControl";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        private System.Windows.Forms.CheckBox convertToComponentsCheckBox;
        private System.Windows.Forms.TextBox bodyNameDelimiterTextBox;
        private System.Windows.Forms.CheckBox splitBodyNameCheckBox;
        private System.Windows.Forms.Button optionsButton;

        #endregion

    }

    #endregion

}
