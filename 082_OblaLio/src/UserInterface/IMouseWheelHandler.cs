using OblaLio.Scripting;
using System.Windows.Forms;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Implemented by tool and called when the mouse wheel is turned.
    /// </summary>
    public interface IMouseWheelHandler
    {
        /// <summary>
        /// Returns true when the wheel event was consumed.
        /// </summary>
        bool OnMouseWheel(MouseEventArgs e);
    }
}
