// Stand-in for DevComponents.DotNetBar.RoundRectangleShapeDescriptor (ribbon suite, no registry serves it): a
// rectangle button outline with rounded corners of the given diameter; RoundCorner2 has corners of 2 pixels.
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace DevComponents.DotNetBar
{
    public class RoundRectangleShapeDescriptor : IShapeDescriptor
    {
        public static readonly RoundRectangleShapeDescriptor RoundCorner2 = new RoundRectangleShapeDescriptor(2);

        private readonly int diameter;

        public RoundRectangleShapeDescriptor(int cornerDiameter)
        {
            diameter = cornerDiameter;
        }

        public bool CanDrawShape(Rectangle bounds) => bounds.Width > diameter && bounds.Height > diameter;

        public GraphicsPath GetShape(Rectangle bounds)
        {
            var path = new GraphicsPath();
            int d = Math.Max(1, diameter * 2);
            path.AddArc(bounds.X, bounds.Y, d, d, 180, 90);
            path.AddArc(bounds.Right - d, bounds.Y, d, d, 270, 90);
            path.AddArc(bounds.Right - d, bounds.Bottom - d, d, d, 0, 90);
            path.AddArc(bounds.X, bounds.Bottom - d, d, d, 90, 90);
            path.CloseFigure();
            return path;
        }

        public GraphicsPath GetInnerShape(Rectangle bounds, int borderSize)
        {
            bounds.Inflate(-borderSize, -borderSize);
            return GetShape(bounds);
        }
    }
}
