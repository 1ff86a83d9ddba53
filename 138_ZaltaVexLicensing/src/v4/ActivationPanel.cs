/*
 * Shows the screen that asks the user to activate a license, built around one ActivationLimit.
 * LoadPanel fills in the text, proposes a machine nickname and hides the online or manual button
 * when the limit rules it out. InitializePanel adds the bottom buttons and builds progress rows
 * for the limits that can be extended. It may also start a one-second countdown that keeps
 * "activate later" disabled and CanClose false until the tick handler ends it. Clicks and the
 * F6/F7 keys go through virtual Handle* methods, which open named pages and turn their Success or
 * Failure results into Return calls.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;
using ZaltaVex.Licensing.v3;

namespace ZaltaVex.Licensing.v4
{
	/// <summary>
	/// Summary description for ActivationPanel.
	/// </summary>
	internal class ActivationPanel : SplitPanel
	{
        #region Designer
        private BufferedPanel _statusPanel;
        private System.Windows.Forms.Button _extend;
        private ShadowLabel _activateTitle;
        private SkinnedButton _activateManually;
        private SkinnedButton _activateOnline;
        private System.Windows.Forms.Button _activateLater;
        private ShadowLabel _notice;
        private ShadowLabel _newSerial;
        private ShadowLabel _moreAboutActivationLink;
        private SkinnedPanel _registrationPanel;
        private System.Windows.Forms.Label _nicknameLabel;
        private System.Windows.Forms.TextBox _nicknameText;
        private ShadowLabel _requiredSummary;

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
            // The timer is only created in InitializePanel when a continue delay applies, so it
            // can still be null here.
            if (_continueTimer != null)
            {
                _continueTimer.Dispose();
            }
            base.Dispose( disposing );
        }

        private void InitializeComponent()
        {
            this._statusPanel = new ZaltaVex.Licensing.v4.BufferedPanel();
            this._extend = new System.Windows.Forms.Button();
            this._activateTitle = new ZaltaVex.Licensing.v4.ShadowLabel();
            this._activateOnline = new ZaltaVex.Licensing.v4.SkinnedButton();
            this._activateManually = new ZaltaVex.Licensing.v4.SkinnedButton();
            this._notice = new ZaltaVex.Licensing.v4.ShadowLabel();
            this._requiredSummary = new ZaltaVex.Licensing.v4.ShadowLabel();
            this._newSerial = new ZaltaVex.Licensing.v4.ShadowLabel();
            this._moreAboutActivationLink = new ZaltaVex.Licensing.v4.ShadowLabel();
            this._registrationPanel = new ZaltaVex.Licensing.v4.SkinnedPanel();
            this._nicknameLabel = new System.Windows.Forms.Label();
            this._nicknameText = new System.Windows.Forms.TextBox();
            this.SidePanel.SuspendLayout();
            this.BodyPanel.SuspendLayout();
            this._registrationPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // SidePanel
            // 
            this.SidePanel.Controls.Add(this._statusPanel);
            this.SidePanel.Controls.Add(this._extend);
            this.SidePanel.Location = new System.Drawing.Point(0, 0);
            this.SidePanel.Size = new System.Drawing.Size(170, 421);
            this.SidePanel.Controls.SetChildIndex(this._extend, 0);
            this.SidePanel.Controls.SetChildIndex(this._statusPanel, 0);
            // 
            // BodyPanel
            // 
            this.BodyPanel.Controls.Add(this._registrationPanel);
            this.BodyPanel.Controls.Add(this._moreAboutActivationLink);
            this.BodyPanel.Controls.Add(this._newSerial);
            this.BodyPanel.Controls.Add(this._requiredSummary);
            this.BodyPanel.Controls.Add(this._notice);
            this.BodyPanel.Controls.Add(this._activateManually);
            this.BodyPanel.Controls.Add(this._activateOnline);
            this.BodyPanel.Controls.Add(this._activateTitle);
            this.BodyPanel.Location = new System.Drawing.Point(170, 0);
            this.BodyPanel.Size = new System.Drawing.Size(514, 421);
            // 
            // _statusPanel
            // 
            this._statusPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this._statusPanel.BackColor = System.Drawing.Color.Transparent;
            this._statusPanel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this._statusPanel.Location = new System.Drawing.Point(20, 141);
            this._statusPanel.Name = "_statusPanel";
            this._statusPanel.Size = new System.Drawing.Size(130, 217);
            this._statusPanel.TabIndex = 4;
            // 
            // _extend
            // 
            this._extend.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this._extend.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this._extend.Location = new System.Drawing.Point(20, 364);
            this._extend.Name = "_extend";
            this._extend.Size = new System.Drawing.Size(130, 23);
            this._extend.TabIndex = 0;
            this._extend.Text = "#UI_EnterExtensionCode";
            this._extend.UseVisualStyleBackColor = false;
            this._extend.Click += new System.EventHandler(this._extend_Click);
            // 
            // _activateTitle
            // 
            this._activateTitle.AutoSize = true;
            this._activateTitle.BackColor = System.Drawing.Color.Transparent;
            this._activateTitle.Cursor = System.Windows.Forms.Cursors.Default;
            this._activateTitle.Location = new System.Drawing.Point(16, 16);
            this._activateTitle.Name = "_activateTitle";
            this._activateTitle.Size = new System.Drawing.Size(80, 15);
            this._activateTitle.TabIndex = 0;
            this._activateTitle.Text = "UI_ActivateTitle";
            this._activateTitle.Url = null;
            this._activateTitle.UseMediumFont = false;
            // 
            // _activateOnline
            // 
            this._activateOnline.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this._activateOnline.Location = new System.Drawing.Point(16, 199);
            this._activateOnline.Name = "_activateOnline";
            this._activateOnline.Size = new System.Drawing.Size(482, 36);
            this._activateOnline.TabIndex = 0;
            this._activateOnline.Text = "#UI_ActivateOnline";
            this._activateOnline.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this._activateOnline.UseVisualStyle = true;
            this._activateOnline.UseVisualStyleBackColor = false;
            this._activateOnline.Click += new System.EventHandler(this._activateOnline_Click);
            // 
            // _activateManually
            // 
            this._activateManually.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this._activateManually.Location = new System.Drawing.Point(16, 251);
            this._activateManually.Name = "_activateManually";
            this._activateManually.Size = new System.Drawing.Size(482, 36);
            this._activateManually.TabIndex = 1;
            this._activateManually.Text = "#UI_ActivateManually";
            this._activateManually.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this._activateManually.UseVisualStyle = true;
            this._activateManually.UseVisualStyleBackColor = false;
            this._activateManually.Click += new System.EventHandler(this._activateManually_Click);
            // 
            // _notice
            // 
            this._notice.BackColor = System.Drawing.Color.Transparent;
            this._notice.Cursor = System.Windows.Forms.Cursors.Default;
            this._notice.Location = new System.Drawing.Point(16, 44);
            this._notice.Name = "_notice";
            this._notice.Size = new System.Drawing.Size(482, 61);
            this._notice.TabIndex = 0;
            this._notice.Url = null;
            this._notice.UseMediumFont = true;
            // 
            // _requiredSummary
            // 
            this._requiredSummary.BackColor = System.Drawing.Color.Transparent;
            this._requiredSummary.Cursor = System.Windows.Forms.Cursors.Default;
            this._requiredSummary.Location = new System.Drawing.Point(13, 367);
            this._requiredSummary.Name = "_requiredSummary";
            this._requiredSummary.Size = new System.Drawing.Size(482, 17);
            this._requiredSummary.TabIndex = 15;
            this._requiredSummary.Text = "#UI_AboutActivationRequiredSimpleSummary";
            this._requiredSummary.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this._requiredSummary.Url = null;
            this._requiredSummary.UseMediumFont = false;
            // 
            // _newSerial
            // 
            this._newSerial.BackColor = System.Drawing.Color.Transparent;
            this._newSerial.Cursor = System.Windows.Forms.Cursors.Hand;
            this._newSerial.Location = new System.Drawing.Point(21, 309);
            this._newSerial.Name = "_newSerial";
            this._newSerial.Size = new System.Drawing.Size(261, 16);
            this._newSerial.TabIndex = 17;
            this._newSerial.Text = "#UI_EnterNewSerialActivation";
            this._newSerial.Url = "#";
            this._newSerial.UseMediumFont = false;
            this._newSerial.Click += new System.EventHandler(this._newSerial_Click);
            // 
            // _moreAboutActivationLink
            // 
            this._moreAboutActivationLink.BackColor = System.Drawing.Color.Transparent;
            this._moreAboutActivationLink.Cursor = System.Windows.Forms.Cursors.Hand;
            this._moreAboutActivationLink.Location = new System.Drawing.Point(13, 392);
            this._moreAboutActivationLink.Name = "_moreAboutActivationLink";
            this._moreAboutActivationLink.Size = new System.Drawing.Size(482, 17);
            this._moreAboutActivationLink.TabIndex = 18;
            this._moreAboutActivationLink.Text = "#UI_TellMeMoreActivation";
            this._moreAboutActivationLink.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this._moreAboutActivationLink.Url = "#";
            this._moreAboutActivationLink.UseMediumFont = false;
            this._moreAboutActivationLink.Click += new System.EventHandler(this._tellMeMore_LinkClicked);
            // 
            // _registrationPanel
            // 
            this._registrationPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this._registrationPanel.BackColor = System.Drawing.Color.Transparent;
            this._registrationPanel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this._registrationPanel.Controls.Add(this._nicknameLabel);
            this._registrationPanel.Controls.Add(this._nicknameText);
            this._registrationPanel.Location = new System.Drawing.Point(13, 101);
            this._registrationPanel.Name = "_registrationPanel";
            this._registrationPanel.PaintFakeBackground = true;
            this._registrationPanel.Size = new System.Drawing.Size(491, 87);
            this._registrationPanel.TabIndex = 19;
            // 
            // _nicknameLabel
            // 
            this._nicknameLabel.AutoSize = true;
            this._nicknameLabel.Location = new System.Drawing.Point(15, 17);
            this._nicknameLabel.Name = "_nicknameLabel";
            this._nicknameLabel.Size = new System.Drawing.Size(149, 13);
            this._nicknameLabel.TabIndex = 2;
            this._nicknameLabel.Text = "#UI_ActivationNicknameNote";
            // 
            // _nicknameText
            // 
            this._nicknameText.Location = new System.Drawing.Point(18, 40);
            this._nicknameText.Name = "_nicknameText";
            this._nicknameText.Size = new System.Drawing.Size(450, 20);
            this._nicknameText.TabIndex = 1;
            // 
            // ActivationPanel
            // 
            this.Name = "ActivationPanel";
            this.SidePanel.ResumeLayout(false);
            this.BodyPanel.ResumeLayout(false);
            this.BodyPanel.PerformLayout();
            this._registrationPanel.ResumeLayout(false);
            this._registrationPanel.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Created once and reused on later InitializePanel calls, so the Tick handler is attached
        /// only once.
        /// </summary>
        private System.Windows.Forms.Timer _continueTimer;
        /// <summary>
        /// Seconds left before "activate later" can be enabled; the tick handler lowers it by one
        /// per tick.
        /// </summary>
        private int _continueDelay;

        public ActivationPanel(ActivationLimit limit)
            : base(limit)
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

            _notice.Text = SR.GetString("UI_ActivationNotice", SuperForm.Context.SupportInfo.Product);
            _activateTitle.Text = SR.GetString("UI_ActivateTitle", SuperForm.Context.SupportInfo.Product);

        
            _nicknameText.Font = SuperForm.FieldFont;
            try
            {
                // The profile lookup may throw InvalidOperationException; the catch below ignores
                // it and leaves the nickname box as the designer created it.
                ActivationProfileCollection profiles = limit.GetProfilesForThisMachine();

                // Uses the first profile's assigned name, and falls back to the machine name when
                // there are no profiles or that name is null.
                if (profiles.Count > 0 && profiles[0].AssignedName != null)
                {
                    _nicknameText.Text = profiles[0].AssignedName;
                }
                else
                {
                    _nicknameText.Text = Environment.MachineName;
                }
            }
            catch (InvalidOperationException) {}

            _activateOnline.Image = Images.Go_png;
            _activateManually.Image = Images.Go_png;

            _requiredSummary.Image = Images.Notice_png;
            _moreAboutActivationLink.Image = Images.Notice_png;

            _newSerial.Visible = limit.License.CanUnlockBySerial;

            // With no activation servers the online button is hidden, and the manual button moves
            // up 52 pixels (251 − 199 in the designer) into the online button's slot.
            if (limit.Servers.Count == 0)
            {
                _activateOnline.Enabled = false;
                _activateOnline.Visible = false;

                _activateManually.Top -= (52);
            }

            // Runs after the shift above, so the manual button is hidden whether or not it was
            // moved.
            if (!limit.CanActivateByCode || limit.HideManualButton)
            {
                _activateManually.Enabled = false;
                _activateManually.Visible = false;
            }
        }

		protected internal override void InitializePanel()
		{
            ActivationLimit limit = Limit as ActivationLimit;

            Button button = null;

            button = AddBottomButton("#UI_Cancel");
            button.Click += new EventHandler(_cancel_Click);
            // Setting the form's CancelButton lets Escape act like Cancel, which returns Failure.
            _superForm.CancelButton = button;

            _activateLater = AddBottomButton("#UI_ActivateLater");
            _activateLater.Click += new EventHandler(_activateLater_Click);
            // When delaying is not allowed the button is hidden. When it is allowed and
            // ContinueDelay is positive, the button stays disabled until the countdown ends.
            if (!limit.CanDelayActivation(_superForm.Context))
            {
                _activateLater.Visible = false;
                _activateLater.Enabled = false;
            }
            else if (limit.ContinueDelay > 0)
            {
                if (_continueTimer == null)
                {
                    _continueTimer = new System.Windows.Forms.Timer();
                    _continueTimer.Tick += new EventHandler(_continueTimer_Tick);
                }

                // With ContinueDelay 5 the ticks show "(4)", "(3)", "(2)" and "(1)", and the fifth
                // tick reaches 0 and stops the timer. The caption has no count until the first
                // tick.
                _continueTimer.Interval = 1000;
                _continueDelay = limit.ContinueDelay;
                _continueTimer.Start();

                _activateLater.Enabled = false;
                // Restored to true only by the tick handler once the countdown reaches zero.
                CanClose = false;
            }


            // Set to true if any listed limit reports CanExtend, and decides whether the extend
            // button is shown.
            bool anyExtendable = false;

            // Vertical position for the next status control; each label or bar moves it to its own
            // bottom plus a 4-pixel gap.
            int topCursor = 0;

            // Clearing first keeps repeated InitializePanel calls from stacking duplicate rows.
            _statusPanel.Controls.Clear();

            // A null result means there are no extendable limits, so no rows are built.
            Limit[] extendableLimits = (Limit as ActivationLimit).GetStateLimits("Unactivated").FindExtendableLimits();
            if (extendableLimits != null)
            {
                foreach (Limit l in extendableLimits)
                {
                    IExtendableLimit extendable = l as IExtendableLimit;
                    int floor, ceiling, cursor;
                    // floor, ceiling and cursor describe the limit's use range and drive the
                    // progress bar below.
                    extendable.GetUseRange(_superForm.Context, out floor, out ceiling, out cursor);
                    string description = extendable.GetUseDescription(_superForm.Context);

                    // A limit without a description gets no label, but can still get a bar.
                    if (description != null)
                    {
                        ShadowLabel statusLabel = new ShadowLabel();
                        statusLabel.Width = _statusPanel.Width;
                        statusLabel.Top = topCursor;
                        // The size switch counts every extendable limit, including those without a
                        // description. Under 4 limits get 40-pixel medium-font labels, and 4 or
                        // more get 30-pixel labels so they fit the 217-pixel panel.
                        if (extendableLimits.Length < 4)
                        {
                            statusLabel.Height = 40;
                            statusLabel.UseMediumFont = true;
                        }
                        else
                        {
                            statusLabel.Height = 30;
                            statusLabel.UseMediumFont = false;
                        }
                        statusLabel.TextAlign = ContentAlignment.BottomLeft;
                        statusLabel.Text = description;
                        statusLabel.BackColor = Color.Transparent;
                        _statusPanel.Controls.Add(statusLabel);
                        topCursor = statusLabel.Bottom + 4;
                        statusLabel.BringToFront();
                    }


                    // A bar is only added when cursor is non-negative and ceiling is positive.
                    if (cursor >= 0 && ceiling > 0)
                    {

                        System.Windows.Forms.ProgressBar statusBar = new ProgressBar();
                        statusBar.Width = _statusPanel.Width;
                        statusBar.Top = topCursor;
                        if (extendableLimits.Length < 4)
                        {
                            statusBar.Height = 24;
                        }
                        else
                        {
                            statusBar.Height = 16;
                        }

                        statusBar.Minimum = 0;
                        // The bar runs from 0 to ceiling − floor and shows the larger of ceiling −
                        // cursor and floor. For example, floor 0, ceiling 30 and cursor 12 give
                        // Maximum 30 and Value 18.
                        statusBar.Maximum = ceiling - floor;
                        statusBar.Value = Math.Max((ceiling - cursor), floor);
                        statusBar.Step = 1;

                        statusBar.Style = ProgressBarStyle.Continuous;

                        _statusPanel.Controls.Add(statusBar);
                        topCursor = statusBar.Bottom + 4;

                        statusBar.BringToFront();

                    }


                    anyExtendable |= extendable.CanExtend;
                }
            }

            // The extend button needs at least one extendable limit and must not be hidden by the
            // limit.
            _extend.Visible = anyExtendable && !limit.HideExtendButton;

            // The license-agreement link is only added when the license has a EULA address.
            if (Limit.License.EulaAddress != null)
            {
                Label eulaLink = AddBottomLabel(SR.GetString("UI_LicenseAgreement"), "#", Images.License_png);
                eulaLink.Click += new EventHandler(_eulaLink_LinkClicked);
            }
		}

        protected internal override void PanelShown(bool safeToChange)
        {
            base.PanelShown (safeToChange);

			// Moves focus to the control after _notice in tab order, wrapping around if needed.
			SelectNextControl (_notice, true, true, true, true);

            // The reactivation notice is only shown if the limit has already activated,
            // safeToChange is true and _firstInitialization is set.
            if ((((ActivationLimit)Limit).HasActivated))
            {
                if (safeToChange && _firstInitialization)
                    ShowMessageBox("UI_ReactivationNotice", null, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        protected virtual void HandleActivateLater()
        {
			// CanDelayActivation is checked again at click time; if it now fails, the click does
			// nothing.
			if (((ActivationLimit)Limit).CanDelayActivation(_superForm.Context))
				Return(FormResult.Success);
		}

        protected virtual void HandleActivateOnline()
        {
            // The nickname is stored in the context under "MachineName" before the online page
            // opens; the manual path does the same.
            SuperForm.Context.Items["MachineName"] = _nicknameText.Text;
            ShowPage("ACTIVATEONLINE", new PanelResultHandler(HandleOnlinePanelResult), false);
        }

        private void HandleOnlinePanelResult(FormResult result)
        {
            // Only Success and Failure close this panel, so any other result leaves the user here
            // to try another path.
            switch (result)
            {
                case FormResult.Success:
                    Return(FormResult.Success);
                    break;
                case FormResult.Failure:
                    Return(FormResult.Failure);
                    break;
            }
        }

        protected virtual void HandleActivateManually()
        {
            SuperForm.Context.Items["MachineName"] = _nicknameText.Text;
            ShowPage("ACTIVATEMANUALLY", new PanelResultHandler(HandleManualPanelResult), false);
        }

        private void HandleManualPanelResult(FormResult result)
        {
            switch (result)
            {
                case FormResult.Success:
                    Return(FormResult.Success);
                    break;
                case FormResult.Failure:
                    Return(FormResult.Failure);
                    break;
            }
        }


        protected virtual void HandleExtend()
        {
            Limit[] extendableLimits = (Limit as ActivationLimit).GetStateLimits("Unactivated").FindExtendableLimits(true);

            // Without any extendable limits the EXTEND page is not opened, which also covers F6
            // pressed while the extend button is hidden.
            if (extendableLimits == null || extendableLimits.Length == 0)
                return; 
                
            ShowPage("EXTEND", new PanelResultHandler(HandleExtendResult));
        }

        private void HandleExtendResult(FormResult result)
        {
            switch (result)
            {
                case FormResult.Success:
                    // After a successful extension the panel stays open, and "activate later" is
                    // enabled again if delaying is now allowed.
                    _activateLater.Enabled = ((ActivationLimit)Limit).CanDelayActivation(_superForm.Context);
                    break;
                case FormResult.Failure:
                    Return(FormResult.Failure);
                    break;
            }
        }

        protected virtual void HandleTellMeMore()
        {
            // Opens the "ACTIVATEOINFO" page with no result handler, so its outcome does not
            // affect this panel.
            ShowPage("ACTIVATEOINFO", null);
        }

		private void _continueTimer_Tick(object sender, EventArgs e)
		{
			_continueDelay--;

			// While time remains, the caption shows the seconds left after the normal text.
			if (_continueDelay > 0)
			{
				_activateLater.Text = String.Format("{0} ({1})", SR.GetString("UI_ActivateLater"), _continueDelay);
			}
			else
			{
				_continueTimer.Stop();

				// At zero the timer stops, the caption is reset and the button's state is decided
				// again from CanDelayActivation.
				_activateLater.Enabled = ((ActivationLimit)Limit).CanDelayActivation(_superForm.Context);
				_activateLater.Text = SR.GetString("UI_ActivateLater");
				CanClose = true;
			}
		}

        private void _activateLater_Click(object sender, EventArgs e)
        {
            HandleActivateLater();
        }

        private void _cancel_Click(object sender, EventArgs e)
        {
            Return(FormResult.Failure);
        }

        private void _extend_Click(object sender, EventArgs e)
        {
            HandleExtend();
        }

        private void _tellMeMore_LinkClicked(object sender, EventArgs e)
        {
            HandleTellMeMore();
        }

        private void _activateOnline_Click(object sender, EventArgs e)
        {
            HandleActivateOnline();
        }

        private void _activateManually_Click(object sender, EventArgs e)
        {
            HandleActivateManually();
        }

        private void _eulaLink_LinkClicked(object sender, EventArgs e)
        {
            HandleEula();
        }

        /// <summary>
        /// The button and title fonts are taken from the form's theme after the base class has
        /// applied its own changes.
        /// </summary>
        protected internal override void UpdateFromTheme()
        {
            base.UpdateFromTheme();

            _activateOnline.Font = SuperForm.MediumFont;
            _activateManually.Font = SuperForm.MediumFont;
            _activateTitle.Font = SuperForm.TitleFont;
        }

        protected internal override void HandleKeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                // F6 is marked handled and runs the extend path even if the extend button is
                // hidden.
                case Keys.F6:
                    e.Handled = true;
                    _extend_Click(_extend, EventArgs.Empty);
                    break;

                case Keys.F7:
                    // F7 only checks CanActivateByCode, not HideManualButton, and leaves e.Handled
                    // unchanged.
                    if (((ActivationLimit)Limit).CanActivateByCode)
                    {
                        _activateManually_Click(_activateManually, EventArgs.Empty);
                    }
                    break;
            }

            // Every key, including F6 and F7, is also passed to the base handler.
            base.HandleKeyDown (sender, e);
        }

        private void _newSerial_Click(object sender, EventArgs e)
        {
            HandleNewSerial();
        }
    }
}
