using System;
using System.Net;
using System.Windows.Forms;

namespace ZaltaVex.Licensing.v4
{
	/// <summary>
	/// A dialog that asks for the proxy server the licence client goes through: its address, user name and
	/// password, under a notice (an SR string id when it starts with '#'). On OK, Proxy holds what was entered.
	/// </summary>
	internal class ProxyForm : Form
	{
		private readonly TextBox _address;
		private readonly TextBox _userName;
		private readonly TextBox _password;
		private IWebProxy _proxy;

		public ProxyForm(IWebProxy proxy, string notice)
		{
			_proxy = proxy;
			Text = "Proxy";
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			StartPosition = FormStartPosition.CenterParent;
			ClientSize = new System.Drawing.Size(360, 190);

			Label noticeLabel = new Label();
			noticeLabel.Text = notice != null && notice.StartsWith("#") ? SR.GetString(notice.Substring(1)) : notice;
			noticeLabel.SetBounds(10, 10, 340, 40);
			Controls.Add(noticeLabel);

			_address = AddField("Address:", 55);
			_userName = AddField("User name:", 85);
			_password = AddField("Password:", 115);
			_password.UseSystemPasswordChar = true;

			WebProxy webProxy = proxy as WebProxy;
			if (webProxy != null && webProxy.Address != null)
				_address.Text = webProxy.Address.ToString();

			Button ok = new Button();
			ok.Text = "OK";
			ok.SetBounds(190, 155, 75, 25);
			ok.Click += ok_Click;
			Controls.Add(ok);
			AcceptButton = ok;

			Button cancel = new Button();
			cancel.Text = "Cancel";
			cancel.DialogResult = DialogResult.Cancel;
			cancel.SetBounds(275, 155, 75, 25);
			Controls.Add(cancel);
			CancelButton = cancel;
		}

		private TextBox AddField(string caption, int top)
		{
			Label label = new Label();
			label.Text = caption;
			label.SetBounds(10, top + 3, 80, 20);
			Controls.Add(label);
			TextBox box = new TextBox();
			box.SetBounds(95, top, 255, 22);
			Controls.Add(box);
			return box;
		}

		/// <summary>The proxy entered, or the one given when the dialog was cancelled.</summary>
		public IWebProxy Proxy
		{
			get { return _proxy; }
		}

		private void ok_Click(object sender, EventArgs e)
		{
			Uri address;
			if (!Uri.TryCreate(_address.Text.Trim(), UriKind.Absolute, out address))
			{
				_address.Focus();
				return;
			}
			WebProxy proxy = new WebProxy(address);
			if (_userName.Text.Length > 0)
				proxy.Credentials = new NetworkCredential(_userName.Text, _password.Text);
			_proxy = proxy;
			DialogResult = DialogResult.OK;
		}
	}
}
