using System.Drawing;
using System.Windows.Forms;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Mouse event args for a several-finger touch gesture (the four-finger box pick): the point the
    /// gesture acts at, and the client points of every finger taking part.
    /// </summary>
    public class TouchHandlerEventArgs : MouseEventArgs
    {
        public TouchHandlerEventArgs(MouseButtons button, int clicks, int x, int y, int delta, Point[] screenPoints)
            : base(button, clicks, x, y, delta)
        {
            ScreenPoints = screenPoints;
        }

        public Point[] ScreenPoints { get; }
    }
}
