using System;
using System.Drawing;
using System.Windows.Forms;
using ZaltaVex.Licensing.v3;

namespace ZaltaVex.Licensing.v4
{
	/// <summary>
	/// Shows a notice and the validation records behind it. It only reports: its button returns
	/// Incomplete, so nothing is granted through it.
	/// </summary>
	internal class ErrorReportPanel : SuperFormPanel
	{
		private readonly Label _notice;
		private readonly TextBox _details;
		private readonly bool _canGoBack;

		public ErrorReportPanel(Limit limit, string title, string notice, ValidationRecordCollection records)
			: this(limit, title, notice, records, false)
		{
		}

		/// <summary>
		/// title, when given, heads the notice. canGoBack names the button "Go Back" instead of "OK".
		/// </summary>
		public ErrorReportPanel(Limit limit, string title, string notice, ValidationRecordCollection records, bool canGoBack)
			: base(limit)
		{
			_canGoBack = canGoBack;

			_notice = new Label();
			_notice.Location = new Point(12, 12);
			_notice.Size = new Size(520, 48);
			_notice.BackColor = Color.Transparent;
			_notice.Text = title == null ? notice : title + Environment.NewLine + notice;

			_details = new TextBox();
			_details.Location = new Point(12, 66);
			_details.Size = new Size(520, 200);
			_details.Multiline = true;
			_details.ReadOnly = true;
			_details.ScrollBars = ScrollBars.Vertical;
			_details.Text = records == null ? String.Empty : records.ToString();

			Controls.Add(_notice);
			Controls.Add(_details);
		}

		protected internal override void InitializePanel()
		{
			Button close = AddBottomButton(_canGoBack ? "UI_GoBack" : "UI_OK");
			close.Click += new EventHandler(close_Click);
			SuperForm.AcceptButton = close;
			SuperForm.CancelButton = close;
		}

		private void close_Click(object sender, EventArgs e)
		{
			Return(FormResult.Incomplete);
		}
	}
}
