using System;
using System.Runtime.Remoting;
using System.Windows.Forms;

namespace OblaLio.Api.V23.Internal
{
    /// <summary>
    /// A caddy that is used to marshal windows controls.
    /// </summary>
    public class ControlCaddy : MarshalByRefObject
    {
        private readonly Control control;

        private ControlCaddy(Control control)
        {
            this.control = control;
        }

        /// <summary>
        /// Creates a caddy around the given control.
        /// </summary>
        /// <param name="control">The control.</param>
        public static ControlCaddy FromControl(Control control)
        {
            if (control != null)
            {
                return new ControlCaddy(control);
            }
            return null;
        }

        /// <summary>
        /// Gets the original control wrapped by this caddy.
        /// </summary>
        public Control OriginalControl
        {
            get { return control; }
        }

        /// <summary>
        /// Gets the native window handle
        /// </summary>
        public NativeHandle NativeHandle
        {
            get { return Internal.NativeHandle.FromControl(control); }
        }
    }

    /// <summary>
    /// Helper for the <see cref="ControlCaddy"/> class.
    /// </summary>
    public static class ControlCaddyHelper
    {
        /// <summary>
        /// Converts the caddy back to a <see cref="Control"/>
        /// </summary>
        /// <param name="caddy"></param>
        public static Control ToControl(this ControlCaddy caddy)
        {
            if (caddy == null)
            {
                return null;
            }

            if (!RemotingServices.IsTransparentProxy(caddy))
            {
                return caddy.OriginalControl;
            }

            var clientControl = caddy.NativeHandle.ToControl();
            var serverControl = caddy.OriginalControl;

            // The sponsor keeps the server control's remoting lease alive while the client control
            // uses it; it is removed on dispose.
            LeaseHelper.AddSponsor(serverControl, Sponsor.Instance);

            clientControl.Disposed += (a, b) =>
            {
                // dispose the server control if the client control is
                // disposed
                serverControl.Dispose();

                LeaseHelper.RemoveSponsor(serverControl, Sponsor.Instance);

                serverControl = null;
            };

            // Visibility and enabled state only flow from the client control to the server
            // control.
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
