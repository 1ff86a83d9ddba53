/*
 * Registers one RegistrationLimit online with the given registration values and shows progress,
 * then either success or an error panel. It has one request where the extend panel has one per
 * limit. PanelShown starts StartRequest on the first showing. StartRequest issues RegisterAsync
 * with Completed as its callback, and Completed maps the single result to a return value or a
 * view. Retry calls StartRequest again, which replaces `_request`.
 */
using System;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Resources;
using System.Drawing;
using ZaltaVex.Licensing.v4;

namespace ZaltaVex.Licensing.v3
{
	internal class RegisterOnlinePanel : SuperFormPanel
	{
		protected override void Dispose(bool disposing)
		{
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this._progressing = new System.Windows.Forms.ProgressBar();
			this._registeringNotice = new ShadowLabel();
			this._errorPanel = new System.Windows.Forms.Panel();
			this._errorImage = new System.Windows.Forms.PictureBox();
			this._details = new ZaltaVex.Licensing.v4.SkinnedButton();
			this._errorNotice = new ShadowLabel();
			this._successLabel = new ShadowLabel();
			this._errorPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// _progressing
			// 
			this._progressing.Location = new System.Drawing.Point(146, 160);
			this._progressing.Maximum = 10;
			this._progressing.Name = "_progressing";
			this._progressing.Size = new System.Drawing.Size(392, 23);
			this._progressing.TabIndex = 0;
			// 
			// _registeringNotice
			// 
			this._registeringNotice.AutoSize = true;
			this._registeringNotice.BackColor = System.Drawing.Color.Transparent;
			this._registeringNotice.Cursor = System.Windows.Forms.Cursors.Default;
			this._registeringNotice.Location = new System.Drawing.Point(147, 131);
			this._registeringNotice.Name = "_registeringNotice";
			this._registeringNotice.Size = new System.Drawing.Size(0, 13);
			this._registeringNotice.TabIndex = 1;
			this._registeringNotice.Url = null;
			this._registeringNotice.UseMediumFont = true;
			// 
			// _errorPanel
			// 
			this._errorPanel.BackColor = System.Drawing.Color.Transparent;
			this._errorPanel.Controls.Add(this._errorImage);
			this._errorPanel.Controls.Add(this._details);
			this._errorPanel.Controls.Add(this._errorNotice);
			this._errorPanel.Location = new System.Drawing.Point(146, 212);
			this._errorPanel.Name = "_errorPanel";
			this._errorPanel.Size = new System.Drawing.Size(395, 116);
			this._errorPanel.TabIndex = 3;
			this._errorPanel.Visible = false;
			// 
			// _errorImage
			// 
			this._errorImage.Location = new System.Drawing.Point(0, 0);
			this._errorImage.Name = "_errorImage";
			this._errorImage.Size = new System.Drawing.Size(48, 48);
			this._errorImage.TabIndex = 6;
			this._errorImage.TabStop = false;
			// 
			// _details
			// 
			this._details.Location = new System.Drawing.Point(297, 88);
			this._details.Name = "_details";
			this._details.Size = new System.Drawing.Size(95, 25);
			this._details.TabIndex = 5;
			this._details.Text = "#UI_Details";
			this._details.Click += new System.EventHandler(this._details_Click);
			// 
			// _errorNotice
			// 
			this._errorNotice.Cursor = System.Windows.Forms.Cursors.Default;
			this._errorNotice.Location = new System.Drawing.Point(54, 0);
			this._errorNotice.Name = "_errorNotice";
			this._errorNotice.Size = new System.Drawing.Size(341, 72);
			this._errorNotice.TabIndex = 2;
			this._errorNotice.Text = "#UI_RegistrationOnlineErrors";
			this._errorNotice.Url = null;
			this._errorNotice.UseMediumFont = true;
			// 
			// _successLabel
			// 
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
			// 
			// RegisterOnlinePanel
			// 
			this.Controls.Add(this._registeringNotice);
			this.Controls.Add(this._successLabel);
			this.Controls.Add(this._errorPanel);
			this.Controls.Add(this._progressing);
			this.Name = "RegisterOnlinePanel";
			this._errorPanel.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		/// <summary>
		/// Cancels a running registration when the handle goes away; Completed ignores late
		/// callbacks once Parent is null.
		/// </summary>
		protected override void DestroyHandle()
		{
			base.DestroyHandle();

			if (this._request != null && !this._request.IsComplete)
					this._request.Cancel();
		}

		/// <summary>
		/// Passed unchanged to RegisterAsync on every attempt, including retries.
		/// </summary>
		private LicenseValuesDictionary _regInfo;

		public RegisterOnlinePanel(RegistrationLimit limit, LicenseValuesDictionary regInfo)
			: base(limit)
		{
			this.InitializeComponent();
			this._regInfo = regInfo;
		}
		AsyncValidationRequest _request;
        private System.Windows.Forms.Timer _timer;
        private System.Windows.Forms.Button _cancel;
		private System.Windows.Forms.Button _goBack;
		private System.Windows.Forms.Button _retry;
		
        private System.Windows.Forms.ProgressBar _progressing;
		private ShadowLabel _registeringNotice;
		private System.Windows.Forms.Panel _errorPanel;
		private ShadowLabel _errorNotice;
		private SkinnedButton _details;
		private System.Windows.Forms.PictureBox _errorImage;
		private ShadowLabel _successLabel;

		protected void StartRequest()
		{
			RegistrationLimit limit = this.Limit as RegistrationLimit;
			
			this._registeringNotice.Text = SR.GetString("UI_RegisteringOnlineNotice");

			// Each call replaces `_request`, so Completed, the timer and the cancel button always
			// act on the latest attempt.
			this._request = limit.RegisterAsync(this.SuperForm.Context, true, this._regInfo, new EventHandler(this.Completed));

			// Without a timer, the bar animates itself in marquee style instead.
			if (this._timer != null)
				this._timer.Enabled = true;
			else
				this._progressing.Style = ProgressBarStyle.Marquee;
		}

		protected internal override void InitializePanel()
		{
			// The first showing offers Stop with Retry and Go Back hidden; later showings offer
			// Cancel with both visible.
			if (this.FirstInitialization)
				this._cancel = this.AddBottomButton("UI_Stop", 30);
			else
				this._cancel = this.AddBottomButton("UI_Cancel", 30);
			this._cancel.Click += new EventHandler(this._cancel_Click);

			this._retry = this.AddBottomButton("UI_Retry");
			this._retry.Click += new EventHandler(this._retry_Click);
			this._retry.Visible = !this.FirstInitialization;

			this._goBack = this.AddBottomButton("UI_GoBack");
			this._goBack.Click += new EventHandler(this._goBack_Click);
			this._goBack.Visible = !this.FirstInitialization;

			this.SuperForm.CancelButton = this._cancel;
			this.SuperForm.AcceptButton = this._retry;
		}
		
		private void Completed(object sender, EventArgs e)
		{
			if (this.Parent == null) return;
			// Valid shows success, Retry returns Retry, Canceled returns Incomplete, and any other
			// result shows the error panel.
			v4.ValidationResult result = this._request.GetResult();
			switch (result)
			{
				case v4.ValidationResult.Valid:
					this.BeginInvoke(new MethodInvoker(this.ShowOK));
					break;
				case v4.ValidationResult.Retry:
					this.Return(FormResult.Retry);
					break;
				case v4.ValidationResult.Canceled:
					this.Return(FormResult.Incomplete);
					break;
				default:
					this.BeginInvoke(new MethodInvoker(this.ShowErrorPanel));
					break;
			}
		}

		private void ShowOK()
		{
			this.ShowControlsWithEffects(TriBoolValue.Default, this._successLabel, this._progressing, this._cancel, this._registeringNotice);
			// The bottom buttons are replaced by one OK button, which becomes the accept button.
			this.ClearBottomControls();
			Button ok = this.AddBottomButton("UI_OK");
			ok.Click += new EventHandler(this.ok_Click);
			this.SuperForm.AcceptButton = ok;
			ok.Select();
		}

		private void ShowErrorPanel()
		{
			this._cancel.Text = SR.GetString("UI_Cancel");
			this.ShowControlsWithEffects(TriBoolValue.Yes, this._errorPanel, this._retry, this._goBack);
			this._retry.Select();
			// Resets the marquee style that StartRequest or Retry may have set.
			_progressing.Style = ProgressBarStyle.Blocks;
		}
		
		private void _retry_Click(object sender, EventArgs e)
		{
			this._cancel.Text = SR.GetString("UI_Stop");
			// Hides the error controls and restores the Stop caption before a fresh registration
			// starts.
			this.ShowControlsWithEffects(TriBoolValue.No, this._errorPanel, this._retry, this._goBack);
			if (this._timer != null)
				this._timer.Enabled = true;
			else
                this._progressing.Style = ProgressBarStyle.Marquee;
			
			this.StartRequest();
		}

		private void _details_Click(object sender, EventArgs e)
		{
			// The error is first offered to OnErrorOccurred handlers. If one sets Handled, the
			// built-in report panel is not shown.
			LicenseEventArgs args = new LicenseEventArgs(this.Limit.License, _superForm.Context, _superForm.Context.LatestValidationRecord);
			SecureLicenseManager.OnErrorOccurred(args);
			if (args.Handled) return;

			ValidationRecordCollection records = new ValidationRecordCollection(new ValidationRecord[] { _superForm.Context.LatestValidationRecord });
			this.ShowPanel(new ErrorReportPanel(null, null, SR.GetString("UI_ErrorsConnectingToServer"), records, true), null);
		}

		private void ok_Click(object sender, EventArgs e)
		{
			this.Return(FormResult.Complete | FormResult.IncludeAcceptButton);
		}

        private void _cancel_Click(object sender, EventArgs e)
        {
			// With no running request the panel returns Incomplete; otherwise the request is
			// canceled and its outcome arrives through Completed.
			if (this._request == null || this._request.IsComplete)
				this.Return(FormResult.Incomplete);
			else
				this._request.Cancel();
        }

        private void _timer_Tick(object sender, EventArgs e)
        {
			_progressing.Increment(1);
			if (_progressing.Value == _progressing.Maximum)
				_progressing.Value = _progressing.Minimum;

			// The animation stops and the bar empties once the current request completes.
			if (this._request.IsComplete)
			{
				this._timer.Enabled = false;
				_progressing.Value = _progressing.Minimum;
			}
        }

		private void _goBack_Click(object sender, EventArgs e)
		{
			this.Return(FormResult.Incomplete);
		}

		protected internal override void PanelShown(bool safeToChange)
		{
			base.PanelShown(safeToChange);
			// Registration starts automatically only on the first showing, and only when
			// safeToChange.
			if (this._firstInitialization)
			{
				if (safeToChange)
					this.StartRequest();
			}
		}
	}
}
