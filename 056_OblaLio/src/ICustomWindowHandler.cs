using OblaLio.UserInterface;

namespace OblaLio
{
    /// <summary>
    ///  An interface to handle events raised by CustomWindow.
    /// </summary>
    public interface ICustomWindowHandler
    {
        /// <summary>
        /// Raised when the window is activated.
        /// </summary>
        void OnActivated(ICustomWindow dockItem);

        /// <summary>
        /// Raised when the window is deactivated.
        /// </summary>
        void OnDeactivated(ICustomWindow dockItem);

        /// <summary>
        /// Raised when the windows is being closed.
        /// </summary>
        /// <returns>Return false is window should not close and can intern cancel the close.</returns>
        bool OnClosing(ICustomWindow dockItem);

        /// <summary>
        /// Requests the active window for application window commands to operate.
        /// </summary>
        IInteractionWindow? GetRelatedWindow(ICustomWindow dockItem);

        /// <summary>
        /// Requests a window to sample for thumbnails to display on the thumbnails tab, if enabled.
        /// </summary>
        IInteractionWindow? GetThumbnailWindow(ICustomWindow dockItem);
    }
}
