using System;
using System.Drawing;
using System.Windows.Forms;
using ZaltaVex.Licensing.v4;

namespace ZaltaVex.Licensing.v3
{
	/// <summary>
	/// The page that extends limits: it shows how far each extendable limit is used, takes an extension code
	/// (when a limit can be extended by code) and, with canExtendOnline, offers to extend the limits at their
	/// servers (ExtendOnlinePanel). It answers Success only after a limit accepted the code or the servers
	/// extended them; Cancel answers Incomplete.
	/// </summary>
	internal class ExtensionPanel : SuperFormPanel
	{
		private readonly Limit[] _limits;
		private readonly bool _canExtendOnline;
		private readonly Label _usage;
		private readonly LicenseCodeTextBox _code;
		private bool _canExtendByCode;

		public ExtensionPanel(bool canExtendOnline, Limit[] limits)
			: base(limits != null && limits.Length > 0 ? limits[0] : null)
		{
			Check.NotNull(limits, "limits");
			_limits = limits;
			_canExtendOnline = canExtendOnline;

			_usage = new Label();
			_usage.Location = new Point(12, 12);
			_usage.Size = new Size(520, 120);
			_usage.BackColor = Color.Transparent;
			Controls.Add(_usage);

			_code = new LicenseCodeTextBox();
			_code.Location = new Point(12, 140);
			_code.Size = new Size(520, 23);
			foreach (Limit limit in limits)
			{
				IExtendableLimit extendable = limit as IExtendableLimit;
				if (extendable != null && extendable.CanExtendByCode)
				{
					_canExtendByCode = true;
					if (extendable.CodeMask != null) _code.Mask = extendable.CodeMask;
					break;
				}
			}
			_code.Visible = _canExtendByCode;
			Controls.Add(_code);
		}

		protected internal override void LoadPanel(SecureLicenseContext context)
		{
			string text = String.Empty;
			foreach (Limit limit in _limits)
			{
				IExtendableLimit extendable = limit as IExtendableLimit;
				if (extendable != null)
					text += extendable.GetUseDescription(context) + Environment.NewLine;
			}
			_usage.Text = text;
		}

		protected internal override void InitializePanel()
		{
			Button cancel = AddBottomButton("UI_Cancel");
			cancel.Click += new EventHandler(cancel_Click);
			SuperForm.CancelButton = cancel;

			if (_canExtendByCode)
			{
				Button extend = AddBottomButton("UI_OK");
				extend.Click += new EventHandler(extend_Click);
				SuperForm.AcceptButton = extend;
			}

			if (_canExtendOnline)
			{
				Button online = AddBottomButton("UI_ExtendOnline");
				online.Click += new EventHandler(online_Click);
			}
		}

		private void extend_Click(object sender, EventArgs e)
		{
			bool extended = false;
			foreach (Limit limit in _limits)
			{
				IExtendableLimit extendable = limit as IExtendableLimit;
				if (extendable != null && extendable.CanExtendByCode && extendable.ExtendByCode(SuperForm.Context, _code.Text))
					extended = true;
			}

			if (extended)
				Return(FormResult.Success);
			else
				ShowMessageBox("E_InvalidExtensionCode", "UI_ValidationNoticeTitle", MessageBoxButtons.OK, MessageBoxIcon.Error);
		}

		private void online_Click(object sender, EventArgs e)
		{
			ShowPanel(new ExtendOnlinePanel(_limits), new PanelResultHandler(HandleExtendOnline));
		}

		private void HandleExtendOnline(FormResult result)
		{
			if (result == FormResult.Success)
				Return(FormResult.Success);
		}

		private void cancel_Click(object sender, EventArgs e)
		{
			Return(FormResult.Incomplete);
		}
	}
}
