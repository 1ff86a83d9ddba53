using System.Windows.Forms;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Mouse event args for a touch point: keeps the exact double coordinates, which the base
    /// MouseEventArgs gets truncated to int.
    /// </summary>
    public class TouchEventArgs : MouseEventArgs
    {
        private readonly double x;
        private readonly double y;

        public TouchEventArgs(MouseButtons button, int clicks, double x, double y, int delta)
            : base(button, clicks, (int)x, (int)y, delta)
        {
            this.x = x;
            this.y = y;
        }

        public new double X
        {
            get { return x; }
        }

        public new double Y
        {
            get { return y; }
        }
    }
}
