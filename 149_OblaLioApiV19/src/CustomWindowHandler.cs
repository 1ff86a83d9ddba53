/*
 * Forwards OblaLio's custom window callbacks to an add-in WindowTabHandler, wrapping each
 * ICustomWindow as a WindowTab and converting returned Window objects back to OblaLio windows.
 */
namespace OblaLio.Api.V19
{
    internal class CustomWindowHandler : OblaLio.ICustomWindowHandler
    {
        readonly WindowTabHandler handler;

        public CustomWindowHandler(WindowTabHandler handler)
        {
            Api.KeepAlive(handler, true);
            this.handler = handler;
        }
        public void OnActivated(OblaLio.ICustomWindow window)
        {
            handler.OnActivated(WindowTab.Wrap(window));
        }
        public void OnDeactivated(OblaLio.ICustomWindow window)
        {
            handler.OnDeactivated(WindowTab.Wrap(window));
        }
        public bool OnClosing(OblaLio.ICustomWindow window)
        {
            // True lets the tab close; WindowTabHandler returns true unless it is overridden.
            return handler.OnClosing(WindowTab.Wrap(window));
        }
        public OblaLio.UserInterface.IInteractionWindow GetRelatedWindow(OblaLio.ICustomWindow window)
        {
            // Unless overridden, WindowTabHandler returns null for both the related and the
            // thumbnail window, and that result still passes through Window.Unwrap.
            return Window.Unwrap("GetRelatedWindow", handler.GetRelatedWindow(WindowTab.Wrap(window)));
        }
        public OblaLio.UserInterface.IInteractionWindow GetThumbnailWindow(OblaLio.ICustomWindow window)
        {
            return Window.Unwrap("GetThumbnailWindow", handler.GetThumbnailWindow(WindowTab.Wrap(window)));
        }
    }
}
