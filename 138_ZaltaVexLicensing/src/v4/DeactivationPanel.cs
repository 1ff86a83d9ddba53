/*
 * Shows the screen that confirms removing this machine's activation for an ActivationLimit.
 * LoadPanel sets the logo and shows the server notice when the limit has servers. InitializePanel
 * adds Cancel, Deactivate and the help links. Deactivate asks a Yes/No question, then shows
 * DoDeactivationPanel and passes its result straight back to the caller.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ZaltaVex.Licensing.v3;

namespace ZaltaVex.Licensing.v4
{
	/// <summary>
	/// Summary description for DeactivationPanel.
	/// </summary>
	internal class DeactivationPanel : SplitPanel
	{
		#region Designer
        private ShadowLabel _activateTitle;
        private ShadowLabel _notice;
        private ShadowLabel _warning;
        private BufferedPictureBox _serverNoticeIcon;
        private ShadowLabel _serverNotice;

        private void InitializeComponent()
        {
            this._activateTitle = new ZaltaVex.Licensing.v4.ShadowLabel();
            this._notice = new ZaltaVex.Licensing.v4.ShadowLabel();
            this._warning = new ZaltaVex.Licensing.v4.ShadowLabel();
            this._serverNotice = new ZaltaVex.Licensing.v4.ShadowLabel();
            this._serverNoticeIcon = new ZaltaVex.Licensing.v4.BufferedPictureBox();
            this.BodyPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // SidePanel
            // 
            this.SidePanel.Location = new System.Drawing.Point(0, 0);
            this.SidePanel.Size = new System.Drawing.Size(170, 421);
            // 
            // BodyPanel
            // 
            this.BodyPanel.Controls.Add(this._serverNoticeIcon);
            this.BodyPanel.Controls.Add(this._serverNotice);
            this.BodyPanel.Controls.Add(this._warning);
            this.BodyPanel.Controls.Add(this._notice);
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
            this._activateTitle.Size = new System.Drawing.Size(99, 15);
            this._activateTitle.TabIndex = 0;
            this._activateTitle.Text = "#UI_DeactivateTitle";
            this._activateTitle.Url = null;
            this._activateTitle.UseMediumFont = false;
            // 
            // _notice
            // 
            this._notice.BackColor = System.Drawing.Color.Transparent;
            this._notice.Cursor = System.Windows.Forms.Cursors.Default;
            this._notice.Location = new System.Drawing.Point(16, 51);
            this._notice.Name = "_notice";
            this._notice.Size = new System.Drawing.Size(482, 117);
            this._notice.TabIndex = 0;
            this._notice.Url = null;
            this._notice.UseMediumFont = true;
            // 
            // _warning
            // 
            this._warning.BackColor = System.Drawing.Color.Transparent;
            this._warning.Cursor = System.Windows.Forms.Cursors.Default;
            this._warning.Location = new System.Drawing.Point(16, 357);
            this._warning.Name = "_warning";
            this._warning.Size = new System.Drawing.Size(482, 48);
            this._warning.TabIndex = 13;
            this._warning.Text = "#UI_DeactivationMachineWarning";
            this._warning.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            this._warning.Url = null;
            this._warning.UseMediumFont = false;
            // 
            // _serverNotice
            // 
            this._serverNotice.BackColor = System.Drawing.Color.Transparent;
            this._serverNotice.Cursor = System.Windows.Forms.Cursors.Default;
            this._serverNotice.Location = new System.Drawing.Point(38, 168);
            this._serverNotice.Name = "_serverNotice";
            this._serverNotice.Size = new System.Drawing.Size(460, 40);
            this._serverNotice.TabIndex = 14;
            this._serverNotice.Text = "#UI_DeactivationServerNotice";
            this._serverNotice.Url = null;
            this._serverNotice.UseMediumFont = false;
            this._serverNotice.Visible = false;
            // 
            // _serverNoticeIcon
            // 
            this._serverNoticeIcon.BackColor = System.Drawing.Color.Transparent;
            this._serverNoticeIcon.Location = new System.Drawing.Point(16, 168);
            this._serverNoticeIcon.Name = "_serverNoticeIcon";
            this._serverNoticeIcon.OffsetBackgroundImage = false;
            this._serverNoticeIcon.Size = new System.Drawing.Size(16, 16);
            this._serverNoticeIcon.TabIndex = 15;
            this._serverNoticeIcon.TabStop = false;
            this._serverNoticeIcon.Visible = false;
            // 
            // DeactivationPanel
            // 
            this.Name = "DeactivationPanel";
            this.BodyPanel.ResumeLayout(false);
            this.BodyPanel.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

        public DeactivationPanel(ActivationLimit activationLimit)
            : base(activationLimit)
        {
            InitializeComponent();
        }

		protected internal override void LoadPanel(SecureLicenseContext context)
		{
            base.LoadPanel (context);

            ActivationLimit limit = Limit as ActivationLimit;

            if (limit.LogoResource != null)
            {
                Logo = Toolbox.GetImage(limit.LogoResource, context);
            }

            // The server notice and its warning icon start hidden in the designer and appear only
            // when there is at least one server.
            if (limit.Servers.Count > 0)
            {
                _serverNoticeIcon.Visible = true;
                _serverNoticeIcon.Image = Images.Warning_png;
                _serverNotice.Visible = true;
            }
        }

        protected virtual void HandleTellMeMore()
        {
            ShowPage("ACTIVATEOINFO", null);
        }

		protected internal override void InitializePanel()
		{
            _notice.Text = SR.GetString("UI_DeactivationNotice", SuperForm.Context.SupportInfo.Product);

            Button button = AddBottomButton("#UI_Cancel", 30);
            button.Click += new EventHandler(_cancel_Click);
            // Cancel becomes the form's CancelButton and Deactivate its AcceptButton, so Escape
            // and Enter trigger them.
            _superForm.CancelButton = button;

            button = AddBottomButton("#UI_Deactivate");
            button.Click += new EventHandler(_continue_Click);
            _superForm.AcceptButton = button;

            // The "tell me more" link is always added; the EULA link only appears when the license
            // has an address. Both reuse the same local variable.
            Label eulaLink = AddBottomLabel("UI_TellMeMoreActivation", "#", Images.Notice_png);
            eulaLink.Click += new EventHandler(_tellMeMore_LinkClicked);

            if (Limit.License.EulaAddress != null)
            {
                eulaLink = AddBottomLabel("UI_LicenseAgreement", "#", Images.License_png);
                eulaLink.Click += new EventHandler(_eulaLink_LinkClicked);
            }
		}

        private void _continue_Click(object sender, EventArgs e)
        {
            // Only a Yes answer starts deactivation; No leaves this panel open.
            if (ShowMessageBox(SR.GetString("UI_DeactivationConfirmation", SuperForm.Context.SupportInfo.Product), "UI_ValidationNoticeTitle", System.Windows.Forms.MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                ShowPanel(new DoDeactivationPanel((Limit as ActivationLimit)), new PanelResultHandler(HandleDeactivation), true);
        }

        private void HandleDeactivation(FormResult result)
        {
            // Whatever result the deactivation panel gives is returned unchanged.
            Return(result);
        }

        private void _cancel_Click(object sender, EventArgs e)
        {
            Return(FormResult.Failure);
        }

        private void _tellMeMore_LinkClicked(object sender, EventArgs e)
        {
            HandleTellMeMore();
        }
        protected internal override void UpdateFromTheme()
        {
            base.UpdateFromTheme();

            _activateTitle.Font = SuperForm.TitleFont;
        }

        private void _eulaLink_LinkClicked(object sender, EventArgs e)
        {
            HandleEula();
        }
        /// <summary>
        /// Overrides the inherited EULA handling to open the "EULA" page with no result handler.
        /// </summary>
        protected override void HandleEula()
        {
            ShowPage("EULA", null);
        }
    }
}
