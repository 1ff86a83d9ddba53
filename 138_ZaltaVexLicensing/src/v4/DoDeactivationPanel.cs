using System;
using System.Drawing;
using System.Windows.Forms;
using ZaltaVex.Licensing.v3;

namespace ZaltaVex.Licensing.v4
{
	/// <summary>
	/// Deactivates the licence of an <see cref="ActivationLimit"/> on this machine at its activation servers, in turn
	/// until one accepts: then the activations are recorded as deactivated here and the panel returns Success. When
	/// no server accepts (no activation server is reachable from this program) the error is shown and the panel
	/// returns Failure.
	/// </summary>
	internal class DoDeactivationPanel : SplitPanel
	{
		private readonly ShadowLabel _status;
		private bool _done;

		public DoDeactivationPanel(ActivationLimit limit)
			: base(limit)
		{
			_status = new ShadowLabel();
			_status.BackColor = Color.Transparent;
			_status.Location = new Point(16, 16);
			_status.Size = new Size(340, 120);
			_status.Text = SR.GetString("UI_Deactivating");
			BodyPanel.Controls.Add(_status);
		}

		protected internal override void PanelShown(bool safeToChange)
		{
			base.PanelShown(safeToChange);
			if (_done || !safeToChange) return;
			_done = true;

			ActivationLimit limit = Limit as ActivationLimit;
			SecureLicenseContext context = SuperForm.Context;
			Exception error = null;
			foreach (string server in limit.Servers)
			{
				ServerResult result = context.CallServer("DEACTIVATE", server, limit, null, null, false);
				if (result.Success)
				{
					limit.NotifyDeactivated(context);
					Return(FormResult.Success);
					return;
				}
				error = result.Exception;
			}

			_status.Text = error == null ? SR.GetString("E_NoServersDefined") : error.Message;
			Button goBack = AddBottomButton("UI_GoBack");
			goBack.Click += new EventHandler(_goBack_Click);
			SuperForm.AcceptButton = goBack;
			SuperForm.CancelButton = goBack;
		}

		private void _goBack_Click(object sender, EventArgs e)
		{
			Return(FormResult.Failure);
		}
	}
}
