/*
 * Extends keyboard handling with separate Alt key down and Alt key up notifications.
 */
using System.Windows.Forms;

namespace OblaLio.UserInterface
{
    public interface IKeyboardHandlerWithAlt : IKeyboardHandler
    {
        void ProcessAltKeyDown();
        void ProcessAltKeyUp();
    }
}
