using System;

namespace OblaLio
{
    public class ChangeMelmedexLicenseForm : System.Windows.Forms.Form
    {
        public int featureID = -1;
        public int scEnum = -1;
        private System.Collections.Generic.List<MelmedexLicenseID> possibleLicenses; 
        public bool wasCancelled = false;
        public bool saveNewDefaultLicense = false;
        private bool isDisco = false;
        public ChangeMelmedexLicenseForm(bool disco = false)
        {
            isDisco = disco;
            InitializeComponent();
            PopulateLicenseChoices();
            StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
        }

        public bool HasLicenseChoices { get { return AvailableLicensesComboBox.Items.Count > 0; } }

        private void OKButton_Click(object sender, EventArgs e)
        {
            //the user chose a new base license to use
            saveNewDefaultLicense = UseAgainCheckbox.Checked;
            featureID = License.Instance.GetFeatureID((string)AvailableLicensesComboBox.SelectedItem);
            scEnum = License.Instance.GetCapabilityEnum((string)AvailableLicensesComboBox.SelectedItem);
            if (isDisco)
            {
                if (saveNewDefaultLicense) License.Instance.DiscoveryLicenseUserPreferenceChange = featureID;
                if (featureID != -1) License.SetDiscoveryLicensePreferences(License.MelmedexLicensePreference.BasePrimary, (License.MelmedexLicensePreference)scEnum);
            }
            else
            {
                if (featureID != -1) UserSettings.Default.PrimaryLicenseID = featureID;
                UserSettings.Default.Save();
            }
            Close();
        }

        private void CancelButton_Click(object sender, EventArgs e)
        {
            wasCancelled = true;
            Close();
        }

        private void ChangeMelmedexLicenseForm_Load(object sender, EventArgs e)
        {
            Text = isDisco ? "Melmedex Discovery" : "Melmedex OblaLio";
            Icon = isDisco ? Properties.ImageResources.Discovery : System.Drawing.Icon.FromHandle(Properties.ImageResources.PELRAVEX.GetHicon());
            label1.Text = String.Format(label1.Text, License.Instance.GetFeatureName(UserSettings.Default.PrimaryLicenseID));
        }

        private void PopulateLicenseChoices()
        {
            AvailableLicensesComboBox.Items.Clear();
            possibleLicenses = License.Instance.GetPrimaryMelmedexLicenses();
            foreach (MelmedexLicenseID licId in possibleLicenses)
            {
                System.Diagnostics.Trace.WriteLine(licId.LicenseName);
                string fname = OblaLio.License.MelmedexLicenseIDs.Cap2Lic(licId.LicenseID);
                if (licId.LicenseID != UserSettings.Default.PrimaryLicenseID &&
                    licId.LicenseID != 16146 && licId.LicenseID != 16166 &&
                    OblaLio.License.Instance.CheckMelmedexLicense(fname, true))
                {
                    AvailableLicensesComboBox.Items.Add(licId.LicenseName);
                }
                else
                {
                    System.Diagnostics.Trace.WriteLine("Not available: " + licId.LicenseName);
                }
            }
            if (AvailableLicensesComboBox.Items.Count > 0)
                AvailableLicensesComboBox.SelectedIndex = 0;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            System.Diagnostics.Trace.WriteLine("ChangeMelmedexLicenseForm: disposing");
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ChangeMelmedexLicenseForm));
            this.label1 = new System.Windows.Forms.Label();
            this.OKButton = new System.Windows.Forms.Button();
            this.TheCancelButton = new System.Windows.Forms.Button();
            this.UseAgainCheckbox = new System.Windows.Forms.CheckBox();
            this.AvailableLicensesComboBox = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // OKButton
            // 
            resources.ApplyResources(this.OKButton, "OKButton");
            this.OKButton.Name = "OKButton";
            this.OKButton.UseVisualStyleBackColor = true;
            this.OKButton.Click += OKButton_Click;
            // 
            // TheCancelButton
            // 
            resources.ApplyResources(this.TheCancelButton, "TheCancelButton");
            this.TheCancelButton.Name = "TheCancelButton";
            this.TheCancelButton.UseVisualStyleBackColor = true;
            this.TheCancelButton.Click += CancelButton_Click;
            // 
            // UseAgainCheckbox
            // 
            resources.ApplyResources(this.UseAgainCheckbox, "UseAgainCheckbox");
            this.UseAgainCheckbox.Name = "UseAgainCheckbox";
            this.UseAgainCheckbox.UseVisualStyleBackColor = true;
            // 
            // AvailableLicensesComboBox
            // 
            this.AvailableLicensesComboBox.FormattingEnabled = true;
            resources.ApplyResources(this.AvailableLicensesComboBox, "AvailableLicensesComboBox");
            this.AvailableLicensesComboBox.Name = "AvailableLicensesComboBox";
            // 
            // ChangeMelmedexLicenseForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.AvailableLicensesComboBox);
            this.Controls.Add(this.UseAgainCheckbox);
            this.Controls.Add(this.TheCancelButton);
            this.Controls.Add(this.OKButton);
            this.Controls.Add(this.label1);
            this.Name = "ChangeMelmedexLicenseForm";
            this.Load += new System.EventHandler(this.ChangeMelmedexLicenseForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button OKButton;
        private System.Windows.Forms.Button TheCancelButton;
        private System.Windows.Forms.CheckBox UseAgainCheckbox;
        private System.Windows.Forms.ComboBox AvailableLicensesComboBox;
        private System.ComponentModel.IContainer components;
    }
}
