using OblaLio.Api.V23.Internal;

namespace OblaLio.Api.V23 {
    /// <summary>
    /// Callbacks for a window embedded in the application, called on create, delete and activate.
    /// </summary>
    internal interface IEmbeddedWindowHandler {
        void OnCreate(Window window, ControlCaddy caddy);
        void OnDelete(Window window);
        void OnActivate(Window window);
    }
}
