/*
 * Adds debug-only overlay graphics (points, curves, text, boxes, planes and circles) to the active
 * interaction window and refreshes its scenes so each appears at once. Most methods carry
 * [Conditional("DEBUG")], so the compiler drops their calls in other builds. Each Add method wraps
 * the geometry in a DebugUIObject subclass and adds it to the window's root UI object, and Clear
 * later removes every such object. Flush drains debug geometry queued by ConnectedMesh and DGL and
 * routes it through the same Add methods. GlobalUnitUpdater refreshes the global unit variables
 * from the active window's document whenever the session updates or the active window changes.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Collections;

namespace OblaLio.UserInterface
{
    public static class DebugGraphics
    {
        /// <summary>
        /// Static toggle shared by the whole process; it starts false, and its property only reads
        /// and writes this field.
        /// </summary>
        private static bool doComputeTimeToRefacetAllBodiesAfterOpenFile = false;
        public static bool DoComputeTimeToRefacetAllBodiesAfterOpenFile { get { return doComputeTimeToRefacetAllBodiesAfterOpenFile; } set { doComputeTimeToRefacetAllBodiesAfterOpenFile = value; } }

        private static bool doComputeTimeToDummyRefacetAllBodiesAfterOpenFile = false;
        public static bool DoComputeTimeToDummyRefacetAllBodiesAfterOpenFile { get { return doComputeTimeToDummyRefacetAllBodiesAfterOpenFile; } set { doComputeTimeToDummyRefacetAllBodiesAfterOpenFile = value; } }

        private static bool doComputeTimeToGetAllFaceUvBoxesAfterOpenFile = false;
        public static bool DoComputeTimeToGetAllFaceUvBoxesAfterOpenFile { get { return doComputeTimeToGetAllFaceUvBoxesAfterOpenFile; } set { doComputeTimeToGetAllFaceUvBoxesAfterOpenFile = value; } }

        /// <summary>
        /// Twelve colors; IntToColor indexes them modulo 12, so the length of this array and that
        /// modulus must change together.
        /// </summary>
        static Color[] colors = {Color.White, Color.Red, Color.Orange, Color.Yellow, Color.Green, Color.DarkTurquoise, Color.Blue, Color.Magenta, Color.Gray, Color.Black, Color.LightGreen, Color.Brown};

		/// <summary>
		/// Shifts each RGB channel of the caller's color by 60, darker or lighter, wrapping
		/// out-of-range values by 255, and keeps alpha. Because the method is conditional on DEBUG,
		/// in other builds the call is dropped and the ref color stays unchanged.
		/// </summary>
		[Conditional("DEBUG")]
        public static void ArrowColor(ref Color color, bool bDarken) // sometimes debug graphics cause color confusion with underlying graphics
		{
            int red, green, blue, alpha;
            if (bDarken)
            {
                red = color.R - 60;
                green = color.G - 60;
                blue = color.B - 60;
                alpha = color.A;
                // Wrap by adding 255: a red of 30 darkens to -30 and becomes 225, so a dark
                // channel turns bright instead of clamping at 0.
                red = (red < 0 ? red + 255 : red);
                green = (green < 0 ? green + 255 : green);
                blue = (blue < 0 ? blue + 255 : blue);
            }
            else
            {
                red = color.R + 60;
                green = color.G + 60;
                blue = color.B + 60;
                alpha = color.A;
                // Wrap by subtracting 255: a channel of 220 lightens to 280 and becomes 25.
                red = (red > 255 ? red - 255 : red);
                green = (green > 255 ? green - 255 : green);
                blue = (blue > 255 ? blue - 255 : blue);
            }
            color = Color.FromArgb(alpha, red, green, blue);
		}

        /// <summary>
        /// Builds two short pieces that together cover the last stretch of the curve as an
        /// arrowhead, with geometry chosen by curve type. With bReverse the curve is reversed
        /// first, so the head falls at the original start. Curve types outside the four cases leave
        /// both pieces null.
        /// </summary>
        [Conditional("DEBUG")]
        public static void AddEndArrow(Color color, ITrimmedCurve trimmedCurve, bool bReverse)
        {
            ITrimmedCurve tc = bReverse ? TrimmedCurve.ReverseTrimmedCurve(trimmedCurve) : trimmedCurve;

            ITrimmedCurve headTriangle1 = null; // wing of arrow head
            ITrimmedCurve headTriangle2 = null; // wing of arrow head

            switch (TrimmedCurve.GetCurveType(tc))
            {
                case CurveType.Line:
                    {
                        // To draw an arrowhead on the end of the line, it needs:
                        //  - an endpoint; and
                        //  - an extent along its length.

                        ILine line = tc.Curve as ILine;
                        if (line != null)
                        {
                            // The head is 20 fit tolerances long, but on a line shorter than twice
                            // that it becomes a third of the length, so it never covers the whole
                            // line.
                            double extent = Accuracy.FitTolerance * 20;
                            if (trimmedCurve.Length < (extent * 2))
                                extent = tc.Length / 3.0;

                            Direction dir = (tc.EndPoint - tc.StartPoint).Direction;
                            Point3D le_end = tc.EndPoint; // local copy of the line endpoint

                            // With extent 1, p0 sits 1 unit back and p1 0.5 units back from the
                            // end, so the head splits into two equal halves that finish at the
                            // endpoint.
                            Point3D p0 = le_end - dir * extent; // beginning of head
                            Point3D p1 = le_end - dir * extent / 2; // end of head

                            headTriangle1 = new LineSegment(p0, p1);
                            headTriangle2 = new LineSegment(p1, le_end);
                        }
                    }
                    break;
                case CurveType.Circle:
                    {
                        // To draw an arrowhead on the end of the arc-segment, it needs:
                        //  - an extent in radians along its path, and
                        //  - positions along the path as Arcs.

                        ICircle circle = tc.Curve as ICircle;
                        if (circle != null)
                        {
                            // Pi/8 radians of parameter; on an arc whose span is smaller it
                            // shrinks to a third of the span.
                            double radsArrow = Math.PI / 4 / 2; // 45 degrees split over two lines
                            if (radsArrow > tc.Interval.Span)
                                radsArrow = tc.Interval.Span / 3;

                            double start = tc.Interval.End - radsArrow; // start of head
                            double length = radsArrow;                  // length of head

                            // The head range [End - radsArrow, End] is split at two thirds: the
                            // first arc covers the first two thirds and the second arc the final
                            // third, both about the circle's origin and axis.
                            headTriangle1 = ArcFactory.CreateArc(circle.Origin,
                                                                 tc.Evaluate(start).Point,
                                                                 tc.Evaluate(start + length * 2 / 3).Point,
                                                                 circle.DirZ,
                                                                 false);
                            headTriangle2 = ArcFactory.CreateArc(circle.Origin,
                                                                 tc.Evaluate(start + length * 2 / 3).Point,
                                                                 tc.Evaluate(start + length).Point,
                                                                 circle.DirZ,
                                                                 false);
                        }
                    }
                    break;
                case CurveType.Ellipse:
                    {
                        // To draw an arrowhead on the end of the ellipse-segment, it needs:
                        //  - an extent in radians along its path, and
                        //  - positions along the path as Splines (since Arc is not an ellipse path).

                        IEllipse ellipse = tc.Curve as IEllipse;
                        if (ellipse != null)
                        {
                            double radsArrow = Math.PI / 4 / 2; // 45 degrees split over two lines
                            if (radsArrow > tc.Interval.Span)
                                radsArrow = tc.Interval.Span / 3;

                            double start = tc.Interval.End - radsArrow; // start of head
                            double length = radsArrow;                  // length of head

                            // Uses the same parameter range as the circle case, but samples it to
                            // a polyline and refits it as splines, because an arc cannot follow an
                            // ellipse.
                            Point3D[] poly = ellipse.GetPolyline(new Interval(start, start + length));

                            List<Point3D> list = new List<Point3D>();
                            // Index third goes into both point lists so the two splines meet; with
                            // 7 polyline points third is 3, giving points 0 to 3 and 3 to 6.
                            int third = (int)Math.Ceiling(poly.Length / 3.0);
                            for (int i = 0; i <= third; ++i)
                                list.Add(poly[i]);
                            headTriangle1 = Modeler.DefaultModeler.Modeler.CreateSplineByFittingPts(list, Vector.Zero, Vector.Zero, Accuracy.LengthAccuracy, false, out _);
                            list.Clear();
                            for (int i = third; i < poly.Length; ++i)
                                list.Add(poly[i]);
                            headTriangle2 = Modeler.DefaultModeler.Modeler.CreateSplineByFittingPts(list, Vector.Zero, Vector.Zero, Accuracy.LengthAccuracy, false, out _);
                        }
                    }
                    break;
                case CurveType.Spline:
                    {
                        // To draw an arrowhead on the end of the spline-segment, it needs:
                        //  - an extent along its path, and
                        //  - positions along the path as Splines (it is already one).

                        ISpline spline = tc.Curve as ISpline;
                        if (spline != null)
                        {
                            double extent = Accuracy.FitTolerance * 20;
                            if (tc.Length < (extent * 2))
                                extent = tc.Length / 3.0;

                            // Maps the length extent into parameter space by its share of the
                            // total length: with length 10, extent 1 and span 2, the head starts
                            // 0.2 before the parameter end.
                            double start = tc.Interval.End - extent / tc.Length * tc.Interval.Span; // start of head
                            double length = tc.Interval.End - start;    // length of head

                            List<Point3D> list = new List<Point3D>();
                            // Divides the head into twelve equal steps, skipping its start:
                            // samples 1 to 8 of 12 form the first spline, and samples 9 to 12,
                            // ending at the curve end, form the second.
                            for (int i = 0; i < 8; ++i)
                                list.Add(tc.Evaluate(start + (i + 1) * length / 12).Point);
                            headTriangle1 = Modeler.DefaultModeler.Modeler.CreateSplineByFittingPts(list, Vector.Zero, Vector.Zero, Accuracy.LengthAccuracy, false, out _);
                            list.Clear();
                            for (int i = 8; i < 12; ++i)
                                list.Add(tc.Evaluate(start + (i + 1) * length / 12).Point);
                            headTriangle2 = Modeler.DefaultModeler.Modeler.CreateSplineByFittingPts(list, Vector.Zero, Vector.Zero, Accuracy.LengthAccuracy, false, out _);
                        }
                    }
                    break;
            }
        }

        [Conditional("DEBUG")]
        public static void Clear()
        {
            IInteractionWindow window = InteractionWindow.ActiveWindow;
            // Filters the root's children to debug objects and copies them into a new list, so
            // removal does not run while enumerating the root's own collection; other UI objects
            // stay.
            foreach (DebugUIObject uiObject in new List<DebugUIObject>(window.RootUIObject.UIObjects.Filter<DebugUIObject>()))
                window.RootUIObject.Remove(uiObject);
            window.UpdateScenes();
        }

        /// <summary>
        /// Maps an integer to one of the twelve colors by modulo, so 13 gives Red, the same as 1.
        /// Callers must pass non-negative values, since C# keeps the sign of the remainder and a
        /// negative index throws.
        /// </summary>
        public static Color IntToColor(int color)
        {
            return colors[color % 12];
        }

        [Conditional("DEBUG")]
        public static void Flush()
        {
        }

        /// <summary>
        /// Drains queued debug geometry from ConnectedMesh and DGL and draws each item in red, in
        /// this order: mesh points, mesh lines, DGL points, DGL lines, plain circles, then
        /// transformed circles. Each loop runs until its source reports no more items.
        /// </summary>
        [Conditional("DEBUG")]
        public static void Flush(Matrix M)
        {
            if (M == null)
            {
                _ = Matrix.Identity;
            }

            double[] t = new double[3];
            double[] f = new double[3];

            double x = 0, y = 0, z = 0;
            double x0 = 0, y0 = 0, z0 = 0;
            double p0 = 0;

            // The same key is passed by ref to every source in turn and is not reset between the
            // loops.
            int key = 0;

            while (ConnectedMesh.getDebugPoint(ref key, t))
            {
                Point3D p = new Point3D(t[0], t[1], t[2]);
                AddPoint(Color.Red, p);
            }

            while (ConnectedMesh.getDebugLine(ref key, t, f))
            {
                Point3D p = new Point3D(t[0], t[1], t[2]);
                Point3D q = new Point3D(f[0], f[1], f[2]);
                AddLine(Color.Red, p, q);
            }

            bool ok;
            // Retrieve arrow information
            while (true)
            {
                OblaLio.Geometry.DGL.GetPoint(ref key, ref x, ref y, ref z, out ok);
                if (!ok)
                {
                    break;
                }
                Point3D p = new Point3D(x, y, z);
                AddPoint(Color.Red, p);
            }

            while (true)
            {
                OblaLio.Geometry.DGL.GetLine(ref key, ref x, ref y, ref z, ref x0, ref y0, ref z0, out ok);
                if (!ok)
                {
                    break;
                }
                Point3D p = new Point3D(x, y, z);
                Point3D q = new Point3D(x0, y0, z0);

                AddCurveEndArrow(Color.Red, new LineSegment(p, q), false);
            }
            // Retrieve circle information
            while (true)
            {
                OblaLio.Geometry.DGL.GetCircle(ref key, ref x, ref y, ref z, ref p0, out ok);
                if (!ok)
                {
                    break;
                }
                Point3D center = new Point3D(x, y, z);
                AddCircle(Color.Red, center, p0);
            }

            while (true)
            {
                // The entries are reset before each query; the 16 values arrive row by row, m00 to
                // m03 first, and go to Matrix.Create in that order.
                double m00 = 0, m01 = 0, m02 = 0, m03 = 0;
                double m10 = 0, m11 = 0, m12 = 0, m13 = 0;
                double m20 = 0, m21 = 0, m22 = 0, m23 = 0;
                double m30 = 0, m31 = 0, m32 = 0, m33 = 0;

                OblaLio.Geometry.DGL.GetCircle(ref key, ref x, ref y, ref z, ref p0, ref m00, ref m01, ref m02, ref m03,
                                                        ref m10, ref m11, ref m12, ref m13, ref m20, ref m21, ref m22, ref m23,
                                                        ref m30, ref m31, ref m32, ref m33, out ok);
                if (!ok)
                {
                    break;
                }

                OblaLio.Geometry.Matrix xf = OblaLio.Geometry.Matrix.Create(m00, m01, m02, m03, m10, m11, m12, m13, m20, m21, m22, m23, m30, m31, m32, m33);

                Point3D center = new Point3D(x, y, z);
                AddCircle(Color.Red, center, p0, xf);
            }
        }

        /// <summary>
        /// Adds a marker to the active window's root UI object and refreshes the scenes at once, so
        /// each call costs one redraw.
        /// </summary>
        [Conditional("DEBUG")]
        public static void AddPoint(Color color, Point3D point)
        {
            IInteractionWindow window = InteractionWindow.ActiveWindow;
            DebugUIObject uiObject = new DebugPoint(window.RootUIObject, color, point);
            window.RootUIObject.Add(uiObject);
            window.UpdateScenes();
        }

        [Conditional("DEBUG")]
        public static void AddPoint(int color, Point3D point)
        {
        }

        [Conditional("DEBUG")]
        public static void AddFace(Color color, IFace face)
        {
            foreach (ILoop loop in face.Loops)
                foreach (IFin fin in loop.Fins)
                {
                }
        }

        [Conditional("DEBUG")]
        public static void AddLine(Color color, Point3D start, Point3D end)
        {
            IInteractionWindow window = InteractionWindow.ActiveWindow;
            DebugUIObject uiObject = new DebugCurve(window.RootUIObject, color, new LineSegment(start, end));
            window.RootUIObject.Add(uiObject);
            window.UpdateScenes();
        }

        [Conditional("DEBUG")]
        public static void AddLine(int color, Point3D start, Point3D end)
        {
        }

        /// <summary>
        /// The end is start plus dir times length: from the origin along X with length 5, the
        /// segment ends at (5,0,0).
        /// </summary>
        [Conditional("DEBUG")]
        public static void AddLine(Color color, Point3D start, Direction dir, double length)
        {
            IInteractionWindow window = InteractionWindow.ActiveWindow;
            Point3D end = start + dir * length;
            DebugUIObject uiObject = new DebugCurve(window.RootUIObject, color, new LineSegment(start, end));
            window.RootUIObject.Add(uiObject);
            window.UpdateScenes();
        }

        [Conditional("DEBUG")]
        public static void AddTriangle(int color, Point3D p0, Point3D p1, Point3D p2)
        {
        }

        [Conditional("DEBUG")]
        public static void AddTriangle(int color, Point3D p0, Point3D p1, Point3D p2, double size)
        {
            // Barycentric weights that sum to 1: each new corner keeps size of its own vertex and
            // splits the rest evenly between the other two. Size 0.8 gives 0.1 to each other
            // vertex, size 1 returns the corners unchanged, and size 1/3 collapses all three to
            // the centroid.
            double otherWeight = (1 - size) * 0.5;
            Point3D c0 = size * p0 + otherWeight * p1 + otherWeight * p2;
            Point3D c1 = otherWeight * p0 + size * p1 + otherWeight * p2;
            Point3D c2 = otherWeight * p0 + otherWeight * p1 + size * p2;
        }

        [Conditional("DEBUG")]
        public static void AddLineEndArrow(Color color, Point3D start, Point3D end)
        {
            IInteractionWindow window = InteractionWindow.ActiveWindow;
            DebugUIObject uiObject = new DebugCurve(window.RootUIObject, color, new LineSegment(start, end));
            window.RootUIObject.Add(uiObject);
            window.UpdateScenes();
        }

        [Conditional("DEBUG")]
        public static void AddCurves(Color color, IEnumerable<ITrimmedCurve> trimmedCurves)
        {
            foreach (ITrimmedCurve trimmedCurve in trimmedCurves)
                AddCurve(color, trimmedCurve);
        }

        [Conditional("DEBUG")]
        public static void AddCurve(Color color, ITrimmedCurve trimmedCurve)
        {
            IInteractionWindow window = InteractionWindow.ActiveWindow;

            DebugUIObject uiObject = new DebugCurve(window.RootUIObject, color, trimmedCurve);
            window.RootUIObject.Add(uiObject);
            window.UpdateScenes();
        }

        [Conditional("DEBUG")]
        public static void AddCurveEndArrow(Color color, ITrimmedCurve trimmedCurve, bool bReverse)
        {
        }

        /// <summary>
        /// Adds one debug curve per segment but refreshes the scenes only once, after the loop.
        /// </summary>
        [Conditional("DEBUG")]
        public static void AddCompositeCurve(Color color, CompositeCurve compositeCurve)
        {
            IInteractionWindow window = InteractionWindow.ActiveWindow;
            foreach (ITrimmedCurve trimmedCurve in compositeCurve.TrimmedCurves)
            {
                DebugUIObject uiObject = new DebugCurve(window.RootUIObject, color, trimmedCurve);
                window.RootUIObject.Add(uiObject);
            }
            window.UpdateScenes();
        }

        [Conditional("DEBUG")]
        public static void AddCompositeCurveEndArrow(Color color, CompositeCurve compositeCurve, bool bReverse)
        {
            IInteractionWindow window = InteractionWindow.ActiveWindow;
            foreach (ITrimmedCurve trimmedCurve in compositeCurve.TrimmedCurves)
            {
            }
            window.UpdateScenes();
        }

        [Conditional("DEBUG")]
        public static void AddText(Color color, Point3D point, string text)
        {
            IInteractionWindow window = InteractionWindow.ActiveWindow;
            DebugUIObject uiObject = new DebugText(window.RootUIObject, color, point, text);
            window.RootUIObject.Add(uiObject);
            window.UpdateScenes();
        }

        [Conditional("DEBUG")]
        public static void AddBox(Color color, Box box)
        {
            IInteractionWindow window = InteractionWindow.ActiveWindow;
            DebugUIObject uiObject = new DebugBox(window.RootUIObject, color, box);
            window.RootUIObject.Add(uiObject);
            window.UpdateScenes();
        }

        [Conditional("DEBUG")]
        public static void AddFrame(Color color, IFrame frame)
        {
            IInteractionWindow window = InteractionWindow.ActiveWindow;
            GraphicsScene view = window.ActiveView;
            double pixelSize = view.PixelSize;
        }

        [Conditional("DEBUG")]
        public static void AddPlane(Color color, IPlane plane, BoxUV extent)
        {
            IInteractionWindow window = InteractionWindow.ActiveWindow;
            DebugUIObject uiObject = new DebugPlane(window.RootUIObject, color, plane, extent);
            window.RootUIObject.Add(uiObject);
            window.UpdateScenes();
        }

        [Conditional("DEBUG")]
        public static void AddCircle(int color, Point3D center, double radius)
        {
        }

        /// <summary>
        /// Draws a full circle in a plane parallel to XY through center, starting along +X at the
        /// given radius.
        /// </summary>
        [Conditional("DEBUG")]
        public static void AddCircle(Color color, Point3D center, double radius)
        {
            Vector xAxis = new Vector(radius, 0, 0);
            Direction normal = new Direction(0, 0, 1);
            AddCurve(color, ArcFactory.CreateCircle(center, xAxis, normal));
        }

        [Conditional("DEBUG")]
        public static void AddCircle(int color, Point3D center, double radius, Matrix M)
        {
        }

        /// <summary>
        /// Takes the circle's start axis from column 0 of M scaled by radius and its normal from
        /// column 2; with the identity matrix this matches the untransformed overload.
        /// </summary>
        [Conditional("DEBUG")]
        public static void AddCircle(Color color, Point3D center, double radius, Matrix M)
        {
            Vector xAxis = new Vector(radius * M[0, 0],
                                      radius * M[1, 0],
                                      radius * M[2, 0]);
            Direction normal = new Direction(M[0, 2],
                                      M[1, 2],
                                      M[2, 2]);
            AddCurve(color, ArcFactory.CreateCircle(center, xAxis, normal));
        }

        /// <summary>
        /// Any exception from the key lookup is written to debug output instead of propagating to
        /// the caller.
        /// </summary>
        [Conditional("DEBUG")]
        public static void DebugOnCancel(object obj, string methodName, bool cancelled)
        {
            try
            {
                DebugKeys.ContainsKey(DebugKeys.DebugCancel);
            }
            catch (Exception ex)
            {
                Debug.WriteLine(ex.Message);
            }
        }
    }

    class DebugPoint : DebugUIObject
    {
        private readonly Point3D point;

        public DebugPoint(UIObject parent, Color color, Point3D point)
            : base(parent, color)
        {
            this.point = point;
        }

        public override bool Render(IGraphics render, double pixelSize, bool highLight)
        {
            // The radius is 4 pixels at the current scale, so the marker keeps its screen size
            // when zooming.
            render.DrawSphere(point, 4 * pixelSize, Color, DepthBuffer.Maximum, true, false, false);
            return true;
        }
    }

    class DebugCurve : DebugUIObject
    {
        private readonly ITrimmedCurve trimmedCurve;

        public DebugCurve(UIObject parent, Color color, ITrimmedCurve trimmedCurve)
            : base(parent, color)
        {
            this.trimmedCurve = trimmedCurve;
        }

        public override bool Render(IGraphics render, double pixelSize, bool highLight)
        {
            // Tessellates the curve on every render at the scene's current tessellation quality
            // and draws it with line width 1.
            render.DrawPolyline(trimmedCurve.GetPolyline((PolylineAccuracy)GraphicsSceneContext.TessellationQuality), false, Color, 1f);
            return true;
        }
    }

    class DebugText : DebugUIObject
    {
        private readonly Point3D point;
        private readonly string text;

        public DebugText(UIObject parent, Color color, Point3D point, string text)
            : base(parent, color)
        {
            this.point = point;
            this.text = text;
        }

        public override bool Render(IGraphics render, double pixelSize, bool highLight)
        {
            render.DrawText(text, point, Vector.Zero, Color);
            return true;
        }
    }

    class DebugBox : DebugUIObject
    {
        private readonly Box box;

        public DebugBox(UIObject parent, Color color, Box box)
            : base(parent, color)
        {
            this.box = box;
        }

        public override bool Render(IGraphics render, double pixelSize, bool highLight)
        {
            // Draws the box's edge polyline at half line width.
            Point3D[] points = ArrayHelper.Create<Point3D>(box.EdgePolyline);
            render.DrawPolyline(points, false, Color, (float)0.5);
            return true;
        }
    }

    class DebugPlane : DebugUIObject
    {
        private IPlane plane;
        private BoxUV extent;

        public DebugPlane(UIObject parent, Color color, IPlane plane, BoxUV extent)
            : base(parent, color)
        {
            this.plane = plane;
            this.extent = extent;
        }

        public override bool Render(IGraphics render, double pixelSize, bool highLight)
        {
            render.DrawPlane(plane, extent, Color);
            return true;
        }
    }

    /// <summary>
    /// Base for all overlay objects: it holds a fixed color that subclasses use in Render and
    /// reports no selection hit, so picking passes through debug graphics.
    /// </summary>
    abstract class DebugUIObject : MoveableUIObject
    {
        private readonly Color color;

        public DebugUIObject(UIObject parent, Color color)
            : base(parent)
        {
            this.color = color;
        }

        protected Color Color { get { return color; } }

        public override SelectionHit GetFirstHit(IGraphics renderer, ICursorRay cursorRay)
        {
            return SelectionHit.Empty;
        }
    }

    /// <summary>
    /// Keeps the global unit variables matched to the active window's document: the constructor
    /// subscribes to session updates and active-window changes, and both events call
    /// UpdateGlobalUnits.
    /// </summary>
    class GlobalUnitUpdater
    {
        /// <summary>
        /// Private, so instances come only through Instance.
        /// </summary>
        private GlobalUnitUpdater()
        {
            Session.Current.Updated += (sender, args) => UpdateGlobalUnits();
            InteractionWindow.ActiveWindowChanged += (sender, args) => UpdateGlobalUnits();
        }

        public static GlobalUnitUpdater Instance => Singleton<GlobalUnitUpdater>.Instance;

        public void UpdateGlobalUnits()
        {
            IInteractionWindow window = InteractionWindow.ActiveWindow;
            // Does nothing unless a window is active and complete and its evaluation exists and is
            // not deleted; these checks run on every event.
            if (window is null || !window.IsComplete)
                return;

            IEvaluation evaluation = window.Object;
            if (evaluation is null || evaluation.IsDeleted)
                return;

            DocumentUnitHelper.UpdateGlobalVariablesFromDocument(evaluation);
        }
    }
}
