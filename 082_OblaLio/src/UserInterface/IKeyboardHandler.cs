/*
 * Declares key down, key press and key up handlers, each returning a flag.
 */
using System.Windows.Forms;

namespace OblaLio.UserInterface
{
    public interface IKeyboardHandler
    {
        bool ProcessKeyDown(KeyEventArgs e);
        bool ProcessKeyPress(KeyPressEventArgs e);
        bool ProcessKeyUp(KeyEventArgs e);
    }
}
