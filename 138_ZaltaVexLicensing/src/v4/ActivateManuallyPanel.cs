/*
 * Runs the manual activation page: it shows the license's serial number and this machine's code,
 * lets the user pick an activation profile, and takes a typed activation code that the
 * ActivationLimit checks. LoadPanel sets the logo and label shadows. InitializePanel fills the
 * text, the bottom buttons and the profile list. PanelShown and FormActivated both try to fill the
 * code from the clipboard. The two side buttons put the serial number, machine code and selected
 * profile into clipboard text or a mail message.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ZaltaVex.Licensing.v3;

namespace ZaltaVex.Licensing.v4
{
    internal class ActivateManuallyPanel : SplitPanel
    {
        public ActivateManuallyPanel(ActivationLimit limit) : base(limit)
		{
			InitializeComponent();
		}
		
        protected override void Dispose(bool disposing)
		{
			base.Dispose (disposing);
		}

        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            this._activateTitle = new ZaltaVex.Licensing.v4.ShadowLabel();
            this._activationPanel = new ZaltaVex.Licensing.v4.SkinnedPanel();
            this._machineProfile = new System.Windows.Forms.ComboBox();
            this._activationCode = new ZaltaVex.Licensing.v4.LicenseCodeTextBox();
            this._machineCodeLabel = new ZaltaVex.Licensing.v4.ShadowLabel();
            this._machineCode = new ZaltaVex.Licensing.v4.ShadowLabel();
            this._machineProfileLabel = new ZaltaVex.Licensing.v4.ShadowLabel();
            this._activationCodeLabel = new ZaltaVex.Licensing.v4.ShadowLabel();
            this._serialNumberLabel = new ZaltaVex.Licensing.v4.ShadowLabel();
            this._serialNumber = new ZaltaVex.Licensing.v4.ShadowLabel();
            this._activateManuallyNotice = new ZaltaVex.Licensing.v4.ShadowLabel();
            this._copyToClipboard = new System.Windows.Forms.Button();
            this._copyToEmail = new System.Windows.Forms.Button();
            this.SidePanel.SuspendLayout();
            this.BodyPanel.SuspendLayout();
            this._activationPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // SidePanel
            // 
            this.SidePanel.Controls.Add(this._copyToEmail);
            this.SidePanel.Controls.Add(this._copyToClipboard);
            this.SidePanel.Location = new System.Drawing.Point(0, 0);
            this.SidePanel.Size = new System.Drawing.Size(170, 421);
            this.SidePanel.TabIndex = 0;
            this.SidePanel.Controls.SetChildIndex(this._copyToClipboard, 0);
            this.SidePanel.Controls.SetChildIndex(this._copyToEmail, 0);
            // 
            // BodyPanel
            // 
            this.BodyPanel.Controls.Add(this._activateManuallyNotice);
            this.BodyPanel.Controls.Add(this._activationPanel);
            this.BodyPanel.Controls.Add(this._activateTitle);
            this.BodyPanel.Location = new System.Drawing.Point(170, 0);
            this.BodyPanel.Size = new System.Drawing.Size(514, 421);
            // 
            // _activateTitle
            // 
            this._activateTitle.AutoSize = true;
            this._activateTitle.BackColor = System.Drawing.Color.Transparent;
            this._activateTitle.Cursor = System.Windows.Forms.Cursors.Default;
            this._activateTitle.Location = new System.Drawing.Point(16, 16);
            this._activateTitle.Name = "_activateTitle";
            this._activateTitle.Size = new System.Drawing.Size(130, 15);
            this._activateTitle.TabIndex = 0;
            this._activateTitle.Text = "#UI_ActivateManuallyTitle";
            this._activateTitle.Url = null;
            this._activateTitle.UseMediumFont = false;
            // 
            // _activationPanel
            // 
            this._activationPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this._activationPanel.BackColor = System.Drawing.Color.Transparent;
            this._activationPanel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this._activationPanel.Controls.Add(this._machineProfile);
            this._activationPanel.Controls.Add(this._activationCode);
            this._activationPanel.Controls.Add(this._machineCodeLabel);
            this._activationPanel.Controls.Add(this._machineCode);
            this._activationPanel.Controls.Add(this._machineProfileLabel);
            this._activationPanel.Controls.Add(this._activationCodeLabel);
            this._activationPanel.Controls.Add(this._serialNumberLabel);
            this._activationPanel.Controls.Add(this._serialNumber);
            this._activationPanel.Location = new System.Drawing.Point(13, 125);
            this._activationPanel.Name = "_activationPanel";
            this._activationPanel.PaintFakeBackground = true;
            this._activationPanel.Size = new System.Drawing.Size(491, 205);
            this._activationPanel.TabIndex = 0;
            // 
            // _machineProfile
            // 
            this._machineProfile.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._machineProfile.Items.AddRange(new object[] {
            "1 (Laptop)",
            "2 (Desktop)",
            "3"});
            this._machineProfile.Location = new System.Drawing.Point(325, 120);
            this._machineProfile.Name = "_machineProfile";
            this._machineProfile.Size = new System.Drawing.Size(146, 21);
            this._machineProfile.TabIndex = 6;
            // 
            // _activationCode
            // 
            this._activationCode.BackColor = System.Drawing.Color.White;
            this._activationCode.CharacterSet = null;
            this._activationCode.Location = new System.Drawing.Point(18, 144);
            this._activationCode.Mask = "XSL2-CCCCC-CCCCC-CCCCC-CCCCC-CCCCC-CCCCC";
            this._activationCode.MaskColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(200)))), ((int)(((byte)(200)))));
            this._activationCode.Name = "_activationCode";
            this._activationCode.Prompt = null;
            this._activationCode.Size = new System.Drawing.Size(453, 20);
            this._activationCode.TabIndex = 1;
            // 
            // _machineCodeLabel
            // 
            this._machineCodeLabel.BackColor = System.Drawing.Color.Transparent;
            this._machineCodeLabel.Cursor = System.Windows.Forms.Cursors.Default;
            this._machineCodeLabel.Location = new System.Drawing.Point(19, 70);
            this._machineCodeLabel.Name = "_machineCodeLabel";
            this._machineCodeLabel.Size = new System.Drawing.Size(300, 20);
            this._machineCodeLabel.TabIndex = 5;
            this._machineCodeLabel.Text = "#UI_MachineCode";
            this._machineCodeLabel.Url = null;
            this._machineCodeLabel.UseMediumFont = false;
            // 
            // _machineCode
            // 
            this._machineCode.BackColor = System.Drawing.Color.Transparent;
            this._machineCode.Cursor = System.Windows.Forms.Cursors.Default;
            this._machineCode.Location = new System.Drawing.Point(32, 89);
            this._machineCode.Name = "_machineCode";
            this._machineCode.Size = new System.Drawing.Size(438, 26);
            this._machineCode.TabIndex = 4;
            this._machineCode.Text = "XXXXX-XXXXX-XXXXX-";
            this._machineCode.ThemeColor = new string[] {
        "GlassPanelHighlightText",
        "GlassPanelText"};
            this._machineCode.Url = null;
            this._machineCode.UseMediumFont = false;
            // 
            // _machineProfileLabel
            // 
            this._machineProfileLabel.BackColor = System.Drawing.Color.Transparent;
            this._machineProfileLabel.Cursor = System.Windows.Forms.Cursors.Default;
            this._machineProfileLabel.Location = new System.Drawing.Point(180, 123);
            this._machineProfileLabel.Name = "_machineProfileLabel";
            this._machineProfileLabel.Size = new System.Drawing.Size(139, 20);
            this._machineProfileLabel.TabIndex = 0;
            this._machineProfileLabel.Text = "#UI_MachineProfile";
            this._machineProfileLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this._machineProfileLabel.Url = null;
            this._machineProfileLabel.UseMediumFont = false;
            // 
            // _activationCodeLabel
            // 
            this._activationCodeLabel.BackColor = System.Drawing.Color.Transparent;
            this._activationCodeLabel.Cursor = System.Windows.Forms.Cursors.Default;
            this._activationCodeLabel.Location = new System.Drawing.Point(19, 123);
            this._activationCodeLabel.Name = "_activationCodeLabel";
            this._activationCodeLabel.Size = new System.Drawing.Size(191, 20);
            this._activationCodeLabel.TabIndex = 0;
            this._activationCodeLabel.Text = "#UI_ActivationCode";
            this._activationCodeLabel.Url = null;
            this._activationCodeLabel.UseMediumFont = false;
            // 
            // _serialNumberLabel
            // 
            this._serialNumberLabel.BackColor = System.Drawing.Color.Transparent;
            this._serialNumberLabel.Cursor = System.Windows.Forms.Cursors.Default;
            this._serialNumberLabel.Location = new System.Drawing.Point(19, 21);
            this._serialNumberLabel.Name = "_serialNumberLabel";
            this._serialNumberLabel.Size = new System.Drawing.Size(300, 20);
            this._serialNumberLabel.TabIndex = 1;
            this._serialNumberLabel.Text = "#UI_SerialNumber";
            this._serialNumberLabel.Url = null;
            this._serialNumberLabel.UseMediumFont = false;
            // 
            // _serialNumber
            // 
            this._serialNumber.BackColor = System.Drawing.Color.Transparent;
            this._serialNumber.Cursor = System.Windows.Forms.Cursors.Default;
            this._serialNumber.Location = new System.Drawing.Point(32, 40);
            this._serialNumber.Name = "_serialNumber";
            this._serialNumber.Size = new System.Drawing.Size(438, 26);
            this._serialNumber.TabIndex = 0;
            this._serialNumber.Text = "XXXXX-XXXXX-XXXXX-";
            this._serialNumber.ThemeColor = new string[] {
        "GlassPanelHighlightText",
        "GlassPanelText"};
            this._serialNumber.Url = null;
            this._serialNumber.UseMediumFont = false;
            // 
            // _activateManuallyNotice
            // 
            this._activateManuallyNotice.BackColor = System.Drawing.Color.Transparent;
            this._activateManuallyNotice.Cursor = System.Windows.Forms.Cursors.Default;
            this._activateManuallyNotice.Location = new System.Drawing.Point(16, 44);
            this._activateManuallyNotice.Name = "_activateManuallyNotice";
            this._activateManuallyNotice.Size = new System.Drawing.Size(482, 77);
            this._activateManuallyNotice.TabIndex = 13;
            this._activateManuallyNotice.Text = "UI_ActivateManuallyNotice";
            this._activateManuallyNotice.Url = null;
            this._activateManuallyNotice.UseMediumFont = true;
            // 
            // _copyToClipboard
            // 
            this._copyToClipboard.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this._copyToClipboard.Location = new System.Drawing.Point(20, 163);
            this._copyToClipboard.Name = "_copyToClipboard";
            this._copyToClipboard.Size = new System.Drawing.Size(130, 25);
            this._copyToClipboard.TabIndex = 3;
            this._copyToClipboard.Text = "#UI_CopyToClipboard";
            this._copyToClipboard.Click += new System.EventHandler(this._copyToClipboard_Click);
            // 
            // _copyToEmail
            // 
            this._copyToEmail.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this._copyToEmail.Location = new System.Drawing.Point(20, 194);
            this._copyToEmail.Name = "_copyToEmail";
            this._copyToEmail.Size = new System.Drawing.Size(130, 25);
            this._copyToEmail.TabIndex = 3;
            this._copyToEmail.Text = "#UI_CopyToEmail";
            this._copyToEmail.Click += new System.EventHandler(this._copyToEmail_Click);
            // 
            // KeepSupportVisible
            // 
            this.KeepSupportVisible = true;
            // 
            // ActivateManuallyPanel
            // 
            this.Name = "ActivateManuallyPanel";
            this.SidePanel.ResumeLayout(false);
            this.BodyPanel.ResumeLayout(false);
            this.BodyPanel.PerformLayout();
            this._activationPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        private ShadowLabel _activateTitle;
        private ShadowLabel _activateManuallyNotice;
        private SkinnedPanel _activationPanel;
        private LicenseCodeTextBox _activationCode;
        private ShadowLabel _serialNumber;
        private ShadowLabel _serialNumberLabel;
        private ShadowLabel _activationCodeLabel;
        private ShadowLabel _machineCodeLabel;
        private ShadowLabel _machineCode;
        private ShadowLabel _machineProfileLabel;
        private Button _copyToClipboard;
        private Button _copyToEmail;
        private ComboBox _machineProfile;
        
        protected internal override void LoadPanel(SecureLicenseContext context)
        {
            base.LoadPanel(context);
            ActivationLimit limit = this.Limit as ActivationLimit;

            if (limit.LogoResource != null)
                Logo = Toolbox.GetImage(limit.LogoResource, context);

            // Only ShadowLabels placed directly inside _activationPanel get the light shadow;
            // labels elsewhere on the page keep their own.
            foreach (object child in _activationPanel.Controls)
            {
                ShadowLabel label = child as ShadowLabel;
                if (label != null)
                    label.DropShadow = this.SuperForm.LightShadow;
            }
        }

        protected internal override void InitializePanel()
        {
            ActivationLimit limit = this.Limit as ActivationLimit;

			// Falls back to LicenseId when the license has no serial number; past 36 characters
			// the text drops to a 10-point fixed font to fit the 438-pixel label.
			_serialNumber.Text = limit.License.SerialNumber == null ? limit.License.LicenseId : limit.License.SerialNumber;
            _serialNumber.Font = this.SuperForm.FixedFont;
			if (_serialNumber.Text.Length > 36)
			{
				_serialNumber.Font = new Font(this.SuperForm.FixedFont.FontFamily, 10f);
			}
			_machineCode.Font = this.SuperForm.FixedFont;
			// The machine code always comes from the first profile in limit.Profiles, whichever
			// profile is selected later.
			_machineCode.Text = limit.Profiles[0].MakeMachineProfile().Hash;
			if (_machineCode.Text.Length > 36)
			{
				_machineCode.Font = new Font(this.SuperForm.FixedFont.FontFamily, 10f);
			}

			_activationCode.Font = this.SuperForm.FixedFont;

			_activateManuallyNotice.Text = SR.GetString("UI_ActivateManuallyNotice", this.SuperForm.Context.SupportInfo.Product);
			// Activate becomes the form's AcceptButton and Go Back its CancelButton, so Enter
			// activates and Escape goes back.
			Button next = AddBottomButton ("UI_Activate");
			next.Click += new System.EventHandler(this._continue_Click);
			this.SuperForm.AcceptButton = next;
			next = AddBottomButton ("UI_GoBack");
			next.Click += new System.EventHandler(this._goBack_Click);
			this.SuperForm.CancelButton = next;

			// Replaces the placeholder items with this machine's profiles, or with a single "none"
			// string when there are none. The box is enabled only with more than one entry: one
			// profile leaves it disabled, two enable it.
			_machineProfile.Items.Clear();
			foreach (ActivationProfile profile in limit.GetProfilesForThisMachine())
			{
				_machineProfile.Items.Add(profile);
			}
			if (_machineProfile.Items.Count == 0)
			{
                _machineProfile.Items.Add(SR.GetString("M_ProfileNone"));
			}
			_machineProfile.SelectedIndex = 0;
			_machineProfile.Enabled = _machineProfile.Items.Count != 1;
			
            _activationCode.Mask = limit.CodeMask;
			_activationCode.CharacterSet = limit.License.SerialNumberInfo.CharacterSet;
			_activationCode.Select();
			_activationCode.Focus();
           
            // The licence agreement link is added only when the license has an EULA address;
            // clicking it shows the "EULA" page.
            if (limit.License.EulaAddress != null)
            {
                Label eulaLink = AddBottomLabel ("UI_LicenseAgreement", "#", Images.License_png);
                eulaLink.Click += new EventHandler(this._eulaLink_LinkClicked);
            }
        }

		/// <summary>
		/// Stamps the profile with the context's "MachineName" before activating. On failure a
		/// warning is shown and the page stays open; on success the panel returns Validated, Valid
		/// and Next together.
		/// </summary>
		protected virtual void HandleActivate()
		{
			ActivationLimit limit = this.Limit as ActivationLimit;
            ActivationProfile profile = this._machineProfile.SelectedItem as ActivationProfile;

			profile.AssignedName = this.SuperForm.Context.Items["MachineName"] as string;
			if (limit.ActivateByCode(this.SuperForm.Context, this._activationCode.Text, profile) == false)
			{
                ShowMessageBox("E_ActivationCodeInvalid", "UI_ValidationNoticeTitle", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}
			else
			{
				Return(FormResult.Validated | FormResult.Valid | FormResult.Next);
				return;
			}
		}
        
		private void _cancel_Click(object sender, System.EventArgs e)
		{
			Return(FormResult.Incomplete);
		}

		private void _goBack_Click(object sender, EventArgs e)
		{
			this.Return(FormResult.Incomplete);
		}

		private void _continue_Click(object sender, System.EventArgs e)
		{
			HandleActivate();
		}

		private void _eulaLink_LinkClicked(object sender, System.EventArgs e)
		{
			ShowPage("EULA", null);
		}

		/// <summary>
		/// Fills the "M_CopyActivation" template with the serial number, machine code and the
		/// selected profile's text, in that order.
		/// </summary>
		private void _copyToClipboard_Click(object sender, System.EventArgs e)
		{
			SharedToolbox.SetClipboard(DataFormats.Text, TemplateFormatter.Format(
				"M_CopyActivation",
				ActivationLimit.EmailTemplateVariables,
				_serialNumber.Text,
				_machineCode.Text,
				_machineProfile.SelectedItem.ToString()));

            ShowMessageBox("UI_DetailsCopied", "UI_DetailsCopiedTitle", MessageBoxButtons.OK, MessageBoxIcon.Information);
		}
		
		private void _copyToEmail_Click(object sender, System.EventArgs e)
		{
			ActivationLimit limit = this.Limit as ActivationLimit;
			string messageTemplate = limit.UnlockEmailTemplate;
			string address = this.SuperForm.Context.SupportInfo.Email;
			string subject = SR.GetString("M_ActivationRequest");
			// The three names are filled in order, so ReferenceId receives the selected profile's
			// display text.
			string messageBody = TemplateFormatter.Format(messageTemplate,
				new string[]{"SerialNumber", "MachineCode", "ReferenceId"},
				_serialNumber.Text,
				_machineCode.Text,
				_machineProfile.SelectedItem.ToString());

            // Sends through Mapi to the support email address; a false result shows a warning.
            if (Mapi.SendMail(address, null, subject, messageBody, null, null) == false)
			{
                ShowMessageBox("E_CouldNotCreateEmail", null, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
		}

        protected internal override void PanelShown(bool safeToChange)
        {
            base.PanelShown(safeToChange);
			_activationCode.Focus();
			_activationCode.Select();
            PopulatePotentialActivationCode();
        }
		
		private void PopulatePotentialActivationCode()
		{
			// Returns when the field already holds text, so repeated calls never overwrite what
			// the user typed.
			if (_activationCode == null || _activationCode.Text.Length > 0)
				return;

			// Profiles are tried in list order and the "none" placeholder string is skipped. The
			// first profile for which the context finds a clipboard code wins.
			foreach (object item in this._machineProfile.Items)
			{
				ActivationProfile profile = item as ActivationProfile;
				if (profile == null)
					continue;

				string code = this.SuperForm.Context.GetPotentialActivationFromClipboard(profile, _machineCode.Text);
				if (code != null)
				{
				    try
				    {
						// If the text box throws ArgumentOutOfRangeException, the field keeps its
						// old text, but the matching profile is still selected.
						_activationCode.Text = code;
				    }
				    catch (ArgumentOutOfRangeException)
				    {
				    }
				    _machineProfile.SelectedItem = profile;
					break;
				}
			}
		}
		
        protected internal override void FormActivated()
        {
            base.FormActivated();
            // Runs the clipboard check again each time the form is activated, so a code copied
            // from another window gets picked up.
            PopulatePotentialActivationCode();
        }

        protected internal override void UpdateFromTheme()
        {
            base.UpdateFromTheme();
            _activateTitle.Font = this.SuperForm.TitleFont;
        }
	}
}
