/*
 * Gives ICustomLine drawing on a 2D graphics surface, for output such as printing. Begin only
 * records width, dash pattern and scale, and End puts them back to their defaults. Each Draw
 * builds a GDI+ pen from those values, with round caps and a dash pattern, and draws straight
 * segments between consecutive points. Before drawing, 3D points are projected to the surface with
 * the scene's Project.
 */
using OblaLio.Geometry;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace OblaLio.UserInterface
{
    public class CustomPrintLine : ICustomLine
    {
        private IGraphics2D graphics;
        private GraphicsScene scene;
        private float width;
        /// <summary>
        /// These defaults match what End restores; Draw passes them to LineAppearance.GetDashStyle.
        /// </summary>
        private int pattern = -1;
        private float scale = 1f;

        public CustomPrintLine(IGraphics2D graphics, GraphicsScene scene)
        {
            this.graphics = graphics;
            this.scene = scene;
        }

        public float Width
        {
            get { return width; }
        }

        public void Begin(float lineWidth, float minWidth, int linePattern, float patternScale, bool screen)
        {
            // minWidth and screen are accepted but not stored.
            width = lineWidth;
            pattern = linePattern;
            scale = patternScale;
        }

        public void End()
        {
            width = 0;
            pattern = -1;
            scale = 1f;
        }

        public void Draw(DxWrapper.Vector3[] vertexList, Color color)
        {
            // The recorded width is converted by the scene into the pen width in surface units.
            float lineWidth = scene.GetPenWidth(width);
            using (Pen pen = new Pen(color, lineWidth))
            {
                pen.StartCap = pen.EndCap = LineCap.Round;
                float[] dashStyle = LineAppearance.GetDashStyle(pattern, scale, true);
                // A null or one-entry dash array leaves the pen solid.
                if (dashStyle != null && (dashStyle.Length > 1))
                    pen.DashPattern = dashStyle;
                // An empty array draws nothing; a single vertex is projected but, with no second
                // point, no segment is drawn.
                if (vertexList.Length > 0)
                {
                    int wv;
                    wv = 0;
                    Point3D start = new Point3D(vertexList[wv].X, vertexList[wv].Y, vertexList[wv].Z);
                    // Project rewrites the point in place into surface coordinates.
                    scene.Project(ref start);
                    wv++;
                    for (; wv < vertexList.Length; wv++)
                    {
                        Point3D end = new Point3D(vertexList[wv].X, vertexList[wv].Y, vertexList[wv].Z);
                        scene.Project(ref end);
                        graphics.DrawLine(pen, (float)start.X, (float)start.Y, (float)end.X, (float)end.Y);
                        // Each projected end becomes the next start, so n vertices give n-1
                        // segments, each vertex projected once.
                        start = end;
                    }
                }
            }
        }

        public void Draw(DxWrapper.Vector3[] vertexList, int start, int count, Color color)
        {
            float lineWidth = scene.GetPenWidth(width);
            using (Pen pen = new Pen(color, lineWidth))
            {
                pen.StartCap = pen.EndCap = LineCap.Round;
                float[] dashStyle = LineAppearance.GetDashStyle(pattern, scale, true);
                if (dashStyle != null && (dashStyle.Length > 1))
                    pen.DashPattern = dashStyle;
                if (vertexList.Length > 0)
                {
                    int wv;
                    // Example: start 2 and count 3 use vertices 2, 3 and 4 and draw two segments.
                    wv = start;
                    Point3D startPt = new Point3D(vertexList[wv].X, vertexList[wv].Y, vertexList[wv].Z);
                    scene.Project(ref startPt);
                    wv++;
                    // The bound is start+count, not the array length, so start+count must not
                    // exceed the array length.
                    for (; wv < (start + count); wv++)
                    {
                        Point3D end = new Point3D(vertexList[wv].X, vertexList[wv].Y, vertexList[wv].Z);
                        scene.Project(ref end);
                        graphics.DrawLine(pen, (float)startPt.X, (float)startPt.Y, (float)end.X, (float)end.Y);
                        startPt = end;
                    }
                }
            }
        }

        public void Draw(DxWrapper.Vector2[] vertexList, Color color)
        {
            float lineWidth = scene.GetPenWidth(width);
            using (Pen pen = new Pen(color, lineWidth))
            {
                pen.StartCap = pen.EndCap = LineCap.Round;
                float[] dashStyle = LineAppearance.GetDashStyle(pattern, scale, true);
                if (dashStyle != null && (dashStyle.Length > 1))
                    pen.DashPattern = dashStyle;
                if (vertexList.Length > 0)
                {
                    int wv;
                    wv = 0;
                    // 2D vertices are taken as surface coordinates and are not projected.
                    PointF start = new PointF(vertexList[wv].X, vertexList[wv].Y);
                    wv++;
                    for (; wv < vertexList.Length; wv++)
                    {
                        PointF end = new PointF(vertexList[wv].X, vertexList[wv].Y);
                        graphics.DrawLine(pen, start, end);
                        start = end;
                    }
                }
            }
        }
    }
}
