namespace OblaLio.Api.V17
{
    /// <summary>
    /// Adapts the program's custom-window callbacks to an add-in's WindowTabHandler, wrapping each window as a
    /// WindowTab (as V19's).
    /// </summary>
    internal class CustomWindowHandler : OblaLio.ICustomWindowHandler
    {
        readonly WindowTabHandler handler;

        public CustomWindowHandler(WindowTabHandler handler)
        {
            // Sponsors the handler so its remoting lease does not expire while the program still holds this
            // adapter.
            Api.KeepAlive(handler, true);
            this.handler = handler;
        }

        /// <summary>
        /// An activated tab leaves no graphics window active, as V19's handler does by default.
        /// </summary>
        public void OnActivated(OblaLio.ICustomWindow window)
        {
            OblaLio.UserInterface.InteractionWindow.ActiveWindow = null;
        }

        public void OnDeactivated(OblaLio.ICustomWindow window)
        {
        }

        public bool OnClosing(OblaLio.ICustomWindow window)
        {
            return handler.OnClosing(WindowTab.Wrap(window));
        }

        /// <summary>
        /// A V17 tab has no related window.
        /// </summary>
        public OblaLio.UserInterface.IInteractionWindow GetRelatedWindow(OblaLio.ICustomWindow window)
        {
            return null;
        }

        /// <summary>
        /// A V17 tab has no window for its preview.
        /// </summary>
        public OblaLio.UserInterface.IInteractionWindow GetThumbnailWindow(OblaLio.ICustomWindow window)
        {
            return null;
        }
    }
}
