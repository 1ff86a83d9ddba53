using OblaLio.Api.V23.Internal;
using OblaLio.UserInterface;
using System.Windows.Forms;

namespace OblaLio.Api.V23
{
    /// <summary>
    /// Provides methods that are called by OblaLio to manage embedded
    /// windows.
    /// </summary>
    /// <seealso cref="Window.CreateEmbedded(Part, EmbeddedWindowHandler)"/>
    public abstract class EmbeddedWindowHandler : KeepAliveObject, IEmbeddedWindowHandler
    {
        /// <summary>
        ///	Called when the window is created.
        /// </summary>
        /// <param name="window">The window.</param>
        /// <param name="control">The control hosted by the window.</param>
        protected abstract void OnCreate(Window window, Control control);

        /// <summary>
        ///	Called when the window is deleted.
        /// </summary>
        /// <param name="window">The window.</param>
        protected abstract void OnDelete(Window window);

        /// <summary>
        ///	Called when the window is activated.
        /// </summary>
        /// <param name="window">The window.</param>
        protected virtual void OnActivate(Window window)
        {
        }

        /// <summary>
        /// Explicit implementations turn the ControlCaddy passed across the boundary back into a
        /// Control before the public overrides see it.
        /// </summary>
        void IEmbeddedWindowHandler.OnCreate(Window window, ControlCaddy caddy)
        {
            OnCreate(window, caddy.ToControl());
        }
        void IEmbeddedWindowHandler.OnDelete(Window window)
        {
            OnDelete(window);
        }
        void IEmbeddedWindowHandler.OnActivate(Window window)
        {
            OnActivate(window);
        }
    }
}
