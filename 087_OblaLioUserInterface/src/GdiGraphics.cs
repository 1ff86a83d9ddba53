using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// The print surface over a GDI+ graphics (a printer page, its preview, or a bitmap): every call
    /// goes to that graphics. The pages themselves belong to the print document that hands out the
    /// graphics, so the begin and end calls have nothing to do. The rotated arc and ellipse turn about
    /// the centre of their bounding box.
    /// </summary>
    public class GdiGraphics : IGraphics2D
    {
        private readonly Graphics graphics;

        public GdiGraphics(Graphics graphics)
        {
            this.graphics = graphics;
        }

        public void BeginPrint(int pageCount)
        {
        }

        public void EndPrint()
        {
        }

        public void BeginPage(IPageSettings ps)
        {
        }

        public void EndPage()
        {
        }

        public SmoothingMode SmoothingMode
        {
            get { return graphics.SmoothingMode; }
            set { graphics.SmoothingMode = value; }
        }

        public InterpolationMode InterpolationMode
        {
            get { return graphics.InterpolationMode; }
            set { graphics.InterpolationMode = value; }
        }

        public PixelOffsetMode PixelOffsetMode
        {
            get { return graphics.PixelOffsetMode; }
            set { graphics.PixelOffsetMode = value; }
        }

        public CompositingQuality CompositingQuality
        {
            get { return graphics.CompositingQuality; }
            set { graphics.CompositingQuality = value; }
        }

        public GraphicsUnit PageUnit
        {
            get { return graphics.PageUnit; }
            set { graphics.PageUnit = value; }
        }

        public float DpiX => graphics.DpiX;

        public float DpiY => graphics.DpiY;

        public void SetClip(RectangleF rect)
        {
            graphics.SetClip(rect);
        }

        public void ResetClip()
        {
            graphics.ResetClip();
        }

        public void DrawLine(Pen pen, double x1, double y1, double x2, double y2)
        {
            graphics.DrawLine(pen, (float)x1, (float)y1, (float)x2, (float)y2);
        }

        public void DrawLine(Pen pen, PointF p0, PointF p1)
        {
            graphics.DrawLine(pen, p0, p1);
        }

        public void DrawLines(Pen pen, PointF[] points)
        {
            graphics.DrawLines(pen, points);
        }

        public void DrawBezier(Pen pen, PointF p0, PointF p1, PointF p2, PointF p3)
        {
            graphics.DrawBezier(pen, p0, p1, p2, p3);
        }

        public void DrawImage(Image image, double x, double y, double width, double height)
        {
            graphics.DrawImage(image, (float)x, (float)y, (float)width, (float)height);
        }

        public void FillPolygon(Brush brush, PointF[] points)
        {
            graphics.FillPolygon(brush, points);
        }

        public void DrawPath(Pen pen, GraphicsPath path)
        {
            graphics.DrawPath(pen, path);
        }

        public void DrawArc(Pen pen, double x, double y, double width, double height, double startAngle, double sweepAngle, double angle)
        {
            GraphicsState state = RotateAboutCenter(x, y, width, height, angle);
            graphics.DrawArc(pen, (float)x, (float)y, (float)width, (float)height, (float)startAngle, (float)sweepAngle);
            graphics.Restore(state);
        }

        public void DrawEllipse(Pen pen, double x, double y, double width, double height, double angle)
        {
            GraphicsState state = RotateAboutCenter(x, y, width, height, angle);
            graphics.DrawEllipse(pen, (float)x, (float)y, (float)width, (float)height);
            graphics.Restore(state);
        }

        public void FillEllipse(Brush brush, double x, double y, double width, double height)
        {
            graphics.FillEllipse(brush, (float)x, (float)y, (float)width, (float)height);
        }

        public void FillPath(Brush brush, GraphicsPath path)
        {
            graphics.FillPath(brush, path);
        }

        /// <summary>
        /// The errors of drawing pass on to the caller, who reports them.
        /// </summary>
        public void OnException(Exception e)
        {
        }

        private GraphicsState RotateAboutCenter(double x, double y, double width, double height, double angle)
        {
            GraphicsState state = graphics.Save();
            if (angle != 0.0)
            {
                float cx = (float)(x + width / 2.0);
                float cy = (float)(y + height / 2.0);
                graphics.TranslateTransform(cx, cy);
                graphics.RotateTransform((float)angle);
                graphics.TranslateTransform(-cx, -cy);
            }
            return state;
        }
    }
}
