using System.AddIn.Contract;
using System.Runtime.Remoting;
using System.Windows.Forms;

namespace OblaLio.Api.V13.Internal
{
	public static class ControlCaddyHelper
	{
		/// <summary>
		/// The control a caddy carries, as the host can show it. A caddy of this domain hands back its
		/// own control; a caddy of an add-in's domain is shown through its native handle, whose contract
		/// is held (a lifetime token) while the host's control lives. Disposing the host's control
		/// releases the token and disposes the add-in's control; its visibility and enabled state follow
		/// the host's control.
		/// </summary>
		public static Control ToControl(this ControlCaddy caddy)
		{
			if (caddy == null)
				return null;

			if (!RemotingServices.IsTransparentProxy(caddy))
				return caddy.OriginalControl;

			NativeHandle nativeHandle = caddy.NativeHandle;
			INativeHandleContract contract = nativeHandle.Contract;
			int token = contract.AcquireLifetimeToken();

			Control clientControl = nativeHandle.ToControl();
			Control serverControl = caddy.OriginalControl;

			clientControl.Disposed += (a, b) =>
			{
				contract.RevokeLifetimeToken(token);
				serverControl.Dispose();
			};

			clientControl.VisibleChanged += (a, b) =>
			{
				serverControl.Visible = clientControl.Visible;
			};

			clientControl.EnabledChanged += (a, b) =>
			{
				serverControl.Enabled = clientControl.Enabled;
			};

			return clientControl;
		}
	}
}
