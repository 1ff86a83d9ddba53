/*
 * Collects planar curves and wraps or projects them onto a body, then shows the result as
 * temporary window graphics. The curves come from design curves, or from hatching notes, barcodes
 * and planar faces into line segments. The entry points first resolve a target body, which is
 * either a transformed copy or the master shape itself. GetCurves then gathers the curves and
 * averages sample points into one source point and one end point that anchor the wrap mapping.
 * DoWrapCurves and ProjectCurves require the curve set to be planar and take their plane from it.
 * The wrap, projection and display steps run inside ScriptHelper.ExecuteAllOnMainThread, and
 * elapsed times go to the application status through ReportTime.
 */
using OblaLio.Api.V23.Display;
using OblaLio.Api.V23.Geometry;
using OblaLio.Api.V23.Modeler;
using OblaLio.Api.V23.Scripting.Extensions;
using OblaLio.Api.V23.Scripting.Selection;
using OblaLio.Api.V23.Unsupported;
using OblaLio.Geometry;
using OblaLio.UserInterface;
using System;
using System.Collections.Generic;
using System.Linq;
using Box = OblaLio.Api.V23.Geometry.Box;
using BoxUV = OblaLio.Api.V23.Geometry.BoxUV;
using CurveEvaluation = OblaLio.Api.V23.Geometry.CurveEvaluation;
using Interval = OblaLio.Api.V23.Geometry.Interval;
using ITrimmedCurve = OblaLio.Api.V23.Geometry.ITrimmedCurve;
using Line = OblaLio.Api.V23.Geometry.Line;
using Matrix = OblaLio.Api.V23.Geometry.Matrix;
using Plane = OblaLio.Api.V23.Geometry.Plane;
using SurfaceEvaluation = OblaLio.Api.V23.Geometry.SurfaceEvaluation;

namespace OblaLio.Api.V23.Scripting.Internal
{
    using Face = OblaLio.Api.V23.Modeler.Face;
    using IncubatorOptions = OblaLio.Api.V23.Unsupported.IncubatorOptions;

    /// <summary>
    /// All members are static; the only class-level state is the hatch settings and point radius
    /// read by Hatch and ShowCurves.
    /// </summary>
    public class ValdanoDebug
    {
        /// <summary>
        /// Set some OblaLio incubator options
        /// </summary>
        public static void SetIncubatorOptions()
        {
            // Each call switches one named incubator option on; seven options are enabled in this
            // order and none is switched off here.
            IncubatorOptions.SetOption("Sort Projection", true);
            IncubatorOptions.SetOption("WrapPlanarCurvesOrdering", true);
            IncubatorOptions.SetOption("Condense Move Selection", true);
            IncubatorOptions.SetOption("Curve groups", true);
            IncubatorOptions.SetOption("Valdano Mark", true);
            IncubatorOptions.SetOption("UniqueDatum", true);
            IncubatorOptions.SetOption("Use direct wrap mapping", true);
        }

        /// <summary>
        /// Origin in plane UV space from which parallel hatch lines are laid out; both fill paths
        /// in Hatch pass it with hatchAngle and hatchSpacing, so changing any of the three alters
        /// every fill.
        /// </summary>
        private static PointUV hatchOrigin = PointUV.Origin;
        private const double hatchAngle = 0.0;
        /// <summary>
        /// Distance between neighbouring hatch lines; a smaller value gives more segments over the
        /// same region, for example halving it roughly doubles the line count.
        /// </summary>
        private const double hatchSpacing = 5e-05;
        /// <summary>
        /// Radius handed to PointPrimitive.Create when ShowCurves draws a point curve.
        /// </summary>
        private static readonly float POINT_RADIUS = 3f;

        /// <summary>
        /// Wrap curves onto body
        /// </summary>
        public static ICollection<ITrimmedCurve> WrapCurves(int numThreads = 1)
        {
            // Uses the first body of the active part and every design curve, barcode and note
            // under it; the averaged points from GetCurves fix the wrap mapping.
            Body body = GetBody();
            ICollection<ITrimmedCurve> trimmedCurves = GetCurves(body, out var sourcePoint, out var endPoint);
            return DoWrapCurves(body, trimmedCurves, numThreads, sourcePoint, endPoint);
        }

        public static ICollection<ITrimmedCurve> WrapCurves(ISelection targetBody, ISelection curves, int numThreads = 1)
        {
            // Only the head of the body conversion is used, so any further selected bodies are
            // ignored.
            var body = GetBody(targetBody.ConvertToBodies().Head.Body);
            // The body is resolved before the curves because GetCurves projects onto it to derive
            // the end point.
            ICollection<ITrimmedCurve> trimmedCurves = GetCurves(curves, body, out var sourcePoint, out var endPoint);
            return DoWrapCurves(body, trimmedCurves, numThreads, sourcePoint, endPoint);
        }

        public static ICollection<ITrimmedCurve> WrapCurves(Body body, ICollection<ITrimmedCurve> trimmedCurves, int numThreads = 1)
        {
            return ScriptHelper.ExecuteAllOnMainThread(() =>
            {
                // Compute a good source point from the bounding box of the curve set
                Box bounds = Box.Empty;
                // The box grows by union over every curve, so its center lies in the middle of the
                // whole curve set.
                foreach (var curve in trimmedCurves)
                {
                    bounds |= curve.GetBoundingBox(Matrix.Identity, true);
                }
                var sourcePoint = bounds.Center;
                // The end point is whatever ProjectPoint returns for that center, which ties the
                // middle of the curve set to the body.
                var endPoint = body.ProjectPoint(sourcePoint);

                return DoWrapCurves(body, trimmedCurves, numThreads, sourcePoint, endPoint);
            });
            
        }

        /// <summary>
        /// Shared by all three WrapCurves overloads: it checks planarity, runs the serial or
        /// parallel wrap, and reports the elapsed time.
        /// </summary>
        private static ICollection<ITrimmedCurve> DoWrapCurves(Body body, ICollection<ITrimmedCurve> trimmedCurves, int numThreads, Point sourcePoint, Point endPoint)
        {
            return ScriptHelper.ExecuteAllOnMainThread(() =>
            {
                OblaLio.Geometry.IPlane plane;
                // The curves are unwrapped to the internal geometry type so IsPlanarSet can test
                // them as one set; a set that is not coplanar throws before any wrapping starts.
                if (!OblaLio.Geometry.TrimmedCurve.IsPlanarSet(OblaLio.Api.V23.Geometry.TrimmedCurve.Unwrap("trimmedCurves", trimmedCurves), out plane))
                {
                    throw new ArgumentException("Unable to get plane from curves");
                }

                // The plane found by the check is converted back to the API type and handed to the
                // wrap, so both use the same plane.
                OblaLio.Api.V23.Geometry.Plane nplane = Plane.Wrap(plane);

                int startTime = Environment.TickCount;
                var projection = new ProjectionOptions();
                ICollection<ITrimmedCurve> projectedCurves;
                // Only a value of exactly 1 selects the serial call; any other value, including 0
                // or a negative one, takes the parallel call with that thread count.
                if (numThreads == 1)
                {
                    projectedCurves = body.WrapPlanarCurves(trimmedCurves, sourcePoint, endPoint, ProjectionOptions.Default, nplane);
                }
                else
                {
                    projectedCurves = body.WrapPlanarCurvesParallel(trimmedCurves, sourcePoint, endPoint, ProjectionOptions.Default, numThreads, true, nplane);
                }
                int endTime = Environment.TickCount;
                // For example, 120 curves on 4 threads taking 850 ms reports "Wrap time (120
                // curves, 4 threads): 850ms".
                ReportTime($"Wrap time ({trimmedCurves.Count} curves, {numThreads} threads)", endTime - startTime);
                return projectedCurves;
            });
        }

        public static ICollection<ITrimmedCurve> ProjectCurves()
        {
            Body body = GetBody();
            // The source and end points are discarded here, because projection needs only the
            // curve plane.
            ICollection<ITrimmedCurve> trimmedCurves = GetCurves(body, out var sourcePoint, out var endPoint);
            return ProjectCurves(body, trimmedCurves);
        }

        private static Body GetBody()
        {
            // The active context root must be a part; the first top-level body is preferred, and
            // otherwise the first body found among its descendants is used.
            IPart part = Window.ActiveWindow.ActiveContext.Root as IPart;
            if (part == null) throw new ArgumentException("No root");
            IDesignBody targetBody = part.Bodies.FirstOrDefault() ?? part.GetDescendants<IDesignBody>().FirstOrDefault();
            if (targetBody == null) throw new ArgumentException("Unable to find a body to project onto");

            // As in GetBody(IDesignBody), a copy of the master shape is transformed, so the master
            // geometry itself is left as it is.
            Body body = targetBody.Master.Shape.Copy();
            body.Transform(targetBody.TransformToMaster.Inverse);

            return body;
        }

        private static ICollection<ITrimmedCurve> GetCurves(ISelection selection, Body body, out Point source, out Point target)
        {
            var part = Window.ActiveWindow.ActiveContext.Root;

            // Only items of these four kinds contribute; any other selected item is ignored.
            var curves = selection.Items.OfType<IDesignCurve>();
            var barcodes = selection.Items.OfType<IBarcode>();
            var notes = selection.Items.OfType<INote>();
            var designFaces = selection.Items.OfType<IDesignFace>();
            // Design curve shapes go in first and hatch segments are appended after them, so the
            // result is ordered curves, barcodes, notes, then faces.
            List<ITrimmedCurve> trimmedCurves = new List<ITrimmedCurve>(curves.Select(c => c.Shape));

            var bounds = Box.Empty;
            foreach (var curve in trimmedCurves)
            {
                bounds |= curve.GetBoundingBox(Matrix.Identity);
            }
            var sourcePoints = new List<Point>();
            var endPoints = new List<Point>();
            // The center of the curve bounds becomes a sample only when at least one design curve
            // was selected.
            if (!bounds.IsEmpty)
            {
                sourcePoints.Add(bounds.Center);
                endPoints.Add(body.ProjectPoint(bounds.Center));
            }

            foreach (var barcode in barcodes)
            {
                // With fill on and outline off, Hatch returns the barcode's bars, and its text
                // when shown, as parallel segments.
                trimmedCurves.AddRange(Hatch(barcode, true, false));
                // Only objects whose mapping points are found add a sample; an object whose normal
                // line misses the body still contributes its hatch.
                if (TryGetWrapMappingPoints(barcode, body, out var sourcePoint, out var endPoint))
                {
                    sourcePoints.Add(sourcePoint);
                    endPoints.Add(endPoint);
                }
            }
            foreach (var note in notes)
            {
                trimmedCurves.AddRange(Hatch(note, true, false));
                if (TryGetWrapMappingPoints(note, body, out var sourcePoint, out var endPoint))
                {
                    sourcePoints.Add(sourcePoint);
                    endPoints.Add(endPoint);
                }
            }
            foreach (var face in designFaces)
            {
                // A face adds its mid evaluation point as both a source and an end sample, which
                // pulls both averages toward the face itself.
                var evaluation = face.EvalMid();
                sourcePoints.Add(evaluation.Point);
                endPoints.Add(evaluation.Point);
                trimmedCurves.AddRange(Hatch(face, true, false));
            }

            // Sources and ends are averaged coordinate by coordinate, so samples (0,0,0) and
            // (2,4,0) give (1,2,0). With no samples, each coordinate is 0.0/0, which is NaN.
            source = Point.Create(sourcePoints.Sum(p => p.X) / sourcePoints.Count, sourcePoints.Sum(p => p.Y) / sourcePoints.Count, sourcePoints.Sum(p => p.Z) / sourcePoints.Count);
            target = Point.Create(endPoints.Sum(p => p.X) / endPoints.Count, endPoints.Sum(p => p.Y) / endPoints.Count, endPoints.Sum(p => p.Z) / endPoints.Count);

            return trimmedCurves;
        }

        /// <summary>
        /// Same steps as the selection overload, but it scans every design curve, barcode and note
        /// under the active part and gathers no faces.
        /// </summary>
        private static ICollection<ITrimmedCurve> GetCurves(Body body, out Point source, out Point target)
        {
            IPart part = Window.ActiveWindow.ActiveContext.Root as IPart;

            var curves = part.GetDescendants<IDesignCurve>();
            var barcodes = part.GetDescendants<IBarcode>();
            var notes = part.GetDescendants<INote>();
            List<ITrimmedCurve> trimmedCurves = new List<ITrimmedCurve>(curves.Select(c => c.Shape));

            var bounds = Box.Empty;
            foreach (var curve in trimmedCurves)
            {
                bounds |= curve.GetBoundingBox(Matrix.Identity);
            }
            var sourcePoints = new List<Point>();
            var endPoints = new List<Point>();
            if (!bounds.IsEmpty)
            {
                sourcePoints.Add(bounds.Center);
                endPoints.Add(body.ProjectPoint(bounds.Center));
            }

            foreach (var barcode in barcodes)
            {
                trimmedCurves.AddRange(Hatch(barcode, true, false));
                if (TryGetWrapMappingPoints(barcode, body, out var sourcePoint, out var endPoint))
                {
                    sourcePoints.Add(sourcePoint);
                    endPoints.Add(endPoint);
                }
            }
            foreach (var note in notes)
            {
                trimmedCurves.AddRange(Hatch(note, true, false));
                if (TryGetWrapMappingPoints(note, body, out var sourcePoint, out var endPoint))
                {
                    sourcePoints.Add(sourcePoint);
                    endPoints.Add(endPoint);
                }
            }

            source = Point.Create(sourcePoints.Sum(p => p.X) / sourcePoints.Count, sourcePoints.Sum(p => p.Y) / sourcePoints.Count, sourcePoints.Sum(p => p.Z) / sourcePoints.Count);
            target = Point.Create(endPoints.Sum(p => p.X) / endPoints.Count, endPoints.Sum(p => p.Y) / endPoints.Count, endPoints.Sum(p => p.Z) / endPoints.Count);

            return trimmedCurves;
        }

        public static ICollection<ITrimmedCurve> ProjectCurves(ISelection targetBody, ISelection curves)
        {
            var body = GetBody(targetBody.ConvertToBodies().Head.Body);

            return ProjectCurves(GetBody(targetBody.ConvertToBodies().Head.Body), GetCurves(curves, body, out _, out _));
        }

        public static ICollection<ITrimmedCurve> ProjectCurves(IDesignBody designBody, ICollection<IDesignCurve> curves)
        {
            // Design curves are reduced to their shapes; for an untransformed design body, the
            // body used is the master shape itself.
            return ProjectCurves(GetBody(designBody), curves.Select(c => c.Shape).ToList());
        }

        public static ICollection<ITrimmedCurve> ProjectCurves(Body body, ICollection<ITrimmedCurve> trimmedCurves)
        {
            return ScriptHelper.ExecuteAllOnMainThread(() =>
            {
                OblaLio.Geometry.IPlane plane;
                if (!OblaLio.Geometry.TrimmedCurve.IsPlanarSet(OblaLio.Api.V23.Geometry.TrimmedCurve.Unwrap("trimmedCurves", trimmedCurves), out plane))
                {
                    throw new ArgumentException("Unable to get plane from curves");
                }

                OblaLio.Api.V23.Geometry.Plane nplane = Plane.Wrap(plane);

                int startTime = Environment.TickCount;
                var projection = new ProjectionOptions();
                // Try both directions along the curve plane normal
                var projectedCurves = BodyMethods.ProjectPlanarLines(body.Faces, trimmedCurves, -nplane.Frame.DirZ, 3, nplane);
                // The positive normal is tried only when the negative one yields no curves at all;
                // a partial result from the first direction is kept as it is.
                if (projectedCurves.Count == 0)
                {
                    projectedCurves = BodyMethods.ProjectPlanarLines(body.Faces, trimmedCurves, nplane.Frame.DirZ, 3, nplane);
                }
                int endTime = Environment.TickCount;
                ReportTime($"Projection time ({trimmedCurves.Count} curves)", endTime - startTime);

                return projectedCurves;
            });
        }

        private static Body GetBody(IDesignBody desBody)
        {
            Body body;
            // For an untransformed body, the master shape is returned without a copy, so any
            // change a caller makes to it alters the master. Otherwise a copy is moved by the
            // inverse transform.
            if (desBody.TransformToMaster.IsIdentity)
            {
                body = desBody.Master.Shape;
            }
            else
            {
                body = desBody.Master.Shape.Copy();
                body.Transform(desBody.TransformToMaster.Inverse);
            }

            return body;
        }

        /// <summary>
        /// Yields the plane of a planar design face, a note or a barcode; a face on a non-planar
        /// surface returns false, and any other object returns false with PlaneXY.
        /// </summary>
        private static bool TryGetPlane(IDocObject obj, out Plane plane)
        {
            IDesignFace face = obj as IDesignFace;
            if (face != null)
            {
                plane = face.Shape.GetGeometry<Plane>();
                return plane != null;
            }

            INote note = obj as INote;
            if (note != null)
            {
                plane = note.Plane;
                return true;
            }

            IBarcode barcode = obj as IBarcode;
            if (barcode != null)
            {
                plane = barcode.Plane;
                return true;
            }

            plane = Plane.PlaneXY;
            return false;
        }

        public static ICollection<ITrimmedCurve> Hatch(ISelection selection, bool fill, bool outline)
        {
            // Only the first selected item is hatched; an empty selection makes First throw.
            return Hatch(selection.Items.First(), fill, outline);
        }

        public static ICollection<ITrimmedCurve> Hatch(IDocObject obj, bool fill, bool outline)
        {
            var lines = new List<ITrimmedCurve>();
            OblaLio.Api.V23.Geometry.Plane plane = null;
            if (Window.ActiveWindow == null)
                throw new ArgumentException("No window");

            // The plane check runs before the fill and outline steps, so an unsupported object
            // throws even when both flags are false.
            if (!TryGetPlane(obj, out plane))
            {
                throw new ArgumentException("Could not get plane.");
            }

            if (fill)
            {
                // The concrete Barcode type gets its own boundaries built from its bars; every
                // other object goes through the partner hatching call with the shared hatch
                // settings.
                if (obj is Barcode)
                {
                    List<HatchBoundary> boundaries = new List<HatchBoundary>();
                    Barcode barcode = obj as Barcode;
                    foreach (RectangleProfile bar in barcode.Bars)
                    {
                        // Each bar rectangle becomes its own one-profile boundary on the parent's
                        // annotation plane and is hatched on its own.
                        var profile = new Profile(barcode.Parent.AnnotationPlane, bar.Boundary);
                        boundaries.Add(HatchBoundary.Create(new Profile[] { profile }, PolylineOptions.Default));
                    }

                    // The text becomes one more boundary only when it is shown and its outline has
                    // at least one element.
                    if (barcode.ShowText && barcode.TextOutline.Any())
                    {
                        boundaries.Add(HatchBoundary.Create(barcode, 0, 0));
                    }

                    var hatch = new List<IList<HatchLine>>();
                    foreach (var boundary in boundaries)
                    {
                        var boundaryHatch = boundary.HatchParallel(hatchOrigin, hatchAngle, hatchSpacing);
                        hatch.AddRange(boundaryHatch);
                    }

                    foreach (var h in hatch)
                    {
                        foreach (var l in h)
                        {
                            // Each hatch line becomes a straight segment from its start point to
                            // its end point.
                            lines.Add(CurveSegment.Create(l.Start, l.End));
                        }
                    }
                }
                else
                {
                    BoxUV bounds = BoxUV.Empty;
                    var hatch = Unsupported.Partner.Hatching.HatchParallel(new IDocObject[] { obj }, plane, bounds, new PolylineOptions(), 0, 0, hatchOrigin, hatchAngle, hatchSpacing);
                    foreach (var h in hatch)
                    {
                        foreach (var l in h)
                        {
                            lines.Add(CurveSegment.Create(l.Start, l.End));
                        }
                    }
                }
            }
            if (outline)
            {
                var note = obj as INote;
                if (note != null)
                {
                    var boundaries = HatchBoundary.Create(note, 0, 0);
                    foreach (var o in boundaries.Loops)
                    {
                        IList<Point> pl = o.Points;
                        // Consecutive loop points are joined, so a loop of n points gives n-1
                        // segments; for example, 5 points yield 4 segments.
                        for (int i = 0; i < pl.Count - 1; i++)
                        {
                            lines.Add(CurveSegment.Create(pl[i], pl[i + 1]));
                        }
                    }
                }

                var face = obj as IDesignFace;
                if (face != null)
                {
                    // The face outline is built from the master face shape rather than from the
                    // occurrence.
                    var boundaries = HatchBoundary.Create(new Face[] { face.Master.Shape }, PolylineOptions.Default);
                    foreach (var o in boundaries.Loops)
                    {
                        IList<Point> pl = o.Points;
                        for (int i = 0; i < pl.Count - 1; i++)
                        {
                            lines.Add(CurveSegment.Create(pl[i], pl[i + 1]));
                        }
                    }
                }
            }

            return lines;
        }

        public static void ClearGraphics()
        {
            // Removes whatever ShowCurves last set as the window rendering.
            Window.ActiveWindow.Rendering = null;
        }

        private static bool TryFindIntersection(Body body, Line line, out Point point)
        {
            // The line is trimmed to parameters -1000 through 1000, so only hits inside that
            // range, on either side of the origin, are found.
            var line3d = CurveSegment.Create(line, Interval.Create(-1000, 1000));

            var intersections = new List<SurfaceEvaluation>();
            foreach (var face in body.Faces)
            {
                foreach (IntPoint<SurfaceEvaluation, CurveEvaluation> intersection in face.IntersectCurve(line3d))
                {
                    intersections.Add(intersection.EvaluationA);
                }
            }
            if (!intersections.Any())
            {
                point = Point.Origin;
                return false;
            }
           
            // Of all the hits, the one nearest the line origin wins, whichever side it lies on;
            // hits at distances 4 and 9 give the one at 4.
            var  closestIntersection = intersections.OrderBy(intersection => (intersection.Point - line.Origin).Magnitude).First();
            point = closestIntersection.Point;
            return true;
        }

        private static bool TryGetWrapMappingPoints(IDocObject obj, Body body, out Point sourcePoint, out Point endPoint)
        {
            // Exactly two selected datum points override everything else for any object passed:
            // the first becomes the source and the second the end.
            var points = Window.ActiveWindow.ActiveContext.Selection.OfType<IDatumPoint>().ToList();
            if (points.Count == 2)
            {
                sourcePoint = points[0].Position;
                endPoint = points[1].Position;
                return true;
            }

            var designFace = obj as IDesignFace;
            if (designFace != null)
            {
                var plane = designFace.Shape.GetGeometry<Plane>();
                if (plane != null)
                {
                    // For a planar face, the center of its bounding box is cast along the plane
                    // normal to find the end point on the body.
                    var bounds = designFace.Shape.GetBoundingBox(Matrix.Identity);
                    sourcePoint = bounds.Center;
                    return TryFindIntersection(body, Line.Create(sourcePoint, plane.Frame.DirZ), out endPoint);
                }
            }

            var note = obj as INote;
            if (note != null)
            {
                var plane = note.Plane;
                // Notes and barcodes cast a line from their mid-right location point along their
                // plane normal.
                sourcePoint = plane.Evaluate(note.GetLocation(LocationPoint.MidRight)).Point;
                return TryFindIntersection(body, Line.Create(sourcePoint, plane.Frame.DirZ), out endPoint);
            }

            var barcode = obj as IBarcode;
            if (barcode != null)
            {
                var plane = barcode.Plane;
                sourcePoint = plane.Evaluate(barcode.GetLocation(LocationPoint.MidRight)).Point;
                return TryFindIntersection(body, Line.Create(sourcePoint, plane.Frame.DirZ), out endPoint);
            }

            var datumPlane = obj as IDatumPlane;
            if (datumPlane != null)
            {
                var plane = datumPlane.AnnotationPlane;
                var bounds = new Box();
                foreach (var curve in datumPlane.Curves)
                {
                    bounds |= curve.Shape.GetBoundingBox(Matrix.Identity);
                }
                // The center of the curves lying on the datum plane is cast along the normal of
                // its annotation plane.
                sourcePoint = bounds.Center;
                return TryFindIntersection(body, Line.Create(sourcePoint, plane.Frame.DirZ), out endPoint);
            }

            // Objects of any other type yield no mapping points, and both outputs are set to the
            // origin.
            sourcePoint = Point.Origin;
            endPoint = Point.Origin;
            return false;
        }

        public static void ShowCurves(ICollection<ITrimmedCurve> trimmedCurves, int numberEvery = 0)
        {
            ScriptHelper.ExecuteAllOnMainThread(() =>
            {
                var primitives = new List<Primitive>();
                int i = 0;
                foreach (var curve in trimmedCurves)
                {
                    // Point curves are drawn as dots of POINT_RADIUS; every other curve becomes a
                    // curve primitive.
                    if (curve.Geometry is PointCurve)
                    {
                        primitives.Add(PointPrimitive.Create(curve.StartPoint, POINT_RADIUS));
                    }
                    else
                    {
                        primitives.Add(CurvePrimitive.Create(curve));
                        // The index counts every curve, points included. With numberEvery 5,
                        // curves 0, 5, 10 and so on are labelled at their start points, but a
                        // point curve at such an index gets no label.
                        if (numberEvery > 0 && i % numberEvery == 0)
                        {
                            primitives.Add(TextPrimitive.Create(i.ToString(), LocationPoint.TopLeft, curve.StartPoint, 0, 0));
                        }
                    }
                    i++;
                }

                var window = Window.ActiveWindow;
                Graphic graphic;
                // Two graphics are built from the same primitives, a cyan one and then an orange
                // one that receives the first as an argument; the window keeps only the second as
                // its rendering.
                window.Rendering = graphic = Graphic.Create(primitives.AsOneOrMany<Primitive>(), (Graphic)null, default(Matrix), default(MeshEdgeDisplay), default(ShowWhen), null, null, null, null, null, System.Drawing.Color.Cyan, null, true, null, null, null);
                window.Rendering = Graphic.Create(primitives.AsOneOrMany<Primitive>(), graphic, default(Matrix), default(MeshEdgeDisplay), default(ShowWhen), null, null, null, System.Drawing.Color.Orange, null, System.Drawing.Color.Orange, null, true, null, null, null);
            });            
        }

        public static void ReportTime(string s, int timeTicks)
        {
            // The status text reads as the label, a colon, and the time in milliseconds.
            Application.ReportStatus($"{s}: {timeTicks}ms");
        }
    }
}
