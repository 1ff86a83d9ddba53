using OblaLio.Api.V23.Internal;
using OblaLio.UserInterface;
using System.Windows.Forms;

namespace OblaLio.Api.V23
{
    /// <summary>
    /// Host-side adapter for embedded windows; calls go through the interface so the caddy form of
    /// OnCreate is used.
    /// </summary>
    internal class CustomEmbeddedWindowHandler : ICustomEmbeddedWindowHandler
    {
        readonly IEmbeddedWindowHandler handler;

        public CustomEmbeddedWindowHandler(EmbeddedWindowHandler handler)
        {
            // Keeps the add-in handler sponsored for as long as this adapter exists.
            Api.KeepAlive(handler, true);
            this.handler = handler;
        }
        public void OnCreate(GraphicsWindow window)
        {
            // The graphics window's control is the hosted control, packed into a caddy.
            handler.OnCreate(Window.Wrap(window), ControlCaddy.FromControl(window.Control));
        }
        public void OnDelete(GraphicsWindow window)
        {
            handler.OnDelete(Window.Wrap(window));
        }
        public void OnActivate(GraphicsWindow window)
        {
            handler.OnActivate(Window.Wrap(window));
        }
    }
}
