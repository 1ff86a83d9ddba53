using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace OblaLio.Rasterizer
{
    /// <summary>
    /// Places glyph outlines and sends them on: every AddGlyph between BeginText and EndText walks
    /// the glyph's outline in the text's plane, puts it through the text's transform and hands it
    /// to the render info's glyph receiver, or gathers it to be drawn when the text ends. One text
    /// is open at a time.
    /// </summary>
    public static class ScanLine
    {
        /// <summary>
        /// Gathers the placed contours of a text as canvas points, to be filled at EndText.
        /// </summary>
        class CanvasGlyph : Glyph
        {
            readonly TransformInfo transform;
            internal readonly List<KeyValuePair<PointF[], Color>> contours = new List<KeyValuePair<PointF[], Color>>();
            readonly List<PointF> points = new List<PointF>();
            internal Color color;

            internal CanvasGlyph(TransformInfo transform)
            {
                this.transform = transform;
            }

            public override void Open(bool stroke)
            {
            }

            public override void MoveTo(double x, double y, double z)
            {
                this.points.Clear();
                LineTo(x, y, z);
            }

            public override void LineTo(double x, double y, double z)
            {
                // Clip space to the canvas: x to the right, y downwards, less the canvas offset.
                double px = (x + 1.0) * 0.5 * this.transform.viewWidth - this.transform.canvasOffsetX;
                double py = (1.0 - y) * 0.5 * this.transform.viewHeight - this.transform.canvasOffsetY;
                this.points.Add(new PointF((float)px, (float)py));
            }

            public override void CurveTo(double x1, double y1, double z1, double x2, double y2, double z2)
            {
                LineTo(x2, y2, z2);
            }

            public override void EndPoly()
            {
                if (this.points.Count > 1)
                {
                    this.contours.Add(new KeyValuePair<PointF[], Color>(this.points.ToArray(), this.color));
                }
                this.points.Clear();
            }

            public override void Close()
            {
            }
        }

        static TransformInfo currentTransform;
        static RenderInfo currentInfo;
        static CanvasGlyph canvas;

        public static void BeginText(TransformInfo transform, RenderInfo info)
        {
            currentTransform = transform;
            currentInfo = info;
            canvas = info.glyph == null ? new CanvasGlyph(transform) : null;
        }

        public static void AddGlyph(GlyphInfo glyphInfo)
        {
            if (currentInfo == null || glyphInfo.glyphVertices == null || glyphInfo.glyphFlags == null)
            {
                return;
            }
            Glyph target = currentInfo.glyph;
            // Curves are flattened when a deviation is asked for, and always for drawing.
            bool flatten = target == null || currentInfo.curveDeviation > 0.0 || currentInfo.angleDeviation > 0.0;
            if (target == null)
            {
                canvas.color = glyphInfo.color;
                target = canvas;
            }

            double sx = glyphInfo.scale * glyphInfo.widthFactor;
            double sy = glyphInfo.scale;
            double[] v = glyphInfo.glyphVertices;
            byte[] flags = glyphInfo.glyphFlags;
            bool open = false;
            double lastX = 0.0, lastY = 0.0, lastZ = 0.0;

            target.Open(glyphInfo.stroke);
            for (int i = 0; i < flags.Length && 2 * i + 1 < v.Length; ++i)
            {
                double x, y, z;
                switch (flags[i])
                {
                    case 0:
                        // The end of the glyph.
                        i = flags.Length;
                        break;
                    case 1:
                        if (open)
                        {
                            target.EndPoly();
                        }
                        Place(glyphInfo, sx, sy, v[2 * i], v[2 * i + 1], out x, out y, out z);
                        target.MoveTo(x, y, z);
                        lastX = x; lastY = y; lastZ = z;
                        open = true;
                        break;
                    case 2:
                        Place(glyphInfo, sx, sy, v[2 * i], v[2 * i + 1], out x, out y, out z);
                        target.LineTo(x, y, z);
                        lastX = x; lastY = y; lastZ = z;
                        break;
                    case 3:
                        // A (control, anchor) pair takes two entries.
                        if (i + 1 < flags.Length && 2 * i + 3 < v.Length)
                        {
                            double cx, cy, cz;
                            Place(glyphInfo, sx, sy, v[2 * i], v[2 * i + 1], out cx, out cy, out cz);
                            Place(glyphInfo, sx, sy, v[2 * i + 2], v[2 * i + 3], out x, out y, out z);
                            if (flatten)
                            {
                                int n = SegmentCount(lastX, lastY, lastZ, cx, cy, cz, x, y, z);
                                for (int k = 1; k <= n; ++k)
                                {
                                    double t = (double)k / n;
                                    double a = (1 - t) * (1 - t), b = 2 * t * (1 - t), c = t * t;
                                    target.LineTo(a * lastX + b * cx + c * x, a * lastY + b * cy + c * y, a * lastZ + b * cz + c * z);
                                }
                            }
                            else
                            {
                                target.CurveTo(cx, cy, cz, x, y, z);
                            }
                            lastX = x; lastY = y; lastZ = z;
                        }
                        ++i;
                        break;
                    case 95:
                        if (open)
                        {
                            target.EndPoly();
                            open = false;
                        }
                        break;
                }
            }
            if (open)
            {
                target.EndPoly();
            }
            target.Close();
        }

        /// <summary>
        /// Draws what the text gathered: filled on the printer's graphics (contours inside
        /// contours are holes). Filling on the device is the native rasterizer's work, which has no
        /// stand-in here, so the device draws nothing.
        /// </summary>
        public static void EndText()
        {
            if (canvas != null && currentInfo != null && currentInfo.graphics != null)
            {
                foreach (var group in GroupByColor(canvas.contours))
                {
                    using (GraphicsPath path = new GraphicsPath(FillMode.Alternate))
                    using (Brush brush = new SolidBrush(group.Key))
                    {
                        foreach (PointF[] contour in group.Value)
                        {
                            path.AddPolygon(contour);
                        }
                        currentInfo.graphics.FillPath(brush, path);
                    }
                }
            }
            canvas = null;
            currentInfo = null;
            currentTransform = null;
        }

        static Dictionary<Color, List<PointF[]>> GroupByColor(List<KeyValuePair<PointF[], Color>> contours)
        {
            var groups = new Dictionary<Color, List<PointF[]>>();
            foreach (var contour in contours)
            {
                List<PointF[]> list;
                if (!groups.TryGetValue(contour.Value, out list))
                {
                    list = new List<PointF[]>();
                    groups.Add(contour.Value, list);
                }
                list.Add(contour.Key);
            }
            return groups;
        }

        /// <summary>
        /// A font-unit point of the glyph placed in the text's plane, then through the text's
        /// transform.
        /// </summary>
        static void Place(GlyphInfo glyphInfo, double sx, double sy, double u, double w, out double x, out double y, out double z)
        {
            currentTransform.Transform(glyphInfo.originX + u * sx, glyphInfo.originY + w * sy, glyphInfo.originZ, out x, out y, out z);
        }

        /// <summary>
        /// The number of lines a quadratic is flattened into: enough to keep within the render
        /// info's sagitta and turn angle, 8 when neither is given, at most 64.
        /// </summary>
        static int SegmentCount(double x0, double y0, double z0, double x1, double y1, double z1, double x2, double y2, double z2)
        {
            double curveDeviation = currentInfo.curveDeviation;
            double angleDeviation = currentInfo.angleDeviation;
            if (curveDeviation <= 0.0 && angleDeviation <= 0.0)
            {
                return 8;
            }
            int n = 1;
            if (curveDeviation > 0.0)
            {
                // n lines keep within |P0 - 2 P1 + P2| / (8 n^2) of the curve.
                double dx = x0 - 2 * x1 + x2, dy = y0 - 2 * y1 + y2, dz = z0 - 2 * z1 + z2;
                double dd = Math.Sqrt(dx * dx + dy * dy + dz * dz);
                n = Math.Max(n, (int)Math.Ceiling(Math.Sqrt(dd / (8.0 * curveDeviation))));
            }
            if (angleDeviation > 0.0)
            {
                double ax = x1 - x0, ay = y1 - y0, az = z1 - z0;
                double bx = x2 - x1, by = y2 - y1, bz = z2 - z1;
                double la = Math.Sqrt(ax * ax + ay * ay + az * az), lb = Math.Sqrt(bx * bx + by * by + bz * bz);
                if (la > 0.0 && lb > 0.0)
                {
                    double cos = Math.Max(-1.0, Math.Min(1.0, (ax * bx + ay * by + az * bz) / (la * lb)));
                    n = Math.Max(n, (int)Math.Ceiling(Math.Acos(cos) / angleDeviation));
                }
            }
            return Math.Min(n, 64);
        }
    }
}
