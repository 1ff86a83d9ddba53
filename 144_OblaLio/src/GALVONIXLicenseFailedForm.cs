/*
 * Dialog that shows a license error message and, when its one button is pressed, tries to run a
 * diagnostic Perl script found under the directory named by the GTIHOME environment variable.
 * SetErrorText fills the message label. InitializeComponent loads layout and text from the form's
 * resources and makes that button the accept button, so Enter triggers the same handler.
 */
namespace OblaLio
{
    using System;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.IO;
    using System.Windows.Forms;

    public class GALVONIXLicenseFailedForm : Form
    {
        private Button okButton;
        private Label ErrorTextLabel;
        private Label LaunchLabel;

        public GALVONIXLicenseFailedForm()
        {
            InitializeComponent();
        }

        public void SetErrorText(string error)
        {
            ErrorTextLabel.Text = error;
        }

        private void GALVONIXLicenseFailedForm_FormClosed(object sender, FormClosedEventArgs e)
        {
        }

        /// <summary>
        /// Runs the script only when GTIHOME is set and the script file exists, and waits for Perl
        /// to exit before closing. Every other path, including one that first reports an exception,
        /// shows the not-found message and then closes the form.
        /// </summary>
        private void diagnoseButton_Click(object sender, EventArgs e)
        {
            try
            {
                string launchRoot = Environment.GetEnvironmentVariable("GTIHOME");
                if (!string.IsNullOrEmpty(launchRoot))
                {
                    string launchDir = Path.Combine(launchRoot, @"v7.2.0\GTsuite\bin");
                    string perl = Path.Combine(launchRoot, @"perl\v5.10.00\win32\Perl.exe");
                    
                    string pl = Path.Combine(launchDir, @"FLEXLmDiag.pl");
                    if (File.Exists(pl))
                    {
                        // The script path is wrapped in quotes so a GTIHOME folder containing
                        // spaces still reaches Perl as one argument.
                        Process run = Process.Start(perl, "\"" + pl + "\"");
                        run.WaitForExit();
                        Close();
                        return;
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Trouble executing script: " + ex.Message);
            }
            MessageBox.Show("Couldn't find diagnose script.");
            Close();
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(GALVONIXLicenseFailedForm));
            this.okButton = new System.Windows.Forms.Button();
            this.ErrorTextLabel = new System.Windows.Forms.Label();
            this.LaunchLabel = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // okButton
            // 
            resources.ApplyResources(this.okButton, "okButton");
            this.okButton.Name = "okButton";
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new System.EventHandler(this.diagnoseButton_Click);
            // 
            // ErrorTextLabel
            // 
            resources.ApplyResources(this.ErrorTextLabel, "ErrorTextLabel");
            this.ErrorTextLabel.Name = "ErrorTextLabel";
            // 
            // LaunchLabel
            // 
            resources.ApplyResources(this.LaunchLabel, "LaunchLabel");
            this.LaunchLabel.Name = "LaunchLabel";

            // 
            // GALVONIXLicenseFailedForm
            // 
            this.AcceptButton = this.okButton;

            resources.ApplyResources(this, "$this");

            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.LaunchLabel);
            this.Controls.Add(this.ErrorTextLabel);
            this.Controls.Add(this.okButton);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "GALVONIXLicenseFailedForm";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.GALVONIXLicenseFailedForm_FormClosed);
            this.ResumeLayout(false);

        }
    }
}
