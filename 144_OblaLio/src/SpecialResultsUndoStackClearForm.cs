/*
 * Shows a message from resources with a "do not show again" checkbox and one OK button; only
 * closing through OK saves the checkbox choice to user settings.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace OblaLio
{
    public class SpecialResultsUndoStackClearForm : UIBaseForm
    {
        private CheckBox doNotShowAgainCheckBox;
        private Button okButton;
        private Label messageLabel;

        public SpecialResultsUndoStackClearForm()
        {
            this.InitializeComponent();
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            // A checked box saves false, turning this message off.
            UserSettings.Default.ShowDiscoveryUndoStackClearedMessage = !this.doNotShowAgainCheckBox.Checked;
            this.Close();
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(SpecialResultsUndoStackClearForm));
            this.doNotShowAgainCheckBox = new System.Windows.Forms.CheckBox();
            this.okButton = new System.Windows.Forms.Button();
            this.messageLabel = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // doNotShowAgainCheckBox
            // 
            resources.ApplyResources(this.doNotShowAgainCheckBox, "doNotShowAgainCheckBox");
            this.doNotShowAgainCheckBox.Name = "doNotShowAgainCheckBox";
            this.doNotShowAgainCheckBox.UseVisualStyleBackColor = true;
            // 
            // okButton
            // 
            resources.ApplyResources(this.okButton, "okButton");
            this.okButton.Name = "okButton";
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // messageLabel
            // 
            resources.ApplyResources(this.messageLabel, "messageLabel");
            this.messageLabel.Name = "messageLabel";
            // 
            // SpecialResultsUndoStackClearForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.messageLabel);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.doNotShowAgainCheckBox);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Name = "SpecialResultsUndoStackClearForm";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
