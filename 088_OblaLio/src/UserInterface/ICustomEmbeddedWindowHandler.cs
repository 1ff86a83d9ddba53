/*
 * Receives create, delete and activate calls, each with the graphics window.
 */
namespace OblaLio.UserInterface
{
    public interface ICustomEmbeddedWindowHandler
    {
        void OnCreate(GraphicsWindow window);
        void OnDelete(GraphicsWindow window);
        void OnActivate(GraphicsWindow window);
    }
}
