namespace OblaLio.Api.V19
{
    /// <summary>
    /// Provides methods that are called by OblaLio in response to window
    /// tab events.
    /// </summary>
    /// <seealso cref="Application.CreateWindow(Command, WindowTabHandler)"/>
    public class WindowTabHandler : KeepAliveObject
    {
        /// <summary>
        /// Called when the tab is activated.
        /// </summary>
        protected internal virtual void OnActivated(WindowTab tab)
        {
            // Default activation clears the active window; an override that skips the base call
            // keeps the previous one.
            Window.ActiveWindow = null;
        }
        /// <summary>
        /// Called when the tab is deactivated.
        /// </summary>
        protected internal virtual void OnDeactivated(WindowTab tab)
        {
        }
        /// <summary>
        /// Called when the tab is closed.
        /// </summary>
        protected internal virtual bool OnClosing(WindowTab tab)
        {
            // Returning false from an override cancels the close; the default always allows it.
            return true;
        }
        /// <summary>
        /// Gets the window associated with the tab.
        /// </summary>
        /// <param name="tab">The tab.</param>
        /// <returns>The window.</returns>
        protected internal virtual Window GetRelatedWindow(WindowTab tab)
        {
            // Null means the tab has no related window.
            return null;
        }
        /// <summary>
        /// Gets the window to display in the tab preview.
        /// </summary>
        /// <param name="tab">The tab.</param>
        /// <returns>The window.</returns>
        protected internal virtual Window GetThumbnailWindow(WindowTab tab)
        {
            // Null means no window for the preview.
            return null;
        }

    }
}
