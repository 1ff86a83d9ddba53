namespace OblaLio.Api.V23.Unsupported.Partner
{
    using OblaLio.Api.V23;
    using OblaLio.Api.V23.Geometry;
    using OblaLio.Hatching;
    using Point = OblaLio.Api.V23.Geometry.Point;
    using Vector = OblaLio.Api.V23.Geometry.Vector;
    using System.Collections.Generic;
    using System.Linq;
    using System;

    /// <summary>
    /// Server-side implementation behind the hatching API (as V19's, the members Hatching uses); every public method marshals its work
    /// through RemoteObject so the document is accessed under the stated lock and thread.
    /// </summary>
    class HatchingStatic : RemoteStatic
    {
        /// <summary>Perform parallel hatching (something between crosshatching and spiral hatching).</summary>
        /// <param name="objects">The objects to hatch.</param>
        /// <param name="plane">The plane to which the objects should be projected before hatching.</param>
        /// <param name="clipRegion">The clip region for the parallel hatch lines. (Can be optional.)</param>
        /// <param name="options">The polyline rendering options to use when preprocessing the boundaries for hatching.</param>
        /// <param name="curveDeviation">The maximum distance that the source curves may deviate from the stored lines.
        /// The default value is .005 (inches or mm) if this is a mechanical model document. Otherwise, if this is a
        /// layout document, the default value is .005 in points.</param>
        /// <param name="angleDeviation">The maximum angle between two nearly overlapping source curves that are
        /// treated as overlaps that should be flattened. The actual value used is actually the cosine of the chosen
        /// angle, so higher values more permissively create flattened boundaries.</param>
        /// <param name="origin">The parameter position through which all hatching lines should pass.</param>
        /// <param name="angle">The angle of hatch lines counterclockwise from the U axis, in the specified plane.</param>
        /// <param name="spacing">The spacing between adjacent parallel hatch lines, in meters.</param>
        public ICollection<IList<HatchLine>> HatchParallel(ICollection<IDocObject> objects, Plane plane, BoxUV clipRegion, PolylineOptions options, double curveDeviation, double angleDeviation, PointUV origin, double angle, double spacing)
        {
            return RemoteObject.Result(RemoteObject.Access.Write, RemoteObject.UseThread.Main, () =>
            {
                // Boundaries are produced per source kind: one for all curves together, one per
                // barcode, one per barcode text outline, one per note, and one for all faces
                // together.
                List<HatchBoundary> boundaries = CreateBoundaries(objects, plane, options, curveDeviation, angleDeviation);

                List<IList<HatchLine>> results = new List<IList<HatchLine>>();
                foreach (HatchBoundary boundary in boundaries)
                {
                    // Each inner list is one set of collinear hatch segments; clipping is applied
                    // per set so the grouping survives.
                    ICollection<IList<HatchLine>> hatchResults = boundary.HatchParallel(origin, angle, spacing);
                    // An empty clip region means no clipping, not "clip everything away".
                    if (clipRegion.IsEmpty)
                    {
                        results.AddRange(hatchResults);
                    }
                    else
                    {
                        foreach (IList<HatchLine> lines in hatchResults)
                        {
                            // Segments lying wholly outside the box are dropped and segments
                            // crossing one edge are trimmed; a set left with no segments is
                            // omitted rather than returned empty.
                            List<HatchLine> filteredLines = FilterByClipRegion(plane, clipRegion, lines).ToList();
                            if (filteredLines.Any())
                                results.Add(filteredLines);
                        }
                    }
                }

                return results;
            });
        }

        #region Helpers

        /// <summary>Determine whether a point is in the specified clip region.</summary>
        /// <param name="plane">The plane on which the clip region exists.</param>
        /// <param name="clipRegion">The clip region.</param>
        /// <param name="point">The point to check.</param>
        private static bool IsInClipRegion(Plane plane, BoxUV clipRegion, Point point)
        {
            // The point is projected onto the plane first, so points off the plane are judged by
            // their in-plane UV parameter.
            return clipRegion.ContainsParam(plane.ProjectPoint(point).Param);
        }

        /// <summary>Filter a set of hatch lines by the clip region, trimming lines that pass the edge of the clip region.</summary>
        /// <param name="plane">The plane on which the clip region exists.</param>
        /// <param name="clipRegion">The clip region.</param>
        /// <param name="hatchLines">The hatch lines to filter.</param>
        private static IEnumerable<HatchLine> FilterByClipRegion(Plane plane, BoxUV clipRegion, IEnumerable<HatchLine> hatchLines)
        {
            // The four box corners in UV; endPoint is the lower-right corner and upperPoint the
            // upper-left.
            PointUV startPoint = PointUV.Create(clipRegion.RangeU.Start, clipRegion.RangeV.Start);
            PointUV endPoint = PointUV.Create(clipRegion.RangeU.End, clipRegion.RangeV.Start);
            PointUV upperPoint = PointUV.Create(clipRegion.RangeU.Start, clipRegion.RangeV.End);
            PointUV upperEndPoint = PointUV.Create(clipRegion.RangeU.End, clipRegion.RangeV.End);
            // Corners are ordered lower-left, upper-left, upper-right, lower-right so consecutive
            // pairs trace the box perimeter.
            Point[] points = new Point[] { plane.Evaluate(startPoint).Point, plane.Evaluate(upperPoint).Point, plane.Evaluate(upperEndPoint).Point, plane.Evaluate(endPoint).Point };

            int numPoints = points.Length;
            CurveSegment[] lines = new CurveSegment[numPoints];
            for (int i = 0; i < numPoints; ++i)
            {
                // The modulo closes the loop: with 4 corners, i = 3 connects corner 3 back to
                // corner 0, giving four edge segments.
                lines[i] = CurveSegment.Create(points[i], points[(i + 1) % numPoints]);
            }

            foreach (HatchLine hatchLine in hatchLines)
            {
                bool isStartPoint = IsInClipRegion(plane, clipRegion, hatchLine.Start);
                bool isEndPoint = IsInClipRegion(plane, clipRegion, hatchLine.End);

                // Lines with both ends outside the box are dropped, even if their middle passes
                // through it.
                if (isStartPoint || isEndPoint)
                {
                    if (isStartPoint && isEndPoint)
                    {
                        yield return hatchLine;
                    }
                    else if (isStartPoint)
                    {
                        // Only the first crossing found is used to trim; if no crossing is found
                        // the whole line is kept unchanged.
                        Point? crossPoint = TryFindCrossing(CurveSegment.Create(hatchLine.Start, hatchLine.End), lines);
                        if (crossPoint.HasValue)
                            yield return new HatchLine(hatchLine.Start, crossPoint.Value);
                        else
                            yield return hatchLine;
                    }
                    else if (isEndPoint)
                    {
                        Point? crossPoint = TryFindCrossing(CurveSegment.Create(hatchLine.Start, hatchLine.End), lines);
                        if (crossPoint.HasValue)
                            yield return new HatchLine(crossPoint.Value, hatchLine.End);
                        else
                            yield return hatchLine;
                    }
                }
            }
        }

        /// <summary>
        /// Returns the first intersection against the box edges in edge order, or null when the
        /// line meets none of them.
        /// </summary>
        private static Point? TryFindCrossing(ITrimmedCurve line, ICollection<ITrimmedCurve> boxLines)
        {
            foreach (ITrimmedCurve boxCurve in boxLines)
            {
                ICollection<IntPoint<CurveEvaluation, CurveEvaluation>> results = line.IntersectCurve(boxCurve);

                if (results.Any())
                {
                    // Only the first intersection with an edge is used; a line overlapping an edge
                    // may yield several and the rest are ignored.
                    IntPoint<CurveEvaluation, CurveEvaluation> intPoint = results.First();
                    return intPoint.Point;
                }
            }
            return null;
        }

        private static List<HatchBoundary> CreateBoundaries(ICollection<IDocObject> objects, Plane plane, PolylineOptions options, double curveDeviation, double angleDeviation)
        {
            List<IDesignCurve> curves = objects.OfType<IDesignCurve>().ToList();
            List<IBarcode> barcodes = objects.OfType<IBarcode>().ToList();
            List<INote> notes = objects.OfType<INote>().ToList();
            // Faces are reduced to their master shapes here, so the face boundary is built from
            // those shapes.
            List<Modeler.Face> faces = objects.OfType<IDesignFace>().Select(desFace => desFace.Master.Shape).ToList();

            if (!curves.Any() && !barcodes.Any() && !notes.Any() && !faces.Any())
                throw new System.ArgumentException("Objects could not be hatched");

            List<HatchBoundary> boundaries = new List<HatchBoundary>();

            if (curves.Any())
            {
                // All curves go into one profile on the caller's plane, so their loops are
                // resolved together rather than per curve.
                Profile profileFromCurves = new Profile(plane, curves.Select(desCurve => desCurve.Shape).ToList());
                boundaries.Add(HatchBoundary.Create(new [] { profileFromCurves }, options));
            }

            if (barcodes.Any())
            {
                foreach (IBarcode barcode in barcodes)
                {
                    // Barcode bars use the barcode parent's annotation plane, not the caller's
                    // plane.
                    Profile barProfile = new Profile(barcode.Parent.AnnotationPlane, barcode.Bars.SelectMany(bar => bar.Boundary).ToList());
                    // Bars are tessellated with default polyline options, ignoring the caller's
                    // options.
                    boundaries.Add(HatchBoundary.Create(new [] { barProfile }, PolylineOptions.Default));

                    // Text is hatched as a separate boundary, only when it is shown and has an
                    // outline; curveDeviation and angleDeviation apply only to text and notes.
                    if (barcode.ShowText && barcode.TextOutline.Any())
                        boundaries.Add(HatchBoundary.Create(barcode, curveDeviation, angleDeviation));
                }
            }

            if (notes.Any())
            {
                foreach (INote note in notes)
                    boundaries.Add(HatchBoundary.Create(note, curveDeviation, angleDeviation));
            }

            if (faces.Any())
            {
                // All faces form a single boundary built with the caller's polyline options.
                boundaries.Add(HatchBoundary.Create(faces, options));
            }

            return boundaries;
        }

        #endregion
    }
}

