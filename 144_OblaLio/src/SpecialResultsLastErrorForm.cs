/*
 * Shows a message whose text and layout come from resources, with a "do not show again" checkbox;
 * OK saves that choice to user settings before closing, while the exit button closes without
 * changing the setting.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace OblaLio
{
    public class SpecialResultsLastErrorForm : UIBaseForm
    {
        private CheckBox doNotShowAgainCheckBox;
        private Button okButton;
        private Label messageLabel;
        private Button exitButton;

        public SpecialResultsLastErrorForm()
        {
            InitializeComponent();
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            // The setting is stored inverted, so a checked box saves false and turns this message
            // off.
            UserSettings.Default.ShowDiscoveryLastError = !this.doNotShowAgainCheckBox.Checked;
            this.Close();
        }

        private void exitButton_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(SpecialResultsLastErrorForm));
            this.doNotShowAgainCheckBox = new System.Windows.Forms.CheckBox();
            this.okButton = new System.Windows.Forms.Button();
            this.messageLabel = new System.Windows.Forms.Label();
            this.exitButton = new System.Windows.Forms.Button();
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
            // exitButton
            // 
            resources.ApplyResources(this.exitButton, "exitButton");
            this.exitButton.Name = "exitButton";
            this.exitButton.UseVisualStyleBackColor = true;
            this.exitButton.Click += new System.EventHandler(this.exitButton_Click);
            // 
            // SpecialResultsLastErrorForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.exitButton);
            this.Controls.Add(this.messageLabel);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.doNotShowAgainCheckBox);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Name = "SpecialResultsLastErrorForm";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
