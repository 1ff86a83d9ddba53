namespace OblaLio
{
    using System;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Drawing;
    using System.Globalization;
    using System.IO;
    using System.Text;
    using System.Windows.Forms;
    using OblaLio.Properties;
    using OblaLio.UserInterface;

    internal class AboutForm : UIBaseForm
    {
        private IContainer components = null;
        private Button okButton;
        private Label textLabel;
        private Label copyrightLlabel;
        private LinkLabel eulaLinkLabel;
        private RichTextBox richTextBox1;
        private LinkLabel rsLicenseInfoLinkLable;
        private Button ResetLicenseButton;

        public AboutForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Runs when the form loads, after InitializeComponent has applied the resource layout, so
        /// every position change below is an offset from those resource positions.
        /// </summary>
        void AboutForm_Load(object sender, EventArgs e)
        {
            string title = MainForm.LicensedProductName;
            Text = String.Format(Properties.Resources.About, title);

            // These three checks are exclusive: IsMelmedex hides the EULA link, while IsVallalia
            // or IsELMEVIK rename its text through RenameForOEM. AdjustProductName then runs on
            // the label text in every case, even when the label is hidden.
            if (License.Instance.IsMelmedex)
            {
                eulaLinkLabel.Visible = false;
            }
            else if (License.Instance.IsVallalia)
            {
                eulaLinkLabel.Text = License.Instance.RenameForOEM(eulaLinkLabel.Text);
            }
            else if (License.Instance.IsELMEVIK)
            {
                eulaLinkLabel.Text = License.Instance.RenameForOEM(eulaLinkLabel.Text);
            }

            eulaLinkLabel.Text = OEMConfig.Instance.AdjustProductName(eulaLinkLabel.Text, true, false);


            if (License.Instance.IsOblaVel)
            {
                textLabel.Visible = false;
            }

            // The textLabel text is built in order: title, blank line, version line, optional
            // journal version, bitness, licence line, trailer. A default licence gives title,
            // "\n\n", formatted version, " 64-bit", "\n\n", licence id, "\n\n\n".
            StringBuilder about = new StringBuilder();
            about.Append(title);
            about.Append("\n\n");

            // An OEM version string replaces the whole default version line, and the check at the
            // bitness step uses the same test, so it also drops the " 64-bit" or " 32-bit" suffix.
            if (!String.IsNullOrEmpty(OEMConfig.Instance.OEMAboutVersionString))
            {
                about.Append(OEMConfig.Instance.OEMAboutVersionString);
            }
            else
            {
                string productVersion = "2023 R1";

                // For IsTorbeFen the fixed version is wrapped, so it reads "6.0.3 (" followed by
                // that version and ")".
                if (License.Instance.IsTorbeFen)
                {
                    productVersion = "6.0.3 (" + productVersion + ")";
                }

                // The AboutVersion format receives the product version as its first argument and
                // the decoded file version as its second.
                about.AppendFormat(Properties.Resources.AboutVersion, productVersion, ApplicationHelper.DecodeVersionNumber(Application.FileVersion));
            }

            // The journal version is added only when debug options are shown, on the same line
            // after two spaces.
            if (UserInterface.Session.ShowDebugOptions)
            {
                about.Append("  ");
                about.AppendFormat(Properties.Resources.AboutJournalVersion, LegacyBehavior.LatestVersion);
            }

            if (String.IsNullOrEmpty(OEMConfig.Instance.OEMAboutVersionString))
            {
                about.Append(ApplicationHelper.Is64Bit ? " 64-bit" : " 32-bit");
            }

            // A single line break here for IsTorbeFen, two otherwise, so the licence block follows
            // the version text more closely.
            if (License.Instance.IsTorbeFen)
            {
                about.Append("\n");
            }
            else
            {
                about.Append("\n\n");
            }

            // Licence line priority: the OEM licence string, then IsTorbeFen user details plus
            // licence id, then the plain licence id adjusted by OEMConfig. ResetLicenseButton is
            // made visible only on the IsTorbeFen path.
            if (!String.IsNullOrEmpty(OEMConfig.Instance.OEMAboutLicenseString))
            {
                about.Append(OEMConfig.Instance.OEMAboutLicenseString);
            }
            else if (License.Instance.IsTorbeFen)
            {
                // The no-company format is used when RsUserCompany is null or empty; both formats
                // get first name, family name and company in that order.
                about.AppendFormat(String.IsNullOrEmpty(License.Instance.RsUserCompany) ? Resources.RsAboutUserIdStringNoCompany : Resources.RsAboutUserIdString, License.Instance.RsUserFirstName, License.Instance.RsUserFamilyName, License.Instance.RsUserCompany);

                about.AppendFormat("\n" + Resources.AboutLicenseId, License.Instance.RSLicenseID);
                ResetLicenseButton.Visible = true;
            }
            else
            {
                about.AppendFormat(Properties.Resources.AboutLicenseId, OEMConfig.Instance.AdjustLicenseString(License.Instance.LicenseID));
            }

            if (License.Instance.IsTorbeFen)
            {
                about.Append("\n\n");
            }
            else if (BuildVersion.Instance.NQAEnabled)
            {
                about.Append("\n\n" + Resources.NQAWarning);
            }
            else
            {
                about.Append("\n\n\n");
            }

            // For this licence flag everything assembled above is discarded and the label shows
            // only one adjusted product name.
            if (License.Instance.IsTRUMPF)
                about = new StringBuilder(OEMConfig.Instance.AdjustProductName("Partner Suite", true, true));
            textLabel.Text = about.ToString();

            if (License.Instance.IsGALVONIX)
            {
                var rtf = richTextBox1.Text;
                rtf = rtf + "\n\n" + Resources.GALVONIXCopyright;
                richTextBox1.Text = rtf;
            }
            else if (License.Instance.IsVallalia)
            {
                var rtf = richTextBox1.Text;
                rtf = rtf + "\n\n" + Resources.VallaliaCopyright;
                richTextBox1.Text = rtf;
            }
            else if (License.Instance.IsTorbeFen)
            {
                eulaLinkLabel.Text = Resources.EULALinkLabelDSM;
                rsLicenseInfoLinkLable.Visible = true;
                rsLicenseInfoLinkLable.Text = Resources.RsAboutUpdateRegDetails;
                // textLabel moves down 16 pixels. Without IsGardaTraBase, the rich text box also
                // shrinks by 20, and it and the link move down 35, the reset button 25 and the
                // EULA link 5.
                textLabel.Location = new Point(textLabel.Location.X, textLabel.Location.Y + 16);

                if (!License.Instance.IsGardaTraBase)
                {
                    richTextBox1.Height = richTextBox1.Height - 20;
                    richTextBox1.Location = new Point(richTextBox1.Location.X, richTextBox1.Location.Y + 35);
                    rsLicenseInfoLinkLable.Location = new Point(rsLicenseInfoLinkLable.Location.X, rsLicenseInfoLinkLable.Location.Y + 35);
                    ResetLicenseButton.Location = new Point(ResetLicenseButton.Location.X, ResetLicenseButton.Location.Y + 25);
                    eulaLinkLabel.Location = new Point(eulaLinkLabel.Location.X, eulaLinkLabel.Location.Y + 5);
                }
            }
            else if (License.Instance.FlowAddin)
            {
                var rtf = richTextBox1.Text;
                rtf = rtf + "\n\n" + Resources.FlowCopyright;
                richTextBox1.Text = rtf;
            }
            else if (License.Instance.IsTRUMPF)
            {
                var rtf = richTextBox1.Text;
                rtf = Resources.VALDANOCopyright + "\n\n" + rtf;
                richTextBox1.Text = rtf;
            }

            if (!string.IsNullOrEmpty(OEMConfig.Instance.OEMTrademarkFile) && File.Exists(OEMConfig.Instance.OEMTrademarkFile))
            {
                richTextBox1.LoadFile(OEMConfig.Instance.OEMTrademarkFile);
            }
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void eulaLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The file name starts at the default and is overridden first by the LCID 1041 check,
            // then by the licence flags. Because they run later, the flags take precedence over
            // the culture, and IsVallalia picks by IsAsianCulture instead.
            string path;
            string licensePath = "license.rtf";

            if (CultureInfo.CurrentCulture.LCID == 1041)
            {
                licensePath = "license_jp.rtf";
            }

            if (License.Instance.IsSyreVex)
            {
                licensePath = "LicenseSyrevex.rtf";
            }
            else if (License.Instance.IsTorbeFen)
            {
                licensePath = "RSEula.rtf";
            }
            else if (License.Instance.IsVallalia)
            {
                if (Application.Instance.IsAsianCulture)
                {
                    licensePath = "VallaliaEULA_ja.rtf";
                }
                else
                {
                    licensePath = "VallaliaEULA.rtf";
                }
            }

            // The path is wrapped in double quotes so that a folder containing spaces reaches
            // WordPad as a single argument, for example "<folder>\license.rtf".
            path = String.Format("\"{0}{1}{2}\"", Application.ExecutableFolder, Path.DirectorySeparatorChar, licensePath);

            try
            {
                // WordPad receives what AdjustEULA returns for the quoted path. Only these two
                // exception types are caught and shown in a message box; any other exception
                // propagates.
                System.Diagnostics.Process.Start("wordpad.exe", OEMConfig.Instance.AdjustEULA(path));
            }
            catch (FileNotFoundException exception)
            {
                UIMessageBox.Show(this, exception.Message);
            }
            catch (Win32Exception exception2)
            {
                UIMessageBox.Show(this, exception2.Message);
            }
        }

        private void rsLicenseInfoLinkLable_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                // The account page opens only for IsTorbeFen; any failure is shown as a
                // registration error and traced.
                if (License.Instance.IsTorbeFen)
                {
                    System.Diagnostics.Process.Start("https://www.oem-partner.example/account/my-account");
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(Properties.Resources.DsmRegistrationError);
                Trace.WriteLine("TorbeFen link error: " + ex.Message);
            }
        }

        private void ResetLicenseButton_Click(object sender, EventArgs e)
        {
            const string KEY = @"Software\OblaLio\RS";

            // After a Yes answer, the License value under the key is overwritten with an empty
            // string rather than deleted, and the application exits at once.
            if (MessageBox.Show(Properties.Resources.ConfirmRSReset, "GardaTra", MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                License.SaveStringToRegistry(KEY, "License", string.Empty);
                System.Windows.Forms.Application.Exit();
            }
        }

        /// <summary>
        /// The designer container is disposed only on an explicit Dispose call, not from a
        /// finalizer; base.Dispose always runs so the form releases its own controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the controls and applies their positions, sizes and text from the form's
        /// resources by control name, so renaming a control needs matching resource keys. The
        /// Controls.Add order sets the z-order.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AboutForm));
            this.okButton = new System.Windows.Forms.Button();
            this.textLabel = new System.Windows.Forms.Label();
            this.copyrightLlabel = new System.Windows.Forms.Label();
            this.eulaLinkLabel = new System.Windows.Forms.LinkLabel();
            this.richTextBox1 = new System.Windows.Forms.RichTextBox();
            this.rsLicenseInfoLinkLable = new System.Windows.Forms.LinkLabel();
            this.ResetLicenseButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // okButton
            // 
            resources.ApplyResources(this.okButton, "okButton");
            this.okButton.Name = "okButton";
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // textLabel
            // 
            resources.ApplyResources(this.textLabel, "textLabel");
            this.textLabel.Name = "textLabel";
            // 
            // copyrightLlabel
            // 
            resources.ApplyResources(this.copyrightLlabel, "copyrightLlabel");
            this.copyrightLlabel.Name = "copyrightLlabel";
            // 
            // eulaLinkLabel
            // 
            resources.ApplyResources(this.eulaLinkLabel, "eulaLinkLabel");
            this.eulaLinkLabel.Name = "eulaLinkLabel";
            this.eulaLinkLabel.TabStop = true;
            this.eulaLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.eulaLinkLabel_LinkClicked);
            // 
            // richTextBox1
            // 
            resources.ApplyResources(this.richTextBox1, "richTextBox1");
            this.richTextBox1.Name = "richTextBox1";
            this.richTextBox1.ReadOnly = true;
            // 
            // rsLicenseInfoLinkLable
            // 
            resources.ApplyResources(this.rsLicenseInfoLinkLable, "rsLicenseInfoLinkLable");
            this.rsLicenseInfoLinkLable.Name = "rsLicenseInfoLinkLable";
            this.rsLicenseInfoLinkLable.TabStop = true;
            this.rsLicenseInfoLinkLable.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.rsLicenseInfoLinkLable_LinkClicked);
            // 
            // ResetLicenseButton
            // 
            resources.ApplyResources(this.ResetLicenseButton, "ResetLicenseButton");
            this.ResetLicenseButton.Name = "ResetLicenseButton";
            this.ResetLicenseButton.UseVisualStyleBackColor = true;
            this.ResetLicenseButton.Click += new System.EventHandler(this.ResetLicenseButton_Click);
            // 
            // AboutForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.ResetLicenseButton);
            this.Controls.Add(this.rsLicenseInfoLinkLable);
            this.Controls.Add(this.richTextBox1);
            this.Controls.Add(this.eulaLinkLabel);
            this.Controls.Add(this.copyrightLlabel);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.textLabel);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "AboutForm";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Load += new System.EventHandler(this.AboutForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
