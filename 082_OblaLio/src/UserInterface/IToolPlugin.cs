/*
 * Mouse-handling, custom-rendering tool plugin that can cancel, be disabled and supply a radial
 * menu page.
 */
using OblaLio;

namespace OblaLio.UserInterface
{
    public interface IToolPlugin : IMouseHandler, ICustomRender
    {
        bool IsEnabled { get; set; }
        bool CancelInteraction();
        bool CancelMode();

        IRadialMenuPage GetRadialMenuPage();
    }

}
