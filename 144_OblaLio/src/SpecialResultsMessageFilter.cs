/*
 * Forwards mouse input from a graphics scene to ApolloGraphicsHelper, keeping the held buttons as
 * a bit mask (left 1, right 2, middle 4) across calls. A press sets the button's bit and a release
 * clears it before forwarding, and a move forwards the current mask. Any other button returns
 * false without forwarding. The event arguments must be MouseEventArgs.
 */
using ApolloAdapter;
using OblaLio.SpecialResultsFoundation;
using OblaLio.UserInterface;
using systemEventArgs = System.EventArgs;
using System.Windows.Forms;

namespace OblaLio
{
    public class SpecialResultsMessageFilter : InputEventWatch
    {
        public SpecialResultsMessageFilter() { }

        /// <summary>
        /// Kept between events. For example, pressing left and then moving sends mask 1, and
        /// pressing right while left is held sends 3.
        /// </summary>
        private int button;

        public override bool OnMouseDown(GraphicsScene scene, systemEventArgs e)
        {
            MouseEventArgs args = (MouseEventArgs)e;
            if (args.Button == MouseButtons.Left)
            {
                button |= 1;
            }
            else if (args.Button == MouseButtons.Right)
            {
                button |= 2;
            }
            else if (args.Button == MouseButtons.Middle)
            {
                button |= 4;
            }
            else
            {
                return false;
            }

            return ApolloGraphicsHelper.OnMouseDown(args.X, args.Y, button, 0);
        }

        public override bool OnMouseMove(GraphicsScene scene, systemEventArgs e)
        {
            MouseEventArgs args = (MouseEventArgs)e;
            return ApolloGraphicsHelper.OnMouseMove(args.X, args.Y, button, 0);
        }

        public override bool OnMouseUp(GraphicsScene scene, systemEventArgs e)
        {
            MouseEventArgs args = (MouseEventArgs)e;
            if (args.Button == MouseButtons.Left)
            {
                button &= ~1;
            }
            else if (args.Button == MouseButtons.Right)
            {
                button &= ~2;
            }
            else if (args.Button == MouseButtons.Middle)
            {
                button &= ~4;
            }
            else
            {
                return false;
            }

            // The mask sent on release already leaves out the released button; releasing left from
            // 3 sends 2.
            return ApolloGraphicsHelper.OnMouseUp(args.X, args.Y, button, 0);
        }
    }
}
