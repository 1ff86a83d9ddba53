/*
 * Shows a license-verification failure message with two buttons. One button runs a diagnostic Perl
 * script found under the directory named by the GTIHOME environment variable and waits for it to
 * finish. The other button closes the window. Callers set the message through SetErrorText after
 * construction, and control placement and texts come from the form's resources.
 */
namespace OblaLio
{ 
    using System;
    using System.IO; 
    using System.Diagnostics;
    using System.Windows.Forms; 

    public class GALVONIXVerifyLicenseFailedForm : Form
    { 
        private System.Windows.Forms.Button DiagnoseButton;
        private System.Windows.Forms.Label ErrorTextLabel;
        private System.Windows.Forms.Button ExitButton;

        public GALVONIXVerifyLicenseFailedForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Replaces the label's text; call this after construction, because InitializeComponent
        /// creates the label.
        /// </summary>
        public void SetErrorText(String error)
        {
            this.ErrorTextLabel.Text = error;
        }

        private void GALVONIXVerifyLicenseFailedForm_FormClosed(object sender, FormClosedEventArgs e)
        { 
        }

        private void diagnoseButton_Click(object sender, EventArgs e)
        {
            try
            {
                // When GTIHOME is unset or empty, no paths are built and the not-found message is
                // shown.
                string galvonixHome = System.Environment.GetEnvironmentVariable("GTIHOME");
                if (!string.IsNullOrEmpty(galvonixHome))
                {
                    String galvonixBin = Path.Combine(galvonixHome, "v7.2.0\\GTsuite\\bin");
                    String perlPath = Path.Combine(galvonixHome, "perl\\v5.10.00\\win32\\Perl.exe");
                    String diagScript = Path.Combine(galvonixBin, "FLEXLmDiag.pl");
                    if (File.Exists(diagScript))
                    {
                        // The script path is quoted so that a home directory containing spaces
                        // reaches Perl as one argument, and the click handler blocks until Perl
                        // exits.
                        Process diagProcess = Process.Start(perlPath, "\"" + diagScript + "\"");
                        diagProcess.WaitForExit();
                        return;
                    }
                }
            }
            catch (Exception exception)
            {
                MessageBox.Show("Trouble executing script: " + exception.Message);
            }

            MessageBox.Show("Couldn't find diagnose script.");
        }

        private void ExitButton_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(GALVONIXVerifyLicenseFailedForm));
            this.DiagnoseButton = new System.Windows.Forms.Button();
            this.ErrorTextLabel = new System.Windows.Forms.Label();
            this.ExitButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // DiagnoseButton
            // 
            resources.ApplyResources(this.DiagnoseButton, "DiagnoseButton");
            this.DiagnoseButton.Name = "DiagnoseButton";
            this.DiagnoseButton.UseVisualStyleBackColor = true;
            this.DiagnoseButton.Click += new System.EventHandler(this.diagnoseButton_Click);
            // 
            // ErrorTextLabel
            // 
            resources.ApplyResources(this.ErrorTextLabel, "ErrorTextLabel");
            this.ErrorTextLabel.Name = "ErrorTextLabel";
            // 
            // ExitButton
            // 
            resources.ApplyResources(this.ExitButton, "ExitButton");
            this.ExitButton.Name = "ExitButton";
            this.ExitButton.UseVisualStyleBackColor = true;
            this.ExitButton.Click += new System.EventHandler(this.ExitButton_Click);
            // 
            // GALVONIXVerifyLicenseFailedForm
            // 
            this.AcceptButton = this.DiagnoseButton;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ExitButton);
            this.Controls.Add(this.ErrorTextLabel);
            this.Controls.Add(this.DiagnoseButton);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "GALVONIXVerifyLicenseFailedForm";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.GALVONIXVerifyLicenseFailedForm_FormClosed);
            this.ResumeLayout(false);
        }
    }
}
