/*
 * Keeps an ordered list of point handles as one editable curve for the skin-surface tool, and
 * recomputes that curve whenever the list or a point changes. Points come in through Create,
 * AppendHandle and InsertHandle, and each one is subscribed so that its Changed event reaches
 * Update. Update rebuilds Curve as a segment of an edge shared by all points, as a single-point
 * curve, or as a curve fitted on the mesh. MouseDown splits the curve by inserting a new point
 * between the two neighbours whose projected parameters bracket the click, and then forwards the
 * drag to it through MouseMoved and EndDrag. Render draws either Curve or a cached preview
 * extended to PreviewPoint.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using OblaLio.Commands;
using OblaLio.Geometry;

namespace OblaLio.UserInterface
{
    internal partial class SkinSurfaceCurveHandle : UIObject, ISelectionHitComparable
    {
        /// <summary>
        /// Hit state of the curve line itself, set by GetFirstHit; IsMouseOver also counts hovering
        /// any of the points.
        /// </summary>
        private bool _IsMouseOver;
        /// <summary>
        /// Line widths passed to DrawPolyline: the wide one is for hover and for the yellow outline
        /// under edge-following curves and refinement lines.
        /// </summary>
        private const int SelectedHandleSize = 3;
        private const int UnselectedHandleSize = 1;

        /// <summary>
        /// Mesh given to every point handle this curve creates and to the curve fit in Update and
        /// Render.
        /// </summary>
        private readonly IMesh constraint;
        /// <summary>
        /// Order matters: Start is the first entry, End is the last of at least two, and MouseDown
        /// inserts by position.
        /// </summary>
        public readonly IList<SkinSurfacePointHandle> Points;
        private readonly SkinSurfaceTool tool;

        private bool singular;

        /// <summary>
        /// Point created by the current MouseDown; it stays set until EndDrag so that mouse moves
        /// are forwarded to it.
        /// </summary>
        private SkinSurfacePointHandle newHandle;

        public event EventHandler Changed;

        private SkinSurfaceCurveHandle(SkinSurfaceTool tool, IMesh constraint)
            : base(tool.Window.RootUIObject)
        {
            this.tool = tool;
            this.constraint = constraint;
            Points = new List<SkinSurfacePointHandle>();
        }

        /// <summary>
        /// Registers the curve with the tool before adding points, and forwards update to each
        /// append, so with false Curve stays null until a later Update.
        /// </summary>
        internal static SkinSurfaceCurveHandle Create(SkinSurfaceTool tool, IMesh constraint,
                                                      ICollection<SkinSurfacePointHandle> pointHandles,
                                                      Interval? interval = null, bool update = true)
        {
            var handle = new SkinSurfaceCurveHandle(tool, constraint);
            tool.AddHandle(handle);
            foreach(var skinSurfacePointHandle in pointHandles)
            {
                handle.AppendHandle(skinSurfacePointHandle, update);
            }
            return handle;
        }

        /// <summary>
        /// Unlike the overload above, points are inserted with updates on and before the curve is
        /// registered with the tool, so Update runs once per vertex.
        /// </summary>
        internal static SkinSurfaceCurveHandle Create(SkinSurfaceTool tool, IMesh constraint,
                                                      params SkinSurfacePointHandle[] vertices)
        {
            var handle = new SkinSurfaceCurveHandle(tool, constraint);
            foreach(var vertex in vertices)
            {
                handle.InsertHandle(vertex);
            }
            tool.AddHandle(handle);
            return handle;
        }

        /// <summary>
        /// Starts a curve from one new vertex point handle at point, carrying the optional geometry
        /// it lies on.
        /// </summary>
        internal static SkinSurfaceCurveHandle Create(SkinSurfaceTool tool, IMesh constraint,
                                                      Point3D point, UIObject parent,
                                                      IGeometric geometry = null)
        {
            var handle = new SkinSurfaceCurveHandle(tool, constraint);
            tool.AddHandle(handle);
            handle.AppendHandle(point, true, geometry);
            return handle;
        }

        /// <summary>
        /// Appending is inserting with a null index, which adds the handle at the end of Points.
        /// </summary>
        public SkinSurfacePointHandle AppendHandle(SkinSurfacePointHandle handle, bool update = true)
        {
            InsertHandle(handle, null, update);
            return handle;
        }

        /// <summary>
        /// Builds a point handle on the same mesh; vertex marks it as a possible curve end checked
        /// by IsComplete.
        /// </summary>
        public SkinSurfacePointHandle AppendHandle(Point3D point, bool vertex , IGeometric geometry = null)
        {
            var handle = new SkinSurfacePointHandle(tool, constraint, point, geometry) {IsVertex = vertex};
            InsertHandle(handle);
            return handle;
        }

        /// <summary>
        /// Undoes InsertHandle: drops the handle from Points, unsubscribes, detaches the child and
        /// unregisters it from the tool, then always recomputes and notifies. A null handle, or one
        /// not in this curve, returns with no change.
        /// </summary>
        public void RemoveHandle(SkinSurfacePointHandle handle)
        {
            if(handle == null || !Points.Contains(handle))
            {
                return;
            }

            Points.Remove(handle);
            handle.Changed -= handle_Changed;
            Remove(handle);
            if(tool.Handles.Contains(handle))
            {
                tool.RemoveHandle(handle);
            }
            Update();
        }

        /// <summary>
        /// index is a position in Points and must lie between 0 and Count, or Insert throws. The
        /// tool check keeps a handle the tool already holds from being added again.
        /// </summary>
        public void InsertHandle(SkinSurfacePointHandle handle, int? index = null, bool update = true)
        {
            Add(handle);
            if(!tool.Handles.Contains(handle))
            {
                tool.AddHandle(handle);
            }
            // Adding a handle that is already in this curve subscribes it a second time, so
            // handle_Changed would then run twice per change.
            handle.Changed += handle_Changed;
            if(index == null)
            {
                Points.Add(handle);
            }
            else
            {
                Points.Insert(index.Value, handle);
            }

            if(update)
            {
                Update();
            }
        }

        /// <summary>
        /// While a point is being dragged the curve is rebuilt without raising Changed; the final
        /// non-dragging change raises it.
        /// </summary>
        private void handle_Changed(object sender, bool dragging)
        {
            Update(!dragging);
        }

        /// <summary>
        /// When all points share an edge, Curve is that edge's segment through them, and it is left
        /// unchanged if the edge is deleted. Otherwise zero points give null, one point gives a
        /// point curve, and two or more give a curve fitted on the constraint, with flags telling
        /// the fit whether Start and End touch any edges.
        /// </summary>
        private void Update(bool notify = true)
        {
            if(Edge != null)
            {
                var first = Points.First();
                var last = Points.Last();
                if(!Edge.IsDeleted)
                {
                    Curve =
                        SkinSurfaceHelper.GetCurveSegment(
                            Edge, Points.Select(p => p.Point).ToList());
                }
            }
            else if(!Points.Any())
            {
                Curve = null;
            }
            else if(Points.Count == 1)
            {
                Curve = TrimmedCurve.Create(new PointGeometryCurve(Points.First().Point));
            }
            else
            {
                Curve = SkinSurfaceHelper.ComputeCurve(
                    Points.Select(p => p.Point).ToList(), constraint,
                    Start.Edges.Count > 0, End != null && End.Edges.Count > 0);
            }

            // LastPreview is cleared after every update so that Render cannot reuse a preview
            // built from the old points.
            if(notify)
            {
                if(Changed != null)
                {
                    Changed(this, null);
                }
            }
            LastPreview = null;
        }

        public IMesh Constraint
        {
            get { return constraint; }
        }

        public bool IsMouseOver
        {
            // True when the curve line or any of its points is hovered.
            get { return _IsMouseOver || Points.Any(p => p.IsMouseOver); }
            private set { _IsMouseOver = value; }
        }

        public ITrimmedCurve Curve { get; set; }

        public Point3D? PreviewPoint { get; set; }
        public IGeometric PreviewGeometry { get; set; }
        /// <summary>
        /// Cache of the last preview: the preview point, the main polyline, and the refinement
        /// polylines drawn toward the tool's first curve point.
        /// </summary>
        private Tuple<Point3D, Point3D[], ICollection<Point3D[]>> LastPreview { get; set; }

        public INominalEdge Edge
        {
            // Recomputed from the points and their geometry on every read, so its result can
            // change after any insert or move.
            get { return SkinSurfaceHelper.GetCommonEdge(Points.Select(p => new Tuple<Point3D, IGeometric>(p.Point, p.Geometry)).ToList()); }
        }
        public bool Singular
        {
            get { return singular; }
            set { singular = value; }
        }
        public SkinSurfacePointHandle Start
        {
            get { return Points.FirstOrDefault(); }
        }

        public SkinSurfacePointHandle End
        {
            // Skip(1) makes End null for zero or one point, so a single point has a Start but no
            // End. On a periodic curve End is the same handle as Start.
            get { return Points.Skip(1).LastOrDefault(); }
        }

        public bool IsComplete
        {
            get
            {
                // Complete only with two or more points whose first and last entries are both
                // vertices; the points in between may be anything.
                var complete = false;
                if(Start != null && End != null)
                {
                    if(Start.IsVertex && End.IsVertex)
                    {
                        complete = true;
                    }
                }
                return complete;
            }
        }

        /// <summary>
        /// Compares the first and last entries with ==, so a closed curve holds the same handle at
        /// both ends of Points.
        /// </summary>
        public bool IsPeriodic { get { return Start != null && End != null && Start == End; } }
        /// <summary>
        /// Hit-tests against the curve's polyline and stores the result in IsMouseOver, which
        /// Render uses to widen the line.
        /// </summary>
        public override SelectionHit GetFirstHit(IGraphics renderer, ICursorRay cursorRay)
        {
            if(Curve == null)
            {
                IsMouseOver = false;
                return SelectionHit.Empty;
            }

            Point3D point;
            if (CursorRay.IsSelectPolyline(cursorRay, Curve.GetPolyline(), out point))
            {
                IsMouseOver = true;
                return new SelectionHit(this, point, cursorRay.Ray);
            }
            IsMouseOver = false;
            return SelectionHit.Empty;
        }

        /// <summary>
        /// Raises the abort event and reports the abort as handled.
        /// </summary>
        public override bool AbortMouseOperation()
        {
            OnMouseOperationAborted(EventArgs.Empty);
            return true;
        }

        public override MouseOperation MouseOperation { get { return MouseOperation.Select; } }

        /// <summary>
        /// A click on an existing point leaves the gesture to that point; newHandle then stays null
        /// and nothing is forwarded.
        /// </summary>
        public override void MouseDown(ILine cursorRay)
        {
            if (!Points.Any(p => p.IsMouseOver))
            {
                var hits = Window.ActiveView.GetSelectionHitList(Window.ActiveView.CursorRay, new SelectionHitListParams(false, true));
                var refinedHit = SkinSurfaceHelper.GetRefinedHit(Window, hits, tool.SelectionMode() == SkinSurfaceToolHandler.SelectionMode.Freehand);
                var worldPoint = refinedHit.Item1;
                var geometry = refinedHit.Item2;
                // The refined hit gives a world point and the geometry that was hit; without a
                // point nothing is inserted.
                if(worldPoint != null)
                {
                    double start;
                    double end;
                    start = Curve.Interval.Start;
                    end = Curve.Interval.End;
                    // The curve counts as closed when its start and end points match within
                    // FitTolerance.
                    var closed = Point3D.GetDistanceOfTwoPoints(Curve.StartPoint, Curve.EndPoint) <
                                 Accuracy.FitTolerance;
                    // If the first point sits at the curve's end, the curve runs opposite to
                    // Points, so start and end are swapped for the periodic case below.
                    var reversed = !closed
                                       && Point3D.GetDistanceOfTwoPoints(Points.First().Point, Curve.Evaluate(end).Point) <
                                       Accuracy.FitTolerance;
                    if(reversed)
                    {
                        start = Curve.Interval.End;
                        end = Curve.Interval.Start;
                    }
                    // Each point is projected to its curve parameter. On a closed curve, a
                    // projection outside the interval is shifted by one span to bring it back
                    // inside; for example, with interval [0, 10] a parameter of -2 becomes 8.
                    var parameters = Points.Select(p => ((IHasCurve)Curve).ProjectPoint(p.Point).Param).ToList();
                    for(var index = 0; index < parameters.Count; index++)
                    {
                        var param = parameters[index];
                        if(!Curve.Interval.Contains(param))
                        {
                            if (closed && Curve.Interval.Contains(param + Curve.Interval.Span))
                            {
                                parameters[index] += Curve.Interval.Span;
                            }
                            else if (closed && Curve.Interval.Contains(param - Curve.Interval.Span))
                            {
                                 parameters[index] -= Curve.Interval.Span;
                            }
                        }
                    }
                    // On a periodic curve the first and last entries are the same handle and
                    // project to the same parameter, so they are pinned to the two ends of the
                    // interval, which lets a click fall into the last span.
                    if (IsPeriodic)
                    {
                        parameters[0] = start;
                        parameters[parameters.Count - 1] = end;
                    }
                    // Walks consecutive pairs of point parameters and inserts before point i when
                    // the click lies strictly between the pair, in either order. For example,
                    // parameters 0, 4, 9 and a click at 6 give an insert at index 2; a click
                    // exactly on a point's parameter, or outside every span, inserts nothing.
                    var worldParam = ((IHasCurve)Curve).ProjectPoint(worldPoint.Value).Param;
                    var index1 = 0;
                    for(var i = 1; i<parameters.Count;i++)
                    {
                        var param2 = Math.Max(parameters[index1], parameters[i]);
                        var param1 = Math.Min(parameters[index1], parameters[i]);
                        if (worldParam > param1 && worldParam < param2)
                        {
                            newHandle = new SkinSurfacePointHandle(tool, constraint, worldPoint.Value, geometry);
                            InsertHandle(newHandle, i);
                            break;
                        }
                        index1++;
                    }
                }
            }

            // The newly inserted point receives the same press, so one gesture both creates and
            // drags it.
            if(newHandle != null)
            {
                newHandle.MouseDown(cursorRay);
            }
        }

        /// <summary>
        /// Moves are handled only while a point created by MouseDown is being dragged.
        /// </summary>
        public override bool MouseMoved(ILine cursorRay)
        {
            return newHandle != null && newHandle.MouseMoved(cursorRay);
        }

        /// <summary>
        /// The finally clears newHandle even if ending its drag throws, so the next MouseDown
        /// starts fresh.
        /// </summary>
        public override void EndDrag(ILine cursorRay)
        {
            try
            {
                if(newHandle != null)
                {
                    newHandle.EndDrag(cursorRay);
                }
            }
            finally
            {
                newHandle = null;
            }
        }

        /// <summary>
        /// Draws a live preview while the view is not being manipulated, a preview point is set,
        /// the curve is not complete and the preview differs from the last point; otherwise it
        /// draws Curve. Previews are cached by preview point, so they are rebuilt only when that
        /// point moves.
        /// </summary>
        public override bool Render(IGraphics render, double pixelSize, bool highLight)
        {
            Point3D[] polyline = null;
            ICollection<Point3D[]> refinementPolylines = new List<Point3D[]>();
            var previewShown = false;
            if (Window.ViewManipulation == ViewManipulation.None)
            {
                if (PreviewPoint != null && !IsComplete && PreviewPoint != Points.Last().Point)
                {
                    previewShown = true;
                    // Reuses the cached polylines when the preview point is within zero length of
                    // the cached one.
                    if (LastPreview != null && Accuracy.LengthIsZero((LastPreview.Item1 - PreviewPoint.Value).Magnitude))
                    {
                        polyline = LastPreview.Item2;
                        refinementPolylines = LastPreview.Item3;
                    }
                    else
                    {
                        // Edge shared by all points plus the preview point; when one is found, the
                        // main preview follows that edge.
                        var allPoints = Points.Select(p => new Tuple<Point3D, IGeometric>(p.Point, p.Geometry)).ToList();
                        allPoints.Add(new Tuple<Point3D, IGeometric>(PreviewPoint.Value, PreviewGeometry));
                        var previewEdge = SkinSurfaceHelper.GetCommonEdge(allPoints);
                        ITrimmedCurve curve;
                        // When the preview point lies on geometry, extra refinement lines show how
                        // it connects back to the tool's first curve point.
                        if (PreviewGeometry != null)
                        {
                            var point = new Tuple<Point3D, IGeometric>(PreviewPoint.Value, PreviewGeometry);
                            var firstPoint = new Tuple<Point3D, IGeometric>(tool.FirstCurvePoint.Value, tool.FirstCurvePointGeometry);
                            var tupleEdge = SkinSurfaceHelper.GetCommonEdge(new[]
                            {
                                    point, firstPoint
                            });
                            // A direct shared edge that differs from the preview edge is drawn as
                            // one segment between the two points.
                            if (tupleEdge != null && tupleEdge != previewEdge)
                            {
                                var tupleCurve = SkinSurfaceHelper.GetCurveSegment(tupleEdge, new[]
                                {
                                    point.Item1, firstPoint.Item1
                                });
                                refinementPolylines.Add(tupleCurve.GetPolyline());
                            }
                            else
                            {
                                 // Otherwise a chain of edge points is requested between the two
                                 // geometries, passing 2 minus the number of completed curve edges
                                 // and those edges plus the preview edge. The chain is drawn as a
                                 // segment to its first point, one segment per consecutive pair,
                                 // and a last segment to the first curve point.
                                 var builder = SkinSurfaceHelper.GetChain(point.Item2, firstPoint.Item2, 2 - tool.CompletedCurveEdges.Count,
                                                      tool.CompletedCurveEdges.Concat(new[] { previewEdge }).ToList());
                                if (builder != null && builder.Any())
                                {
                                    var edgePoints = builder.ToList();
                                    var curveToPoint = SkinSurfaceHelper.GetCommonEdge(new[] { point, new Tuple<Point3D, IGeometric>(builder.First().Point, builder.First())});
                                    if (curveToPoint != null)
                                    {
                                        var tupleCurve = SkinSurfaceHelper.GetCurveSegment(curveToPoint, new[]
                                        {
                                            point.Item1, builder.First().Point
                                        });
                                        refinementPolylines.Add(tupleCurve.GetPolyline());
                                        for (var i = 0; i < (builder.Count - 1); i++)
                                        {
                                            var curveEdge = SkinSurfaceHelper.GetCommonEdge(new[]
                                            {
                                                new Tuple<Point3D, IGeometric>(edgePoints[i].Point, edgePoints[i]),
                                                new Tuple<Point3D, IGeometric>(edgePoints[i + 1].Point, edgePoints[i + 1])
                                            });
                                            refinementPolylines.Add(curveEdge.TrimmedCurve.GetPolyline());
                                        }
                                        var previewCurve = SkinSurfaceHelper.GetCurveSegment((SkinSurfaceHelper.GetCommonEdge(new[]
                                        {
                                            new Tuple<Point3D, IGeometric>(edgePoints.Last().Point, edgePoints.Last()),
                                            firstPoint
                                        })), new[]
                                        {
                                            edgePoints.Last().Point, firstPoint.Item1
                                        });
                                        refinementPolylines.Add(previewCurve.GetPolyline());
                                    }
                                }
                            }
                        }
                        // The main preview follows previewEdge when there is one, or else is a
                        // curve fitted through the points plus the preview point, using the same
                        // end flags as Update.
                        if (previewEdge != null)
                        {
                            curve = SkinSurfaceHelper.GetCurveSegment(previewEdge, allPoints.Select(p => p.Item1).ToList());
                        }
                        else
                        {
                            var points = new List<Point3D>();
                            points.AddRange(Points.Select(p => p.Point));
                            points.Add(PreviewPoint.Value);
                            curve = SkinSurfaceHelper.ComputeCurve(points, constraint, Start.Edges.Count > 0,
                                                                   End != null && End.Edges.Count > 0);
                        }
                        polyline = curve.GetPolyline();

                        LastPreview = new Tuple<Point3D, Point3D[], ICollection<Point3D[]>>(PreviewPoint.Value, polyline, refinementPolylines);
                    }
                }
            }
            // With no preview shown, Curve is drawn and the cache is dropped, so the next preview
            // is rebuilt.
            if (!previewShown)
            {
                if (Curve != null)
                {
                    polyline = Curve.GetPolyline();
                }
                LastPreview = null;
            }
            if (polyline != null)
            {
                // Edge-following curves get a wide yellow outline under a thin dark red line;
                // other curves are drawn wide only while hovered.
                var width = IsMouseOver && Edge == null ? SelectedHandleSize : UnselectedHandleSize;
                if (Edge != null)
                {
                    render.DrawPolyline(polyline, false, Color.Yellow, SelectedHandleSize);
                }
                render.DrawPolyline(polyline, false, Color.DarkRed, width);
            }
            if (refinementPolylines.Any())
            {
                foreach (var refinement in refinementPolylines)
                {
                    render.DrawPolyline(refinement, false, Color.Yellow, SelectedHandleSize);
                    render.DrawPolyline(refinement, false, Color.DarkRed, UnselectedHandleSize);
                }
            }
            return true;
        }

        /// <summary>
        /// Unsubscribes from every point and unregisters the curve from the tool before base
        /// disposal.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            foreach(var point in Points)
            {
                point.Changed -= handle_Changed;
            }
            tool.RemoveHandle(this);
            base.Dispose(disposing);
        }

        #region Selection Comparison

        /// <summary>
        /// Returns 1 against a point-handle hit whatever the distances; against other hits it
        /// compares distances from the ray.
        /// </summary>
        public int CompareTo(double myDistanceAway, double myDistanceAlong, SelectionHit other)
        {
            if (other.Target is SkinSurfacePointHandle)
            {
                return 1;
            }

            return myDistanceAway.CompareTo(other.DistanceAway);
        }

        #endregion
    }
}
