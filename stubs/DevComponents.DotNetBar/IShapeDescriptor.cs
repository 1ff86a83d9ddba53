// Stand-in for DevComponents.DotNetBar.IShapeDescriptor (ribbon suite, no registry serves it): the outline of a
// button: whether it can be drawn in a rectangle, and its path and inner path there.
using System.Drawing;
using System.Drawing.Drawing2D;

namespace DevComponents.DotNetBar
{
    public interface IShapeDescriptor
    {
        bool CanDrawShape(Rectangle bounds);

        GraphicsPath GetShape(Rectangle bounds);

        GraphicsPath GetInnerShape(Rectangle bounds, int borderSize);
    }
}
