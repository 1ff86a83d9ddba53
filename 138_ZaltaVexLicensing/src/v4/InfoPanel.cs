using System;
using System.Drawing;
using System.Windows.Forms;
using ZaltaVex.Licensing.v3;

namespace ZaltaVex.Licensing.v4
{
	/// <summary>
	/// Shows a message, or a web page when the message is an address and no link is given; a link, when given,
	/// is offered under the message. It only informs: its button returns Incomplete, so nothing is granted
	/// through it.
	/// </summary>
	internal class InfoPanel : SuperFormPanel
	{
		private readonly Control _content;
		private readonly LinkLabel _link;

		public InfoPanel(string message, Uri link)
		{
			Uri page;
			if (link == null && message != null && Uri.TryCreate(message, UriKind.Absolute, out page))
			{
				WebBrowser browser = new WebBrowser();
				browser.Location = new Point(12, 12);
				browser.Size = new Size(520, 254);
				browser.Url = page;
				_content = browser;
			}
			else
			{
				Label notice = new Label();
				notice.Location = new Point(12, 12);
				notice.Size = new Size(520, 200);
				notice.BackColor = Color.Transparent;
				notice.Text = message;
				_content = notice;
			}
			Controls.Add(_content);

			if (link != null)
			{
				_link = new LinkLabel();
				_link.Location = new Point(12, 220);
				_link.Size = new Size(520, 20);
				_link.BackColor = Color.Transparent;
				_link.Text = link.ToString();
				_link.LinkClicked += new LinkLabelLinkClickedEventHandler(_link_LinkClicked);
				Controls.Add(_link);
			}
		}

		protected internal override void InitializePanel()
		{
			Button close = AddBottomButton("UI_OK");
			close.Click += new EventHandler(close_Click);
			SuperForm.AcceptButton = close;
			SuperForm.CancelButton = close;
		}

		private void _link_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			SharedToolbox.OpenUrl(_link.Text, true);
		}

		private void close_Click(object sender, EventArgs e)
		{
			Return(FormResult.Incomplete);
		}
	}
}
