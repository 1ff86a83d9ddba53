using System;
using System.Drawing;
using System.Windows.Forms;
using ZaltaVex.Licensing.v3;

namespace ZaltaVex.Licensing.v4
{
	/// <summary>
	/// Asks for the serial number of the earlier version the licence <see cref="Target"/> upgrades. Continue puts it
	/// into the registration information (upgradeSerialNumber) and returns Success, so the registration goes on;
	/// Go back returns Incomplete.
	/// </summary>
	internal class UpgradePanel : SplitPanel
	{
		private readonly SecureLicense _target;
		private readonly ShadowLabel _notice;
		private readonly LicenseCodeTextBox _upgradeSerial;

		public UpgradePanel(SecureLicense target, RegistrationLimit limit)
			: base(limit)
		{
			_target = target;

			_notice = new ShadowLabel();
			_notice.BackColor = Color.Transparent;
			_notice.Location = new Point(16, 16);
			_notice.Size = new Size(340, 60);
			_notice.Text = SR.GetString("UI_UpgradeSerialNotice");
			BodyPanel.Controls.Add(_notice);

			_upgradeSerial = new LicenseCodeTextBox();
			_upgradeSerial.Location = new Point(16, 84);
			_upgradeSerial.Size = new Size(340, 24);
			BodyPanel.Controls.Add(_upgradeSerial);
		}

		/// <summary>The licence that upgrades the earlier version.</summary>
		public SecureLicense Target
		{
			get { return _target; }
		}

		protected internal override void InitializePanel()
		{
			_upgradeSerial.CharacterSet = _target.SerialNumberInfo.CharacterSet;

			Button goBack = AddBottomButton("UI_GoBack", 30);
			goBack.Click += new EventHandler(_goBack_Click);
			SuperForm.CancelButton = goBack;

			Button next = AddBottomButton("UI_Continue");
			next.Click += new EventHandler(_continue_Click);
			SuperForm.AcceptButton = next;
		}

		private void _continue_Click(object sender, EventArgs e)
		{
			if (_upgradeSerial.Text.Trim().Length == 0)
			{
				ShowMessageBox(SR.GetString("UI_FieldRequiredNotice", SR.GetString("UI_SerialNumber")), null, MessageBoxButtons.OK, MessageBoxIcon.Error);
				_upgradeSerial.Select();
				return;
			}
			SuperForm.Context.RequestInfo.RegistrationInfo["upgradeSerialNumber"] = _upgradeSerial.Text;
			Return(FormResult.Success);
		}

		private void _goBack_Click(object sender, EventArgs e)
		{
			Return(FormResult.Incomplete);
		}
	}
}
