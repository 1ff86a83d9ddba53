/*
 * Extends or renews several limits online at once, sending one background request per limit that
 * has servers, and shows the outcome. The constructor stores the limits, notes whether any of them
 * is a subscription, and prepares a progress timer. InitializePanel adds the bottom buttons.
 * PanelShown calls StartRequest on the first showing. Each RequestEntry reports back through
 * Completed, which waits until every entry has finished and then combines the results. `_requests`
 * runs parallel to `_limits` and is kept across retries, so only failed limits are sent again.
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
	internal partial class ExtendOnlinePanel : SuperFormPanel
	{
		protected override void Dispose(bool disposing)
		{
			base.Dispose(disposing);
		}

		/// <summary>Extends <paramref name="limits"/> (extendable limits) at their servers, one request each.</summary>
		public ExtendOnlinePanel(Limit[] limits)
			: base(limits != null && limits.Length > 0 ? limits[0] : null)
		{
			// The base call runs before this check, which is why it guards null and empty arrays
			// itself.
			Check.NotNull(limits, "limits");
			InitializeComponent();
			_limits = limits;
			foreach (Limit limit in limits)
			{
				// A single subscription limit switches every notice to renewal wording; limits
				// that are not IExtendableLimit are skipped.
				IExtendableLimit extendable = limit as IExtendableLimit;
				if (extendable != null && extendable.IsSubscription)
					_isSubscription = true;
			}
			// The timer only animates the bar. At 100 ms per tick with Maximum 10, the bar wraps
			// about once a second. InitializePanel starts it, and it stops itself once nothing is
			// pending.
			_timer = new System.Windows.Forms.Timer();
			_timer.Interval = 100;
			_timer.Tick += new EventHandler(_timer_Tick);
		}

		private void InitializeComponent()
		{
			this._progressing = new System.Windows.Forms.ProgressBar();
			this._extendingNotice = new ShadowLabel();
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
			// _extendingNotice
			// 
			this._extendingNotice.AutoSize = true;
			this._extendingNotice.Cursor = System.Windows.Forms.Cursors.Default;
			this._extendingNotice.Location = new System.Drawing.Point(143, 131);
			this._extendingNotice.Name = "_extendingNotice";
			this._extendingNotice.Size = new System.Drawing.Size(4, 17);
			this._extendingNotice.TabIndex = 1;
			this._extendingNotice.UseMediumFont = true;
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
			this._errorNotice.UseMediumFont = true;
			// 
			// _successLabel
			// 
			this._successLabel.AutoSize = true;
			this._successLabel.Cursor = System.Windows.Forms.Cursors.Default;
			this._successLabel.Location = new System.Drawing.Point(144, 131);
			this._successLabel.Name = "_successLabel";
			this._successLabel.Size = new System.Drawing.Size(122, 17);
			this._successLabel.TabIndex = 4;
			this._successLabel.Text = "#UI_ExtensionSuccess";
			this._successLabel.UseMediumFont = true;
			this._successLabel.Visible = false;
			// 
			// ExtendOnlinePanel
			// 
			this.Controls.Add(this._successLabel);
			this.Controls.Add(this._errorPanel);
			this.Controls.Add(this._extendingNotice);
			this.Controls.Add(this._progressing);
			this.Name = "ExtendOnlinePanel";
			this._errorPanel.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		/// <summary>
		/// Pending requests are canceled when the handle goes away; Completed also ignores late
		/// callbacks once Parent is null.
		/// </summary>
		protected override void DestroyHandle()
		{
			base.DestroyHandle();

			if (_requests != null)
			foreach (RequestEntry entry in this._requests)
			{	
				if (entry != null && entry.Request != null && !entry.Request.IsComplete)
					entry.Request.Cancel();
			}
		}

		/// <summary>
		/// Indexed like `_limits`; an entry stays null for a limit that has no servers.
		/// </summary>
		private RequestEntry[] _requests;
		private Limit[] _limits;
        private System.Windows.Forms.Timer _timer;
        private System.Windows.Forms.Button _cancel;
		private System.Windows.Forms.Button _goBack;
		private System.Windows.Forms.Button _retry;
		
		private bool _isSubscription;
		
        private System.Windows.Forms.ProgressBar _progressing;
		private ShadowLabel _extendingNotice;
		private System.Windows.Forms.Panel _errorPanel;
		private ShadowLabel _errorNotice;
		private SkinnedButton _details;
		private System.Windows.Forms.PictureBox _errorImage;
		private ShadowLabel _successLabel;

		public void StartRequest()
		{
			this._extendingNotice.Text = SR.GetString(this._isSubscription ? "UI_RenewingOnlineNotice" : "UI_ExtendingOnlineNotice");
			
			// The array is created once and reused by retries, so earlier results stay available
			// to the check below.
			if (this._requests == null)
				this._requests = new RequestEntry[this._limits.Length];
			
            for (int i = 0; i < this._limits.Length; i++)
            {

                IExtendableLimit limit = this._limits[i] as IExtendableLimit;
                // Limits without servers get no entry, and Completed skips null entries, so these
                // limits count as neither success nor failure.
                if (limit.Servers.Count == 0)
                    continue;

                // An entry is replaced only when it is missing or its request finished with a
                // result other than Valid or Retry. For example, after one Valid and one failed
                // limit, Retry resends only the failed one; a running request is left alone.
                if (this._requests[i] == null || (this._requests[i].Request == null || (this._requests[i].Request.IsComplete && 
					this._requests[i].Result != v4.ValidationResult.Valid && this._requests[i].Result != v4.ValidationResult.Retry)))
                    this._requests[i] = new RequestEntry(limit, this._superForm.Context, new EventHandler(this.Completed));
            }
		}

		/// <summary>
		/// On the first showing the cancel button reads Stop and Retry and Go Back stay hidden.
		/// Later showings start with Cancel and both of them visible.
		/// </summary>
		protected internal override void InitializePanel()
		{
			if (this._timer != null)
				this._timer.Enabled = true;

			this._errorNotice.Text = SR.GetString(this._isSubscription ? "UI_RenewalOnlineErrors" : "UI_ExtensionOnlineErrors");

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
		
		/// <summary>
		/// Runs as each request finishes. Returning while any entry is still running means only the
		/// last completion decides. Canceled outranks Retry, which outranks success, and success
		/// needs every entry to be Valid or Retry. For example, Valid+Canceled returns Incomplete,
		/// Valid+Retry returns Retry, and Valid+Invalid shows the error panel.
		/// </summary>
		private void Completed(object sender, EventArgs e)
		{
			if (this.Parent == null) return;
			bool success = true, canceled = false, retry = false;

			foreach (RequestEntry entry in this._requests)
			{
				if (entry == null)
					continue;
				if (entry.Request != null && !entry.Request.IsComplete)
					return;
				canceled |= entry.Result == v4.ValidationResult.Canceled;
				retry |= entry.Result == v4.ValidationResult.Retry;
				success &= entry.Result == v4.ValidationResult.Retry || entry.Result == v4.ValidationResult.Valid;
			}
			
			if (canceled)
			{
				this.Return(FormResult.Incomplete);
			}
			else if (retry)
			{
				this.Return(FormResult.Retry);
			}
			else if (success)
			{
				// BeginInvoke posts the control changes to the panel's UI thread.
				this.BeginInvoke(new MethodInvoker(this.ShowOK));
			}
			else
			{
				this.BeginInvoke(new MethodInvoker(this.ShowErrorPanel));
			}
		}

		private void ShowOK()
		{
			this.ShowControlsWithEffects(TriBoolValue.Default, this._successLabel,  this._progressing, this._cancel, this._extendingNotice);
			// The bottom buttons are replaced by a single OK button, which becomes the accept
			// button.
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
			// Resets the marquee style that a retry may have set.
			_progressing.Style = ProgressBarStyle.Blocks;
		}
		
		private void ok_Click(object sender, EventArgs e)
		{
			this.Return(FormResult.Complete | FormResult.IncludeAcceptButton);
		}

        private void _cancel_Click(object sender, EventArgs e)
        {
			// If every request has finished, the click closes the panel. Otherwise it cancels the
			// requests, and a Canceled result then reaches Completed, which returns Incomplete.
			bool complete = true;
			if (this._requests != null)
			foreach (RequestEntry entry in this._requests)
				complete &= entry == null || entry.Request.IsComplete;
			if (complete)
				this.Return(FormResult.Complete | FormResult.IncludeCancelButton);
			else
				foreach (RequestEntry entry in this._requests)
					if (entry != null)
						entry.Request.Cancel();
        }

        private void _timer_Tick(object sender, EventArgs e)
        {
			// The bar counts 1 to 9, and on reaching 10 (Maximum) it jumps back to 0.
			_progressing.Increment(1);
			if (_progressing.Value == _progressing.Maximum)
				_progressing.Value = _progressing.Minimum;

			// The timer stops and the bar empties once no entry has a pending request.
			foreach (RequestEntry entry in this._requests)
				if (entry != null && entry.Request != null && !entry.Request.IsComplete)
					return;
			this._timer.Enabled = false;
			_progressing.Value = _progressing.Minimum;
        }

		private void _goBack_Click(object sender, EventArgs e)
		{
			this.Return(FormResult.Incomplete);
		}

		private void _retry_Click(object sender, EventArgs e)
		{
			// Restores the Stop caption, hides the error controls, restarts the animation and
			// resends only the limits that failed.
			this._cancel.Text = SR.GetString("UI_Stop");
			this.ShowControlsWithEffects(TriBoolValue.No, this._errorPanel, this._retry, this._goBack);
            if (this._timer != null)
    			this._timer.Enabled = true;
            else
                this._progressing.Style = ProgressBarStyle.Marquee;
			
			this.StartRequest();
		}

		private void _details_Click(object sender, EventArgs e)
		{
			// The report shows only the context's latest validation record.
			ValidationRecordCollection records = new ValidationRecordCollection(new ValidationRecord[] { this.SuperForm.Context.LatestValidationRecord });
			this.ShowPanel(new ErrorReportPanel(null, null, SR.GetString("UI_ErrorsConnectingToServer"), records, true), null);
		}

		protected internal override void PanelShown(bool safeToChange)
		{
			base.PanelShown(safeToChange);
			// Requests start automatically only on the first showing, and only when safeToChange;
			// after that, Retry starts them.
			if (this._firstInitialization)
			{
				if (safeToChange)
					this.StartRequest();
			}
		}
		
		private sealed partial class RequestEntry
		{
			public AsyncValidationRequest Request;
			public v4.ValidationResult Result;
			private EventHandler _completed;

			/// <summary>
			/// Starts the limit's own server extension in the background; errors are reported to
			/// the context, so the details button shows them.
			/// </summary>
			public RequestEntry(IExtendableLimit limit, SecureLicenseContext context, EventHandler completed)
			{
				this._completed = completed;
				this.Request = limit.ExtendAtServerAsync(context, true, new EventHandler(this.Completed));
			}
			
			public void Completed(object sender, EventArgs e)
			{
				if (this.Request == null)
					this.Request = (AsyncValidationRequest)sender;
				this.Result = this.Request.GetResult();
				if (this._completed != null)
					this._completed(sender, e);
			}
		}

	}
}
