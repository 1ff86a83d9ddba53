/*
 * Tests whether points, curves, body bounds and sketch geometry fall inside a pick box, which is
 * either a screen or sketch-plane rectangle bounded by four planes, or a set of polygon regions.
 * For a polygon pick, CreatePolygonRegions first turns the drawn outline into a temporary modeler
 * body and reads back one point loop per face. Those loops are then tested in the polygon plane's
 * coordinates. The public Select methods dispatch on the pick box type. Sketch curves, sketch
 * points and curve end points are gathered from the chosen sketches and kept only when visible in
 * the pick window and hit by the box.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Text;
using DxWrapper;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Geometry;
using Box = OblaLio.Geometry.Box;
using Matrix = OblaLio.Geometry.Matrix;
using Plane = OblaLio.Geometry.Plane;
using OblaLio.Modeler;
using OblaLio.Sketch;

namespace OblaLio.UserInterface
{
    public static class PickBoxHelper
    {
        /// <summary>
        /// Builds a body from the outline and returns one point list per face, so a self-crossing
        /// outline yields several regions. An empty collection is returned when no body could be
        /// built, for example when every point is the same.
        /// </summary>
        public static ICollection<IList<Point3D>> CreatePolygonRegions(IInteractionContext context, GraphicsScene view,
            IList<Point3D> points, IPlane plane)
        {
            // We want to do this all in the modeler, not the datum or projection partition
            using(new SetPartition(Partition.ActiveSketch))
            {
                // The body is disposed at the end of the using block, so the points are copied out
                // of its faces before it goes away.
                using (ISolidBody body = CreatePolygonBody(context, points, plane))
                {
                    if (body == null)
                        return EmptyCollection<IList<Point3D>>.Default;

                    // Merging edges first means each face's loop holds only the corners that still
                    // matter, not the extra splits left by building the body.
                    body.DeleteMergeableEdges(body.Edges, null);

                    ICollection<IList<Point3D>> polygonRegions = new List<IList<Point3D>>(body.Faces.Count);
                    foreach (IFace face in body.Faces)
                        polygonRegions.Add(GetPolygonPointsFromFace(face, plane));

                    return polygonRegions;
                }
            }
        }

        /// <summary>
        /// Returns null when the outline yields no usable segment, and otherwise the layout surface
        /// built from the closed loop of segments. The caller owns the returned body.
        /// </summary>
        static ISolidBody CreatePolygonBody(IInteractionContext context, IList<Point3D> points, IPlane plane)
        {
            bool showIntermediateSurfaces = Options.Default.DebugShowIntermediateSurfaces;
            // The option is switched off while the body is built and restored at the end. If the
            // layout surface call throws, the option is still restored.
            Options.Default.DebugShowIntermediateSurfaces = false; // Currently getting an exception tranisiting to active sketch with this on

            // Unused here; the value is read but never used later in this method.
            double timestamp = OblaLio.SwissClock.SecondsTick;
            Box boundingBox = Box.Empty;

            var curves = new List<ITrimmedCurve>();
            // Consecutive equal points are skipped so that no zero-length segment reaches the
            // modeler. For points A, A, B, C the segments are AB and BC.
            for (int i = 0; i < points.Count - 1; i++)
            {
                if (points[i] == points[i+1]) 
                    continue;
                var edge = new LineSegment(points[i], points[i + 1]);
                curves.Add(edge);
                // The bounding box grows with each segment and is passed to the modeler to size
                // the layout surface.
                boundingBox += edge.GetBoundingBox(Matrix.Identity);
            }

            // The option must be restored on this early return too, since the try/finally below is
            // not reached.
            if (curves.Count == 0 || boundingBox.IsEmpty)
            {
                Options.Default.DebugShowIntermediateSurfaces = showIntermediateSurfaces;
                return null;
            }


            Point3D lastPoint0 = points.GetLastMember();
            Point3D firstPoint = points.GetFirstMember();

            // The loop is closed only when the caller did not repeat the first point. A, B, C
            // gains the segment CA, while A, B, C, A already ends at A and gets no extra segment.
            if (firstPoint != lastPoint0)
            {
                var edge = new LineSegment(lastPoint0, firstPoint);
                curves.Add(edge);
            }

            ISolidBody body;

            try
            {
                body = SubdivideSketchHelper.CreateModelerLayoutSurface(plane, boundingBox, curves, out _);
            }
            finally
            {
                Options.Default.DebugShowIntermediateSurfaces = showIntermediateSurfaces;
            }
            return body;
        }

        /// <summary>
        /// Walks the fin loop that holds the first edge's first fin, following Next until it
        /// returns to the start. Each fin gives one point, so the list has one point per edge of
        /// that loop.
        /// </summary>
        static IList<Point3D> GetPolygonPointsFromFace(IFace face, IPlane plane)
        {
            IFin firstFin = face.Edges.GetFirstMember().Fins.GetFirstMember();
            IFin fin = firstFin;

            var polygonPoints = new List<Point3D>();
            do
            {
                IEdge edge = fin.Edge;
                // A reversed fin runs against its edge, so its start point is the edge's end
                // point; this keeps the points in loop order.
                Point3D p = fin.IsReversed ? edge.EndPoint : edge.StartPoint;
                // Points are mapped from world space into the plane's frame, the same space
                // SelectPointPolygon moves a test point into before its 2D inside test.
                p = Matrix.CreateTransformToFrame(plane.Frame).Inverse * p;
                polygonPoints.Add(p);
                fin = fin.Next;
            } while (fin != firstFin);
            return polygonPoints;
        }

        /// <summary>
        /// Calls to this method are removed from non-DEBUG builds. When the option is on, it builds
        /// the same polygon body inside a command so it can be inspected, then disposes it.
        /// </summary>
        [Conditional("DEBUG")]
        public static void DebugCreatePolygonBody(IInteractionContext context, IList<Point3D> points, IPlane plane)
        {
            if (Options.Default.DebugShowIntermediateSurfaces)
            {
                Session.Current.ExecuteCommand("test", () =>
                    {
                        using (ISolidBody body = CreatePolygonBody(context, points, plane))
                        {
                            if (body != null)
                                body.DeleteMergeableEdges(body.Edges, null);
                        }
                    });
            }
        }

        /// <summary>
        /// Any pick box type other than rectangle or polygon selects nothing.
        /// </summary>
        public static bool SelectPoint(PickBoxInfo pickBoxInfo, Point3D point)
        {
            switch (pickBoxInfo.Type)
            {
                case PickBoxInfo.PickBoxType.Rectangle:
                    return SelectPointRectangle(pickBoxInfo, point);
                case PickBoxInfo.PickBoxType.Polygon:
                    return SelectPointPolygon(pickBoxInfo, point);
                default:
                    return false;
            }
        }

        /// <summary>
        /// Every point must be inside; the first miss ends the test. An empty array returns true.
        /// </summary>
        public static bool SelectPoints(PickBoxInfo pickBoxInfo, Point3D[] points)
        {
            foreach (Point3D point in points)
            {
                if (SelectPoint(pickBoxInfo, point) == false)
                    return false;
            }
            return true;
        }

        public static bool SelectTrimmedCurve(PickBoxInfo pickBoxInfo, ITrimmedCurve trimmedCurve)
        {
            if (trimmedCurve == null)
                return false;
            switch (pickBoxInfo.Type)
            {
                case PickBoxInfo.PickBoxType.Rectangle:
                    return SelectTrimmedCurveRectangle(pickBoxInfo, trimmedCurve);
                case PickBoxInfo.PickBoxType.Polygon:
                    return SelectTrimmedCurvePolygon(pickBoxInfo, trimmedCurve);
                default:
                    return false;
            }
        }

        /// <summary>
        /// Decides whether a shape given by its box corners is picked by its outline, using the
        /// rectangle or polygon rules below.
        /// </summary>
        public static bool SelectByOutline(PickBoxInfo pickBoxInfo, Point3D[] cornerPoints)
        {
            switch (pickBoxInfo.Type)
            {
                case PickBoxInfo.PickBoxType.Rectangle:
                    return SelectByOutlineRectangle(pickBoxInfo, cornerPoints);
                case PickBoxInfo.PickBoxType.Polygon:
                    return SelectByOutlinePolygon(pickBoxInfo, cornerPoints);
                default:
                    return false;
            }
        }

        /// <summary>
        /// The point is moved into the polygon plane and is picked if it lies inside any region, so
        /// overlapping regions count once.
        /// </summary>
        public static bool SelectPointPolygon(PickBoxInfo pickBoxInfo, Point3D point)
        {
            point = pickBoxInfo.TransformToPolygonPlane * point;
            foreach (IList<Point3D> polygonPoints in pickBoxInfo.PolygonPoints)
            {
                if (PointHelper.PointInPoly2D(point, polygonPoints))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Each side of the corner box is tested as a curve, and for a polygon a curve only counts
        /// when it lies fully inside. The outline is therefore picked when at least one whole side
        /// lies inside a region.
        /// </summary>
        public static bool SelectByOutlinePolygon(PickBoxInfo pickBoxInfo, Point3D[] cornerPoints)
        {
            IList<ITrimmedCurve> lines = CreateLinesFromBoxCornerPoints(cornerPoints);
            foreach (var line in lines)
            {
                if (SelectTrimmedCurve(pickBoxInfo, line))
                    return true;
            }
            return false;            
        }

        /// <summary>
        /// Every polyline point must lie inside some region for the curve to be picked.
        /// </summary>
        static bool SelectTrimmedCurvePolygon(PickBoxInfo pickBoxInfo, ITrimmedCurve trimmedCurve)
        {
            Point3D[] polyline = trimmedCurve.GetPolyline(PolylineAccuracy.Minimum);
            foreach (Point3D point in trimmedCurve.GetPolyline(PolylineAccuracy.Minimum))
            {
                if (SelectPointPolygon(pickBoxInfo, point) == false)
                    return false;
            }
            // A polyline with two points or fewer is just a straight chord. Its ends can both sit
            // inside a concave region while the middle leaves it, so points at 0.5, 0.25 and 0.75
            // of the curve are tested as well.
            if (polyline.Length <= 2)
            {
                foreach (double t in Walk.Over(.5, .25, .75))
                {
                    Point3D point = trimmedCurve.EvalProportion(t).Point;
                    if (SelectPointPolygon(pickBoxInfo, point) == false)
                        return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Is this point within the four bounding planes of this pick box opbject?
        /// Is this point within the corners of this pick box?
        /// </summary>
        static bool SelectPointRectangle(PickBoxInfo pickBoxInfo, Point3D point)
        {
            
            // With no sketching plane the bounding planes are in screen space, so the world point
            // is projected through the view before the test. With a sketching plane the point is
            // tested in model space as given.
            IPlane[] boundingPlanes = pickBoxInfo.BoundingPlanes;
            if (pickBoxInfo.Context.SketchingPlane == null) 
            {
                Transform4 viewProjScreen = pickBoxInfo.View.TransformViewProjScreen;
                return PointBetweenPlanes(viewProjScreen * point, boundingPlanes);
            }
            
            return PointBetweenPlanes(point, boundingPlanes);
        }

        public static bool SelectByOutlineRectangle(PickBoxInfo pickBoxInfo, Point3D[] cornerPoints)
        {
            // Without partial select all four corners must be inside. With it, the shape is picked
            // as soon as any side of the box reaches into the rectangle, even if no corner does.
            if (!pickBoxInfo.PartialSelect)
            {
                // Must select everything
                return SelectPoints(pickBoxInfo, cornerPoints);
            }

            IList<ITrimmedCurve> lines = CreateLinesFromBoxCornerPoints(cornerPoints);
            foreach (var line in lines)
            {
                if (SelectTrimmedCurve(pickBoxInfo, line))
                    return true;
            }
            return false;
        }
        
        /// <summary>
        /// Compares a body's display bounds with the pick box after both are in the space given by
        /// trans. Bodies with empty bounds never overlap.
        /// </summary>
        public static bool Overlaps2D(Box pickBox, INominalBody nomBody, Transform4 trans)
        {
            Box baseBox = GraphicsSceneContext.GetBodyDisplay((IDesignBody)nomBody).BoundingBox;
            if (baseBox.IsEmpty)
                return false;

            var transformOcc = nomBody as ITransformOcc;
            // An occurrence's display box is in its master's space, so it is first moved into the
            // occurrence's placement.
            if (transformOcc != null) 
                baseBox = transformOcc.TransformFromMaster * baseBox;

            Box nomBox = Box.Empty;
            Point3D[] corners = baseBox.Corners;
            
            // All eight corners are transformed and regathered into a new box, because
            // transforming only two opposite corners would miss the extent of a rotated box.
            foreach (var corner in corners)
            {
                Point3D testPoint = trans * corner;
                nomBox += testPoint;
            }

            return pickBox.Overlaps2D(nomBox);
        }

        /// <summary>
        /// Without partial select every tessellation point must be inside, and the loop stops at
        /// the first miss. With partial select the first point inside is enough. Failing that, each
        /// segment between points is tested for crossing the box, since a segment can pass through
        /// it with both ends outside. An empty polyline keeps selectAll true and is picked.
        /// </summary>
        public static bool SelectTrimmedCurveRectangle(PickBoxInfo pickBoxInfo, ITrimmedCurve trimmedCurve)
        {
            bool selectAll = true;
            IPlane[] boundingPlanes = pickBoxInfo.BoundingPlanes;
            bool partialSelect = pickBoxInfo.PartialSelect;

            // Screen-space and model-space branches follow the same steps; they differ only in
            // whether points are projected through the view first.
            Point3D[] tesselatedPoints = trimmedCurve.GetPolyline((PolylineAccuracy)TessellationInfo.DefaultTessellationQuality);
            if (pickBoxInfo.Context.SketchingPlane == null)
            {
                Transform4 viewProjScreen = pickBoxInfo.View.TransformViewProjScreen;
                foreach (Point3D worldPoint in tesselatedPoints)
                {
                    Point3D viewPoint = viewProjScreen * worldPoint;
                    if (!PointBetweenPlanes(viewPoint, boundingPlanes))
                    {
                        selectAll = false;
                        // Without partial select one outside point decides the result, so the loop
                        // stops here. selectAll stays false and the method ends at the final
                        // return false.
                        if (!partialSelect)
                            break;
                    }
                    else if (partialSelect)
                    {
                        selectAll = true;
                        break;
                    }
                }
                if (selectAll)
                    return true;

                if (partialSelect)
                {
                    // A single point was already tested above and was outside, and it forms no
                    // segment.
                    if (tesselatedPoints.Length == 1)
                        return false;
                    for (int i = 0; i < tesselatedPoints.Length - 1; i++)
                    {
                        if (tesselatedPoints[i] == tesselatedPoints[i + 1])
                            continue; // Skip really short lines - sometimes we will get passed a really short line
                        var line = new LineSegment(viewProjScreen * tesselatedPoints[i], viewProjScreen * tesselatedPoints[i + 1]);
                        if (IsPartOfLineInsidePlanes(boundingPlanes, line))
                            return true;
                    }
                }
            }
            else
            {
                foreach (Point3D worldPoint in tesselatedPoints)
                {
                    if (!PointBetweenPlanes(worldPoint, boundingPlanes))
                    {
                        selectAll = false;
                        if (!partialSelect)
                            break;
                    } 
                    else if (partialSelect) 
                    {
                        selectAll = true;
                        break;
                    }
                }
                if (selectAll)
                    return true;

                if (partialSelect)
                {
                    // A straight curve is tested directly, not through its tessellation segments.
                    if (trimmedCurve.IsGeometry<ILine>())
                        return IsPartOfLineInsidePlanes(boundingPlanes, trimmedCurve);
                    for (int i = 0; i < tesselatedPoints.Length - 1; i++)
                    {
                        if (tesselatedPoints[i] == tesselatedPoints[i + 1])
                            continue; // Skip really short lines - sometimes we will get passed a really short line
                        var line = new LineSegment(tesselatedPoints[i], tesselatedPoints[i + 1]);
                        if (IsPartOfLineInsidePlanes(boundingPlanes, line))
                            return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Intersects the curve's infinite line with each bounding plane in turn. An intersection
        /// counts only if it lies on the trimmed piece and inside all four planes. Lines parallel
        /// to a plane give no intersection and are skipped for that plane.
        /// </summary>
        static bool IsPartOfLineInsidePlanes(IPlane[] planes, ITrimmedCurve trimmedCurve)
        {
            var line = trimmedCurve.GetGeometry<ILine>();
            foreach (var plane in planes)
            {
                Point3D inPoint;
                // First see if the line intersects the slide selection plane
                if (!(plane as Plane).TryGetPointInPlane(line, out inPoint))
                    continue;

                // Check that the line contains this point
                if (!trimmedCurve.ContainsPoint(inPoint)) continue;

                // Test this intersection point against all the planes
                if (PointBetweenPlanes(inPoint, planes))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Selects sketch curves when selectSketchCurves is true, and only otherwise sketch points.
        /// Vertices are then never returned alongside curves. Each kind of selection also needs its
        /// flag in the filter.
        /// </summary>
        public static ICollection<IEvaluation> SelectSketchCurvesOrPoints2D(PickBoxInfo pickBoxInfo, IInteractionContext context,
            IPart part, PickBoxFilter filter, 
            ICollection<ISketchCurveContainer> allSketchesInPlane, bool selectSketchCurves, bool selectSectionCurves)
        {
            var returnedList = new LazyList<IEvaluation>();

            bool allowSketch = IsAllowed(filter, PickBoxFilter.Curve);
            bool allowSketchVertices = IsAllowed(filter, PickBoxFilter.Vertex);
            bool allowLayoutSketch = IsAllowed(filter, PickBoxFilter.LayoutCurve);
            
            var sketches = new Set<ISketchCurveContainer>();
            if (allowSketch || allowSketchVertices)
            {
                // When the caller passes no sketch list, the context's active sketches are used.
                if (allSketchesInPlane == null)
                    allSketchesInPlane = context.ActiveSketches;
                sketches.AddRange(allSketchesInPlane.Filter(delegate(ISketchCurveContainer sketch)
                                                                {
                                                                    // Section sketches are kept only when section curves
                                                                    // were asked for.
                                                                    return selectSectionCurves ||
                                                                        !(sketch is ISectionSketch);
                                                                }));
            }
            // Layout sketches on the sketching plane are added only when the filter allows layout
            // curves and a part is given.
            if (allowLayoutSketch && part != null)
            {
                DatumHelper.AddLayoutSketchesOnAPlane(part, context.SketchingPlane, sketches);
            }

            if (selectSketchCurves)
            {
                if (allowSketch || allowLayoutSketch)
                {
                    returnedList.AddRange(SelectSketchCurves(pickBoxInfo, sketches, context.SketchingPlane));
                }
            }
            else if (allowSketchVertices)
            {
                returnedList.AddRange(SelectSketchPoints(pickBoxInfo, sketches, context.SketchingPlane));
            }

            return returnedList.List;
        }

        /// <summary>
        /// With a section plane, only each container's curves on that plane are read. Without one,
        /// all curves are read but section curves are skipped.
        /// </summary>
        public static ICollection<IEvaluation> SelectSketchCurves(PickBoxInfo pickBoxInfo, IEnumerable<ISketchCurveContainer> sketches, IPlane sectionPlane)
        {
            List<IEvaluation> retval = new List<IEvaluation>();
            foreach (ISketchCurveContainer container in sketches)
            {
                IDatum datum = container.GetParentOrSelf<IDatum>();
                foreach(ISketchCurve sketchCurve in (sectionPlane == null) ? container.SketchCurves :
                    SectionPlaneInfo.GetCurvesOnPlane(container, sectionPlane))
                {
                    //make sure that we ignore section curves if sectionPlane is null
                    if (sectionPlane == null && sketchCurve is ISectionCurve)
                        continue;
                    
                    //make sure we ignore invalid curves
                    ITrimmedCurve curve = sketchCurve.TrimmedCurve;
                    // Curves with no trimmed geometry, or degenerate point curves, cannot be hit
                    // as curves and are skipped.
                    if (curve == null || curve.IsGeometry<IPointCurve>())
                        continue;
                    
                    //make sure we are actually over the sketchCurve and ignore invisible curves
                    if (SelectTrimmedCurve(pickBoxInfo, curve) &&
                        IsSketchCurveVisible(sketchCurve, pickBoxInfo.Window))
                    {
                        retval.Add(sketchCurve);
                    }
                }
            }
            return retval;
        }
        
        /// <summary>
        /// Collects, across all containers, the sketch points that the box picks, reading only
        /// on-plane curves when a section plane is given.
        /// </summary>
        public static ICollection<IEvaluation> SelectSketchPoints(PickBoxInfo pickBoxInfo, IEnumerable<ISketchCurveContainer> sketches, IPlane sectionPlane)
        {
            List<IEvaluation> retval = new List<IEvaluation>();
            foreach (ISketchCurveContainer container in sketches)
            {
                IEnumerable<ISketchCurve> sketchCurves =
                    ((sectionPlane == null) ? container.SketchCurves : SectionPlaneInfo.GetCurvesOnPlane(container, sectionPlane));
                
                retval.AddRange(SelectSketchPoints(pickBoxInfo, sketchCurves));
            }
            return retval;
        }

        /// <summary>
        /// Only curves that are sketch points and visible in the window are kept. Each is tested by
        /// its start point alone.
        /// </summary>
        static List<IEvaluation> SelectSketchPoints(PickBoxInfo pickBoxInfo, IEnumerable<ISketchCurve> sketchCurves)
        {
            var returnList = new List<IEvaluation>();
            foreach (var curve in sketchCurves)
            {
                if (!curve.IsVisible(GetVisualOverride(pickBoxInfo.Window)))
                    continue;
                if (SketchHelper.IsSketchPoint(curve) && SelectPoint(pickBoxInfo, curve.StartPoint))
                    returnList.Add(curve);
            }
            return returnList;
        }

        /// <summary>
        /// Uses the pick box's own sketch list, or the active sketches when it has none. Section
        /// sketches are always left out, unlike SelectSketchCurvesOrPoints2D.
        /// </summary>
        public static ICollection<IEvaluation> SelectSketchVertices2D(PickBoxInfo pickBoxInfo)
        {
            var returnedList = new LazyList<IEvaluation>();

            IInteractionContext context = pickBoxInfo.Context;
            
            ICollection<ISketchCurveContainer> allSketchesInPlane = pickBoxInfo.AllSketchesInPlane;
            var sketches = new Set<ISketchCurveContainer>();
            if (allSketchesInPlane == null)
                allSketchesInPlane = context.ActiveSketches;
            sketches.AddRange(allSketchesInPlane.Filter(delegate(ISketchCurveContainer sketch)
            {
                return !(sketch is ISectionSketch);
            }));
            
            returnedList.AddRange(SelectSketchVertices(pickBoxInfo, sketches, context.SketchingPlane));

            return returnedList.List;
        }

        /// <summary>
        /// Curves are read per container, from the section plane when one is given, and their
        /// picked end points are gathered into one list.
        /// </summary>
        public static ICollection<IEvaluation> SelectSketchVertices(PickBoxInfo pickBoxInfo,
            IEnumerable<ISketchCurveContainer> sketches, IPlane sectionPlane)
        {
            List<IEvaluation> retval = new List<IEvaluation>();
            foreach (ISketchCurveContainer container in sketches)
            {
                IEnumerable<ISketchCurve> sketchCurves = ((sectionPlane == null)
                    ? container.SketchCurves
                    : SectionPlaneInfo.GetCurvesOnPlane(container, sectionPlane));

                retval.AddRange(SelectSketchVertices(pickBoxInfo, sketchCurves));
            }
            return retval;
        }

        /// <summary>
        /// Returns the end points, not the curves, of visible curves whose ends fall inside the
        /// box. A curve with both ends inside adds two entries.
        /// </summary>
        static List<IEvaluation> SelectSketchVertices(PickBoxInfo pickBoxInfo, IEnumerable<ISketchCurve> sketchCurves)
        {
            var returnList = new List<IEvaluation>();
            foreach (ISketchCurve sketchCurve in sketchCurves)
            {
                if (!sketchCurve.IsVisible(GetVisualOverride(pickBoxInfo.Window)))
                    continue;
                foreach (ICurvePoint point in sketchCurve.GetEndPoints())
                {
                    if (SelectPoint(pickBoxInfo, point.Point))
                    {
                        returnList.Add(point);
                    }
                }
            }
            return returnList;
        }
        
        /// <summary>
        /// is this sketch curve visible on the specified window, return false if the curve's parent is a hidden Face
        /// condition included for performance
        /// </summary>
        public static bool IsSketchCurveVisible(ISketchCurve sketchCurve, IInteractionWindow window)
        {
            // A section curve's visibility follows the parent of the face it was cut from, and a
            // section curve with no face is never visible.
            ISectionCurve sectionCurve = sketchCurve as ISectionCurve;
            if (sectionCurve != null)
            {
                INominalFace face = sectionCurve.Face;
                if (face == null)
                    return false;
                return face.Parent.IsVisible(GetVisualOverride(window));
            }
            return sketchCurve.IsVisible(GetVisualOverride(window));
        }

        /// <summary>
        /// Uses the first four corners as a closed loop: 0-1, 1-2, 2-3 and 3-0, where the modulo
        /// closes the loop. Equal neighbouring corners are skipped, so a box whose corners 0 and 1
        /// coincide yields three lines.
        /// </summary>
        static IList<ITrimmedCurve> CreateLinesFromBoxCornerPoints(Point3D[] cornerPoints)
        {
            var lines = new List<ITrimmedCurve>(4);
            for (int i = 0; i < 4; i++)
            {
                Point3D p1 = cornerPoints[i];
                Point3D p2 = cornerPoints[(i + 1)%4];
                if (p1==p2)
                    continue;
                lines.Add(new LineSegment(p1, p2));
            }
            return lines;
        }

        /// <summary>
        /// Planes 0 and 2 form one pair and planes 1 and 3 the other, so exactly four planes are
        /// read. A point lies inside a pair when its signed distances have opposite signs or it
        /// lies on either plane within tolerance. This fits two planes whose normals share a
        /// direction: for planes x=0 and x=10 with normals along +x, x=4 gives 4 and -6 and is
        /// inside, while x=12 gives 12 and 2 and is outside.
        /// </summary>
        public static bool PointBetweenPlanes(Point3D point, IPlane[] planes)
        {
            double sideTest1 = Vector.Dot(point - planes[0].Origin, planes[0].DirZ);
            double sideTest2 = Vector.Dot(point - planes[1].Origin, planes[1].DirZ);
            double sideTest3 = Vector.Dot(point - planes[2].Origin, planes[2].DirZ);
            double sideTest4 = Vector.Dot(point - planes[3].Origin, planes[3].DirZ);

            bool side1 = Accuracy.LengthIsNegative(sideTest1) && Accuracy.LengthIsPositive(sideTest3) ||
                         Accuracy.LengthIsPositive(sideTest1) && Accuracy.LengthIsNegative(sideTest3) ||
                         Accuracy.LengthIsZero(sideTest1) ||
                         Accuracy.LengthIsZero(sideTest3);
            bool side2 = Accuracy.LengthIsNegative(sideTest2) && Accuracy.LengthIsPositive(sideTest4) ||
                         Accuracy.LengthIsPositive(sideTest2) && Accuracy.LengthIsNegative(sideTest4) ||
                         Accuracy.LengthIsZero(sideTest2) ||
                         Accuracy.LengthIsZero(sideTest4);
            return side1 && side2;
        }
        
        /// <summary>
        /// True when subject already holds every bit of allowedFilter. Curve|Vertex allows Vertex,
        /// since the OR adds nothing, but Vertex alone does not allow Curve.
        /// </summary>
        static bool IsAllowed(PickBoxFilter subject, PickBoxFilter allowedFilter)
        {
            return (subject | allowedFilter) == subject;
        }

        /// <summary>
        /// Present only in DEBUG builds and active only when the pick box debug key is set. It
        /// formats the selection count and an indented list, and any exception while doing so is
        /// ignored.
        /// </summary>
        [Conditional("DEBUG")]
        static void DebugDumpSelections(ICollection<IEvaluation> newSelectionList)
        {
            try
            {
                if (!DebugKeys.TestKey(DebugKeys.DebugPickBox, "all"))
                    return;
                
                newSelectionList = newSelectionList ?? EmptyCollection<IEvaluation>.Default;
                var sb = new StringBuilder();
                sb.AppendFormat("Selected {0} objects", newSelectionList.Count);
                if (newSelectionList.Count == 0) sb.Append(".");
                else
                {
                    sb.Append(": ");
                    string indent = System.Environment.NewLine + "    ";
                    sb.Append(indent);
                    sb.AppendFormat(StringHelper.CreateList(newSelectionList, indent));
                }
            } catch (System.Exception)
            {
            }
        }

        /// <summary>
        /// A null window gives a null override, which is then passed on to the IsVisible checks.
        /// </summary>
        public static IHasVisualOverride GetVisualOverride(IInteractionWindow window)
        {
            if (window == null)
                return null;
            else
                return window.VisualOverrides;
        }
    }
}
