/*
 * Debug helpers that take the design curves, barcodes and notes under the active part, turn
 * barcodes and notes into hatch line segments, and then either wrap those planar curves around a
 * body or project them onto its faces. The public entry points pick a body and a curve set, work
 * out a source point and its matching point on the body, and hand off to workers that run on the
 * main thread through ScriptHelper. Each wrap or projection reports its elapsed milliseconds as an
 * information status message. ShowCurves draws any resulting curve set in the active window, and
 * ClearGraphics removes that drawing.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using OblaLio.Api.V23.Display;
using OblaLio.Api.V23.Geometry;
using OblaLio.Api.V23.Modeler;
using OblaLio.UserInterface;
using Line = OblaLio.Api.V23.Geometry.Line;
using Plane = OblaLio.Api.V23.Geometry.Plane;
using Point = OblaLio.Api.V23.Geometry.Point;

// ReSharper disable once CheckNamespace
namespace OblaLio.Api.V23.Unsupported
{
    public class ValdanoDebug
    {
        /// <summary>
        /// Origin of the hatch grid in the plane's UV space; both hatching calls in Hatch start
        /// their parallel lines from here.
        /// </summary>
        private static PointUV hatchOrigin = PointUV.Origin;
        private const double hatchAngle = 0;
        /// <summary>
        /// Distance between neighbouring hatch lines, passed to both hatching calls in Hatch; a
        /// smaller value gives more segments for the same filled area.
        /// </summary>
        private const double hatchSpacing = 0.00005;

        /// <summary>
        /// Switches on a fixed list of incubator options by name, setting each one to true.
        /// </summary>
        public static void SetIncubatorOptions()
        {
            IncubatorOptions.SetOption("Sort Projection", true);
            IncubatorOptions.SetOption("WrapPlanarCurvesOrdering", true);
            IncubatorOptions.SetOption("Condense Move Selection", true);
            IncubatorOptions.SetOption("Curve groups", true);
            IncubatorOptions.SetOption("Valdano Mark", true);
            IncubatorOptions.SetOption("UniqueDatum", true);
            IncubatorOptions.SetOption("Use direct wrap mapping", true);
        }

        /// <summary>
        /// Wraps every curve gathered from the active part around the body chosen by GetBody, using
        /// the averaged source and target points that GetCurves computes.
        /// </summary>
        public static ICollection<ITrimmedCurve> WrapCurves(int numThreads = 1)
        {
            var body = GetBody();

            // Grab curves on the active part
            var curves = GetCurves(body, out var sourcePoint, out var endPoint);
            return DoWrapCurves(body, curves, numThreads, sourcePoint, endPoint);
        }

        /// <summary>
        /// Overload for caller-supplied curves: the source point is the center of the union of the
        /// curves' bounding boxes, and the end point is that center projected onto the body. For
        /// example, two curves whose boxes span x 0 to 10 and x 20 to 30 give a source at x 15.
        /// </summary>
        public static ICollection<ITrimmedCurve> WrapCurves(Body body, ICollection<ITrimmedCurve> trimmedCurves,
            int numThreads = 1)
        {
            return ScriptHelper.ExecuteAllOnMainThread(() =>
            {
                var box = Box.Empty;
                foreach (var trimmedCurve in trimmedCurves)
                    box |= trimmedCurve.GetBoundingBox(Matrix.Identity, true);
                var sourcePoint = box.Center;
                var endPoint = body.ProjectPoint(sourcePoint);

                return DoWrapCurves(body, trimmedCurves, numThreads, sourcePoint, endPoint);
            });
        }

        /// <summary>
        /// Shared worker for both WrapCurves overloads. The curves must lie in one plane, because
        /// that plane is passed to the wrap call; if they do not, an ArgumentException is thrown
        /// before timing starts.
        /// </summary>
        private static ICollection<ITrimmedCurve> DoWrapCurves(Body body, ICollection<ITrimmedCurve> trimmedCurves,
            int numThreads, Point sourcePoint, Point endPoint)
        {
            return ScriptHelper.ExecuteAllOnMainThread<ICollection<ITrimmedCurve>>(() =>
            {
                if (!OblaLio.Geometry.TrimmedCurve.IsPlanarSet(TrimmedCurve.Unwrap(nameof(trimmedCurves), trimmedCurves),
                    out var curvePlane))
                    throw new ArgumentException("Unable to get plane from curves");

                var plane = Plane.Wrap(curvePlane);

                // Wrap the planar curves around the body
                var startTime = Environment.TickCount;

                ICollection<ITrimmedCurve> projectedCurves;
                // Only a thread count of exactly 1 takes the sequential wrap; any other value,
                // including zero or a negative number, goes to the parallel variant with that
                // count.
                if (numThreads == 1)
                    projectedCurves = body.WrapPlanarCurves(trimmedCurves, sourcePoint, endPoint,
                        ProjectionOptions.Default, plane);
                else
                    projectedCurves = body.WrapPlanarCurvesParallel(trimmedCurves, sourcePoint, endPoint,
                        ProjectionOptions.Default,
                        numThreads, true, plane);

                // Measure the time it takes to wrap the body using the wrap planar tool
                var endTime = Environment.TickCount;

                // The elapsed time is the difference of two Environment.TickCount readings in
                // milliseconds, so it covers the wrap call but not the planarity check.
                ReportTime($"Wrap time ({trimmedCurves.Count} curves, {numThreads} threads)", endTime - startTime);

                return projectedCurves;
            });
        }

        /// <summary>
        /// Projects all curves in the part to the body's faces
        /// </summary>
        public static ICollection<ITrimmedCurve> ProjectCurves()
        {
            var body = GetBody();

            // Grab curves on the active part
            var curves = GetCurves(body, out var sourcePoint, out var endPoint);
            return ProjectCurves(body, curves);
        }

        /// <summary>
        /// Chooses the part's first body if it has one, otherwise the first design body found
        /// anywhere beneath the root part. Throws when the active context's root is not a part or
        /// when no body exists.
        /// </summary>
        private static Body GetBody()
        {
            var part = Window.ActiveWindow.ActiveContext.Root as IPart;
            if (part == null) throw new ArgumentException("No root");

            var desBody = part.Bodies.FirstOrDefault() ??
                          ((IDocObject) part).GetDescendants<IDesignBody>().FirstOrDefault();
            if (desBody == null) throw new ArgumentException("Unable to find a body to project onto");

            var body = desBody.Master.Shape.Copy();
            // A copy of the master shape is transformed, as in the overload taking a design body,
            // so the master geometry itself is left as it is.
            body.Transform(desBody.TransformToMaster.Inverse);
            return body;
        }

        /// <summary>
        /// Collects everything to wrap or project: the shapes of all design curves under the root
        /// part, plus fill hatch segments for each barcode and note. Source and target are means
        /// over candidate pairs: the center of all design curves' box with its projection onto the
        /// body, and one pair for each barcode or note whose mapping points can be found.
        /// </summary>
        private static ICollection<ITrimmedCurve> GetCurves(Body body, out Point source, out Point target)
        {
            var part = Window.ActiveWindow.ActiveContext.Root as IPart;
            var curves = ((IDocObject) part).GetDescendants<IDesignCurve>();
            var barcodes = ((IDocObject) part).GetDescendants<IBarcode>();
            var notes = ((IDocObject) part).GetDescendants<INote>();
            var trimmedCurves = new List<ITrimmedCurve>(curves.Select(c => c.Shape));
            var allCurvesBox = Box.Empty;

            foreach (var trimmedCurve in trimmedCurves)
                allCurvesBox |= trimmedCurve.GetBoundingBox(Matrix.Identity);
            // Sources and targets are only ever added in pairs, so both lists hold the same count
            // when they are averaged below.
            List<Point> sources = new List<Point>(), targets = new List<Point>();
            // With no design curves the box stays empty and no center pair is added, which leaves
            // only the barcode and note pairs.
            if (!allCurvesBox.IsEmpty)
            {
                sources.Add(allCurvesBox.Center);
                targets.Add(body.ProjectPoint(allCurvesBox.Center));
            }

            foreach (var barcode in barcodes)
            {
                // Fill only: the barcode becomes hatch line segments with no outline segments.
                trimmedCurves.AddRange(Hatch(barcode, true, false));
                if (TryGetWrapMappingPoints(barcode, body, out var s, out var t))
                {
                    sources.Add(s);
                    targets.Add(t);
                }
            }

            foreach (var note in notes)
            {
                trimmedCurves.AddRange(Hatch(note, true, false));
                if (TryGetWrapMappingPoints(note, body, out var s, out var t))
                {
                    sources.Add(s);
                    targets.Add(t);
                }
            }

            // Component-wise mean of the candidates; targets are averaged separately, not
            // recomputed from the mean source. For example, sources at z 0 and z 4 give a source z
            // of 2.
            source = Point.Create(sources.Sum(p => p.X) / sources.Count, sources.Sum(p => p.Y) / sources.Count,
                sources.Sum(p => p.Z) / sources.Count);
            target = Point.Create(targets.Sum(p => p.X) / targets.Count, targets.Sum(p => p.Y) / targets.Count,
                targets.Sum(p => p.Z) / targets.Count);

            return trimmedCurves;
        }

        /// <summary>
        /// Design-body overload: takes the master shape or a transformed copy from
        /// GetBody(IDesignBody), together with the shapes of the given design curves.
        /// </summary>
        public static ICollection<ITrimmedCurve> ProjectCurves(IDesignBody designBody, ICollection<IDesignCurve> curves)
        {
            return ProjectCurves(GetBody(designBody), curves.Select(c => c.Shape).ToList());
        }

        /// <summary>
        /// Projects planar curves onto the body's faces along the normal of the curves' plane.
        /// Throws an ArgumentException when the curves do not share one plane.
        /// </summary>
        public static ICollection<ITrimmedCurve> ProjectCurves(Body body, ICollection<ITrimmedCurve> trimmedCurves)
        {
            return ScriptHelper.ExecuteAllOnMainThread<ICollection<ITrimmedCurve>>(() =>
            {
                if (!OblaLio.Geometry.TrimmedCurve.IsPlanarSet(TrimmedCurve.Unwrap(nameof(trimmedCurves), trimmedCurves),
                    out var curvePlane))
                    throw new ArgumentException("Unable to get plane from curves");

                var plane = Plane.Wrap(curvePlane);
                var startTime = Environment.TickCount;

                var projectedCurves = BodyMethods.ProjectPlanarLines(body.Faces, trimmedCurves, -plane.Frame.DirZ,
                    3, plane);
                // An empty result along -DirZ triggers a second attempt along +DirZ, so curves on
                // either side of the body can land on it; the reported time covers both attempts.
                if (projectedCurves.Count == 0)
                    projectedCurves = BodyMethods.ProjectPlanarLines(body.Faces, trimmedCurves, plane.Frame.DirZ,
                    3, plane);

                var endTime = Environment.TickCount;

                ReportTime($"Projection time ({trimmedCurves.Count} curves)", endTime - startTime);

                return projectedCurves;
            });
        }

        /// <summary>
        /// With an identity transform the master shape itself is returned, so callers then work on
        /// the master geometry; otherwise they get a copy moved by the inverse of
        /// TransformToMaster.
        /// </summary>
        private static Body GetBody(IDesignBody desBody)
        {
            Body body;
            if (!desBody.TransformToMaster.IsIdentity)
            {
                body = desBody.Master.Shape.Copy();
                body.Transform(desBody.TransformToMaster.Inverse);
            }
            else
            {
                body = desBody.Master.Shape;
            }

            return body;
        }

        /// <summary>
        /// Turns a face or annotation into straight CurveSegment pieces: with fill, hatch lines
        /// across its area; with outline, segments along its boundary loops. Both flags may be set,
        /// and all pieces go into one list. Throws if there is no active window or if TryGetPlane
        /// finds no plane.
        /// </summary>
        public static ICollection<ITrimmedCurve> Hatch(IDocObject obj, bool fill, bool outline)
        {
            ICollection<ITrimmedCurve> trimmedCurves = new List<ITrimmedCurve>();

            if (Window.ActiveWindow == null) throw new ArgumentException("No window");
            if (!TryGetPlane(obj, out var plane)) throw new ArgumentException("Could not get plane.");

            if (fill)
            {
                if (obj is Barcode)
                {
                    var boundaries = new List<HatchBoundary>();
                    var barcode = obj as Barcode;
                    // Each bar gets its own boundary, built from its outline in the barcode's
                    // annotation plane, so the bars are hatched one by one.
                    foreach (var bar in barcode.Bars)
                    {
                        var profile = new Profile(barcode.Parent.AnnotationPlane, bar.Boundary);
                        boundaries.Add(HatchBoundary.Create(new[] { profile }, PolylineOptions.Default));
                    }

                    // Text that is shown and has a non-empty outline gets an extra boundary of its
                    // own.
                    if (barcode.ShowText && barcode.TextOutline.Any())
                        boundaries.Add(HatchBoundary.Create(barcode, 0, 0));

                    var lines = new List<IList<HatchLine>>();
                    foreach (var boundary in boundaries)
                    {
                        var linesSection = boundary.HatchParallel(hatchOrigin,
                            0, hatchSpacing);
                        lines.AddRange(linesSection);
                    }
                    // Each hatch line becomes a segment from its start point to its end point, and
                    // the grouping into line sets is dropped.
                    foreach (var lineSet in lines)
                        foreach (var line in lineSet)
                            trimmedCurves.Add(CurveSegment.Create(line.Start, line.End));
                }
                else
                {
                    // Objects that are not of the Barcode class, such as notes and faces, are
                    // hatched through Partner.Hatching with an empty UV box.
                    var box = BoxUV.Empty;
                    foreach (var lineSet in Partner.Hatching.HatchParallel(new[] { obj }, plane, box,
                        new PolylineOptions(), 0, 0, hatchOrigin, 0, hatchSpacing))
                    {
                        foreach (var line in lineSet)
                            trimmedCurves.Add(CurveSegment.Create(line.Start, line.End));
                    }
                }
            }

            if (outline)
            {
                // Outline segments join consecutive loop points, so a loop of n points gives n-1
                // segments and no segment runs from the last point back to the first.
                if (obj is INote note)
                {
                    var boundaries = HatchBoundary.Create(note, 0, 0);
                    foreach (var loop in boundaries.Loops)
                    {
                        var l = loop.Points;
                        for (var i = 0; i < l.Count - 1; i++)
                            trimmedCurves.Add(CurveSegment.Create(l[i], l[i + 1]));
                    }
                }

                // Faces are outlined from the boundary of their master shape.
                if (obj is IDesignFace face)
                {
                    var boundaries = HatchBoundary.Create(new[] { face.Master.Shape }, PolylineOptions.Default);
                    foreach (var loop in boundaries.Loops)
                    {
                        var l = loop.Points;
                        for (var i = 0; i < l.Count - 1; i++)
                            trimmedCurves.Add(CurveSegment.Create(l[i], l[i + 1]));
                    }
                }
            }


            return trimmedCurves;
        }

        /// <summary>
        /// Setting the window's Rendering to null removes what ShowCurves drew.
        /// </summary>
        public static void ClearGraphics()
        {
            Window.ActiveWindow.Rendering = null;
        }

        /// <summary>
        /// Intersects the line, cut to parameters -1000 to 1000, with every face of the body and
        /// returns the hit nearest the line origin in either direction. For example, hits 2 units
        /// behind and 5 units ahead of the origin return the one behind.
        /// </summary>
        private static bool TryFindIntersection(Body body, Line line, out Point point)
        {
            var lineSegment = CurveSegment.Create(line, Interval.Create(-1000, 1000));

            var intersections = new List<SurfaceEvaluation>();
            foreach (var face in body.Faces)
            foreach (var intersection in face.IntersectCurve(lineSegment))
                intersections.Add(intersection.EvaluationA);

            // With no hit at all it returns false and sets the point to the origin.
            if (!intersections.Any())
            {
                point = Point.Origin;
                return false;
            }


            var bestIntersection = intersections.OrderBy(intersection => (intersection.Point - line.Origin).Magnitude)
                .First();

            point = bestIntersection.Point;

            return true;
        }

        /// <summary>
        /// Picks the source and end points for one object. When exactly two datum points are
        /// selected they are used as source and end, whatever object is passed. Otherwise the
        /// source is the object's center and the end is the nearest body hit along its plane
        /// normal; any other object returns false.
        /// </summary>
        private static bool TryGetWrapMappingPoints(IDocObject obj, Body body, out Point sourcePoint,
            out Point endPoint)
        {
            var datumPoints = Window.ActiveWindow.ActiveContext.Selection.OfType<IDatumPoint>().ToList();
            if (datumPoints.Count == 2)
            {
                sourcePoint = datumPoints[0].Position;
                endPoint = datumPoints[1].Position;
                return true;
            }

            // A face without a plane surface drops through the remaining type checks.
            if (obj is IDesignFace face)
            {
                var surface = face.Shape.GetGeometry<Plane>();
                if (surface != null)
                {
                    var box = face.Shape.GetBoundingBox(Matrix.Identity);
                    sourcePoint = box.Center;
                    return TryFindIntersection(body,
                        Line.Create(sourcePoint,
                            surface.Frame.DirZ), out endPoint);
                }
            }

            if (obj is INote n)
            {
                var plane = n.Plane;
                sourcePoint = plane.Evaluate(n.GetLocation(LocationPoint.Center)).Point;
                return TryFindIntersection(body, Line.Create(sourcePoint, plane.Frame.DirZ), out endPoint);
            }

            if (obj is IBarcode barcode)
            {
                var plane = barcode.Plane;
                sourcePoint = plane.Evaluate(barcode.GetLocation(LocationPoint.Center)).Point;
                return TryFindIntersection(body, Line.Create(sourcePoint, plane.Frame.DirZ), out endPoint);
            }

            // For a datum plane the source is the center of the combined box of its curves.
            if (obj is IDatumPlane datumPlane)
            {
                var plane = datumPlane.AnnotationPlane;

                var box = default(Box);
                foreach (var curve in datumPlane.Curves) box |= curve.Shape.GetBoundingBox(Matrix.Identity);
                sourcePoint = box.Center;

                return TryFindIntersection(body, Line.Create(sourcePoint, plane.Frame.DirZ), out endPoint);
            }

            sourcePoint = Point.Origin;
            endPoint = Point.Origin;
            return false;
        }

        /// <summary>
        /// Draws the curves as a temporary graphic: point curves as point primitives of
        /// POINT_RADIUS, all others as curve primitives. The running index is written at the start
        /// of every numberEvery-th non-point curve; for example, 5 labels 0, 5 and 10, and a value
        /// of zero or less labels none. The index also counts point curves.
        /// </summary>
        public static void ShowCurves(ICollection<ITrimmedCurve> trimmedCurves, int numberEvery = 0)
        {
            ScriptHelper.ExecuteAllOnMainThread(() =>
            {
                var primitives = new List<Primitive>();
                var index = 0;
                foreach (var trimmedCurve in trimmedCurves)
                {
                    if (trimmedCurve.Geometry is PointCurve)
                    {
                        primitives.Add(PointPrimitive.Create(trimmedCurve.StartPoint, POINT_RADIUS));
                    }
                    else
                    {
                        primitives.Add(CurvePrimitive.Create(trimmedCurve));

                        if (numberEvery > 0 && index % numberEvery == 0)
                            primitives.Add(TextPrimitive.Create(index.ToString(), LocationPoint.RightSide,
                                trimmedCurve.StartPoint));
                    }

                    index++;
                }

                var window = Window.ActiveWindow;
                Graphic graphic;
                // A cyan graphic is built first and passed into a second Graphic.Create with
                // orange colors; the window keeps the second one.
                window.Rendering = graphic = Graphic.Create(primitives, (Graphic) null, default(Matrix),
                    MeshEdgeDisplay.None, ShowWhen.None, null, null, null, null, null, Color.Cyan, null, true, null,
                    null, null);
                window.Rendering = Graphic.Create(primitives, graphic, default(Matrix), MeshEdgeDisplay.None,
                    ShowWhen.None, null, null, null, Color.Orange, null, Color.Orange, null, true, null, null, null);
            });
        }

        /// <summary>
        /// Radius passed to PointPrimitive.Create for point curves.
        /// </summary>
        private static readonly float POINT_RADIUS = 3;

        /// <summary>
        /// Gives the plane of a planar face, a note or a barcode. A face without a plane surface
        /// returns false; any other object returns false with the XY plane.
        /// </summary>
        private static bool TryGetPlane(IDocObject obj, out Plane plane)
        {
            if (obj is IDesignFace face)
            {
                plane = face.Shape.GetGeometry<Plane>();
                return plane != null;
            }

            if (obj is INote note)
            {
                plane = note.Plane;
                return true;
            }

            if (obj is IBarcode barcode)
            {
                plane = barcode.Plane;
                return true;
            }

            plane = Plane.PlaneXY;
            return false;
        }

        /// <summary>
        /// Posts the label and millisecond count as an information status message.
        /// </summary>
        private static void ReportTime(string s, int timeTicks)
        {
            V23.Application.ReportStatus($"{s}: {timeTicks}ms", StatusMessageType.Information);
        }
    }
}
