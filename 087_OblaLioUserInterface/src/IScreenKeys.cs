/*
 * Shows and closes the screen keys, and reports whether they are visible and which host window is
 * active.
 */
namespace OblaLio.UserInterface
{
    public interface IScreenKeys
    {
        bool IsVisible { get; }

        void ShowScreenKeys();

        void CloseScreenKeys();

        IHostWindow ActiveWindow { get; }
    }
}
