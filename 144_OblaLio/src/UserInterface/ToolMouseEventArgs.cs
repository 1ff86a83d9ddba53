/*
 * Bundles a Windows Forms mouse event with the cursor ray it maps to in the view, so tools receive
 * both together.
 */
using System.Windows.Forms;
using OblaLio.Geometry;

namespace OblaLio.UserInterface
{
    public class ToolMouseEventArgs
    {
        /// <summary>
        /// A shared instance built with the parameterless constructor; both of its properties
        /// return null.
        /// </summary>
        public static readonly ToolMouseEventArgs Empty = new ToolMouseEventArgs();

        readonly MouseEventArgs mouseEventArgs;
        readonly ICursorRay cursorRay;

        public ToolMouseEventArgs()
        {
        }

        public ToolMouseEventArgs(MouseEventArgs mouseEventArgs, ICursorRay cursorRay)
        {
            this.mouseEventArgs = mouseEventArgs;
            this.cursorRay = cursorRay;
        }

        public MouseEventArgs MouseEventArgs { get { return mouseEventArgs; } }

        public ICursorRay CursorRay { get { return cursorRay; } }
    }
}
