/*
 * Runs an online registration request for the current registration limit and shows its progress
 * and outcome on a wizard panel. StartRequest launches the asynchronous request with Completed as
 * its callback, and a progress bar animates meanwhile. Completed routes the result: success and
 * general failures go through BeginInvoke to show the OK button or the error panel, while retry
 * and cancel results return from the panel at once. On first initialization the request starts by
 * itself once the panel is shown.
 */
using System;
using System.Windows.Forms;
using ZaltaVex.Licensing.v3;

namespace ZaltaVex.Licensing.v4
{
	internal class RegisterOnlinePanel : SuperFormPanel
	{
		private System.Windows.Forms.ProgressBar _progressing;
		private ShadowLabel _registeringNotice;
		private System.Windows.Forms.Panel _errorPanel;
		private ShadowLabel _errorNotice;
		private System.Windows.Forms.Button _details;
		private System.Windows.Forms.PictureBox _errorImage;
		private ShadowLabel _successLabel;

		private LicenseValuesDictionary _regInfo;
		private AsyncValidationRequest _request;
		System.Windows.Forms.Timer _timer;

		Button _cancel, _goBack, _retry;

		protected override void Dispose( bool disposing )
		{
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			this._progressing = new System.Windows.Forms.ProgressBar();
			this._registeringNotice = new ShadowLabel();
			this._errorPanel = new System.Windows.Forms.Panel();
			this._errorImage = new System.Windows.Forms.PictureBox();
			this._details = new System.Windows.Forms.Button();
			this._errorNotice = new ShadowLabel();
			this._successLabel = new ShadowLabel();
			this._errorPanel.SuspendLayout();
			this.SuspendLayout();
			this._progressing.Location = new System.Drawing.Point(146, 160);
			this._progressing.Maximum = 10;
			this._progressing.Name = "_progressing";
			this._progressing.Size = new System.Drawing.Size(392, 23);
			this._progressing.TabIndex = 0;
			this._registeringNotice.AutoSize = true;
			this._registeringNotice.BackColor = System.Drawing.Color.Transparent;
			this._registeringNotice.Cursor = System.Windows.Forms.Cursors.Default;
			this._registeringNotice.Location = new System.Drawing.Point(147, 131);
			this._registeringNotice.Name = "_registeringNotice";
			this._registeringNotice.Size = new System.Drawing.Size(0, 13);
			this._registeringNotice.TabIndex = 1;
			this._registeringNotice.Url = null;
			this._registeringNotice.UseMediumFont = true;
			this._errorPanel.BackColor = System.Drawing.Color.Transparent;
			this._errorPanel.Controls.Add(this._errorImage);
			this._errorPanel.Controls.Add(this._details);
			this._errorPanel.Controls.Add(this._errorNotice);
			this._errorPanel.Location = new System.Drawing.Point(146, 212);
			this._errorPanel.Name = "_errorPanel";
			this._errorPanel.Size = new System.Drawing.Size(395, 116);
			this._errorPanel.TabIndex = 3;
			this._errorPanel.Visible = false;
			this._errorImage.Location = new System.Drawing.Point(0, 0);
			this._errorImage.Name = "_errorImage";
			this._errorImage.Size = new System.Drawing.Size(48, 48);
			this._errorImage.TabIndex = 6;
			this._errorImage.TabStop = false;
			this._details.Location = new System.Drawing.Point(297, 88);
			this._details.Name = "_details";
			this._details.Size = new System.Drawing.Size(95, 26);
			this._details.FlatStyle = FlatStyle.System;
			this._details.TabIndex = 5;
			this._details.Text = "#UI_Details";
			this._details.Click += new System.EventHandler(this._details_Click);
			this._errorNotice.Cursor = System.Windows.Forms.Cursors.Default;
			this._errorNotice.Location = new System.Drawing.Point(54, 0);
			this._errorNotice.Name = "_errorNotice";
			this._errorNotice.Size = new System.Drawing.Size(341, 72);
			this._errorNotice.TabIndex = 2;
			this._errorNotice.Text = "#UI_RegistrationOnlineErrors";
			this._errorNotice.Url = null;
			this._errorNotice.UseMediumFont = true;
			this._successLabel.AutoSize = true;
			this._successLabel.BackColor = System.Drawing.Color.Transparent;
			this._successLabel.Cursor = System.Windows.Forms.Cursors.Default;
			this._successLabel.Location = new System.Drawing.Point(147, 131);
			this._successLabel.Name = "_successLabel";
			this._successLabel.Size = new System.Drawing.Size(126, 15);
			this._successLabel.TabIndex = 4;
			this._successLabel.Text = "#UI_RegistrationSuccess";
			this._successLabel.Url = null;
			this._successLabel.UseMediumFont = true;
			this._successLabel.Visible = false;
			this.Controls.Add(this._registeringNotice);
			this.Controls.Add(this._successLabel);
			this.Controls.Add(this._errorPanel);
			this.Controls.Add(this._progressing);
			this.Name = "RegisterOnlinePanel";
			this._errorPanel.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		protected override void DestroyHandle()
		{
			base.DestroyHandle ();
			// Stops an unfinished request so its callback does not act on a panel whose handle is
			// gone.
			if (_request != null && !_request.IsComplete)
				_request.Cancel ();
		}

		protected void StartRequest()
		{
			RegistrationLimit limit = Limit as RegistrationLimit;
			_registeringNotice.Text = SR.GetString("UI_RegisteringOnlineNotice");

			// Completed is called when the request finishes; the returned request object is kept
			// for cancel, timer and result checks.
			_request = limit.RegisterAsync (SuperForm.Context, true, _regInfo, Completed);
			// With a timer, the bar advances by ticks; without one, the marquee style animates it
			// continuously.
			if (_timer != null)
				_timer.Enabled = true;
			else
				_progressing.Style = ProgressBarStyle.Marquee;
		}

		protected internal override void InitializePanel()
		{
			// On first initialization the button reads Stop and retry and go back stay hidden
			// until an error occurs.
			if (FirstInitialization)
				_cancel = AddBottomButton ("UI_Stop", 30);
			else
				_cancel = AddBottomButton ("UI_Cancel", 30);
			_cancel.Click += new System.EventHandler (_cancel_Click);

			_retry = AddBottomButton ("UI_Retry");
			_retry.Click += new System.EventHandler (_retry_Click);
			_retry.Visible = !FirstInitialization;
			_goBack = AddBottomButton ("UI_GoBack");
			_goBack.Click += new System.EventHandler (_goBack_Click);
			_goBack.Visible = !FirstInitialization;

			SuperForm.CancelButton = _cancel;
			SuperForm.AcceptButton = _retry;
		}

		void Completed (object sender, EventArgs e)
		{
			// A panel no longer attached to a parent ignores the result.
			if (Parent == null)
				return;

			ValidationResult r = _request.GetResult ();
			switch (r) {
			case ValidationResult.Valid:
				// BeginInvoke runs ShowOK on the UI thread that owns the controls.
				BeginInvoke (new MethodInvoker (ShowOK));
				break;
			case ValidationResult.Retry:
				Return (FormResult.Retry);
				break;
			case ValidationResult.Canceled:
				Return (FormResult.Incomplete);
				break;
			default:
				BeginInvoke (new MethodInvoker (ShowErrorPanel));
				break;
			}
		}

		private void ShowOK()
		{
			ShowControlsWithEffects (TriBoolValue.Default, _successLabel, _progressing, _cancel, _registeringNotice);
			ClearBottomControls();

			Button ok = AddBottomButton("UI_OK");
			ok.Click += new EventHandler(ok_Click);
			SuperForm.AcceptButton = ok;
			ok.Select();
		}

		private void ShowErrorPanel()
		{
			_cancel.Text = SR.GetString ("UI_Cancel");
			ShowControlsWithEffects (TriBoolValue.Yes, _errorPanel, _retry, _goBack);
			_retry.Select ();
			_progressing.Style = ProgressBarStyle.Blocks;
		}

		private void _retry_Click(object sender, EventArgs e)
		{
			_cancel.Text = SR.GetString("UI_Stop");
			ShowControlsWithEffects (TriBoolValue.No, _errorPanel, _retry, _goBack);
			if (_timer != null)
				_timer.Enabled = true;
			else
				_progressing.Style = ProgressBarStyle.Marquee;
			StartRequest ();
		}

		private void _details_Click(object sender, EventArgs e)
		{
			LicenseEventArgs args = new LicenseEventArgs(Limit.License, _superForm.Context, _superForm.Context.LatestValidationRecord);
			SecureLicenseManager.OnErrorOccurred(args);
			// A subscriber that sets Handled suppresses the built-in error report panel.
			if (args.Handled)
				return;

			ValidationRecordCollection col = new ValidationRecordCollection(new ValidationRecord[] { _superForm.Context.LatestValidationRecord });
			ShowPanel(new ErrorReportPanel(null, null, SR.GetString("UI_ErrorsConnectingToServer"), col, true), null);
		}

		private void ok_Click(object sender, EventArgs e)
		{
			Return(FormResult.Valid);
		}

		private void _cancel_Click(object sender, EventArgs e)
		{
			// With no request running the panel simply leaves; otherwise only the running request
			// is cancelled and the panel stays open.
			if (_request == null || _request.IsComplete)
				Return (FormResult.Incomplete);
			else
				_request.Cancel ();
		}

		private void _timer_Tick(object sender, System.EventArgs e)
		{
			_progressing.Increment (1);
			// Wraps the bar: with Maximum 10, the tick that reaches 10 resets it to Minimum.
			if (_progressing.Value == _progressing.Maximum)
				_progressing.Value = _progressing.Minimum;
			if (_request.IsComplete) 
			{
				_timer.Enabled = false;
				_progressing.Value = _progressing.Minimum;
			}
		}

		private void _goBack_Click(object sender, EventArgs e)
		{
			Return (FormResult.Incomplete);
		}

		protected internal override void PanelShown(bool safeToChange)
		{
			base.PanelShown(safeToChange);
			
			if (_firstInitialization)
			{
				// The request starts automatically only on the first showing, and only when
				// safeToChange is true.
				if (safeToChange)
					StartRequest ();
			}
		}
	}
}
