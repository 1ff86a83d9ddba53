// Stand-in for DevComponents.DotNetBar.EllipticalShapeDescriptor (ribbon suite, no registry serves it): an elliptical
// button outline.
using System.Drawing;
using System.Drawing.Drawing2D;

namespace DevComponents.DotNetBar
{
    public class EllipticalShapeDescriptor : IShapeDescriptor
    {
        public bool CanDrawShape(Rectangle bounds) => bounds.Width > 1 && bounds.Height > 1;

        public GraphicsPath GetShape(Rectangle bounds)
        {
            var path = new GraphicsPath();
            path.AddEllipse(bounds);
            return path;
        }

        public GraphicsPath GetInnerShape(Rectangle bounds, int borderSize)
        {
            bounds.Inflate(-borderSize, -borderSize);
            return GetShape(bounds);
        }
    }
}
