/*
 * Declares a loupe that can be shown for a scene, updated, closed, and queried for visibility.
 */
namespace OblaLio.UserInterface
{
  public interface ILoupe
  {
    bool IsVisible { get; }
    void ShowLoupe( GraphicsScene scene );
    void CloseLoupe();
    void UpdateLoupe( GraphicsScene scene );
    void UpdateLoupe();
  }
}
