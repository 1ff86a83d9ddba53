/*
 * Turns a chain of section segments into the profile of a composite cross-section made of straight
 * runs, corner arcs and offset steps, plus the data needed to draw each piece. The main path runs
 * in order. TryCalculateSectionLines asks every segment for its line. TryGetSectionData walks
 * consecutive lines to build a chain of entries with index-aligned arrays, unfolding transforms
 * and chunk maps. TryCreateBaseCuttingData and TryGetCuttingProfile then add one cutting plane per
 * curve and stretch the end curves past the box, and TryCreateClosedLoopsPerSegment packs the
 * result into CompositeSegment objects. Other builders turn picked line curves into segment
 * chains, and plane helpers supply intersection lines, aligned planes and per-curve section
 * planes. Nothing is kept between calls; every result travels through return values, out and ref
 * parameters.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Collections;
using OblaLio.Geometry;

namespace OblaLio
{
    public static class CompositeSectionHelper
    {
        /// <summary>
        /// Calculates the actual loop-shaped composite profile (the per-segment loops that define
        /// where the cross-section should be shown) for the provided section.
        /// </summary>
        public static CompositeSegment[]? GetPerSegmentLoops(IEvalContext context, Box box, IPlane sectionPlane, ISectionSegment[] segments, out IPlane? cachedProfilePlane)
        {
            // Cleared first so that every early null return leaves the caller without a profile
            // plane.
            cachedProfilePlane = null;

            if (box.IsEmpty || sectionPlane == null)
                return null;

            // The profile plane is built through the section plane's origin from its X and Z
            // directions. It is handed back to the caller even when a later step fails. Its
            // intersection with the section plane becomes the parameter line that every segment is
            // measured against.
            cachedProfilePlane = new Plane(sectionPlane.Origin, sectionPlane.DirX, sectionPlane.DirZ);

            if (!TryGetIntersectionLine(sectionPlane, cachedProfilePlane, out var principalPlaneProfilePlaneIntersection))
                return null;

            // Null saved points make every segment compute its line fresh. Any status other than
            // Success, including DerivedGeometryFailed, ends the whole computation with null.
            var status = TryCalculateSectionLines(context, sectionPlane, cachedProfilePlane, principalPlaneProfilePlaneIntersection, segments, null, out var segmentComputedLines, out var alignedSegmentPoints);

            if (status != SectionDataStatus.Success)
                return null;

            // These dictionaries are needed only as ref arguments: TryGetSectionData overwrites
            // them and this method drops them afterwards, together with the current intersections
            // discarded by the final out _.
            IDictionary<int, bool>? chunksTypeDictionary = null;
            IDictionary<int, Pair<int, int>>? cachedSectionChunks = null;
            IDictionary<int, Matrix>? cachedCombinedAlignmentTransforms = null;
            IDictionary<int, Matrix>? cachedOrientationAlignmentTransforms = null;

            var status1 = TryGetSectionData(sectionPlane, cachedProfilePlane, principalPlaneProfilePlaneIntersection, segmentComputedLines, segments, alignedSegmentPoints, null, out var profile, out var indices, out var associativity,
                                          out var definiteSteps, out var matrices, out var chunksIndices, out var arcParamLines, out var segmentPoints, out var perfectPivotIndices, out var flipInfo,
                                          ref chunksTypeDictionary, ref cachedSectionChunks, ref cachedCombinedAlignmentTransforms, ref cachedOrientationAlignmentTransforms, out _);

            if (status1 != SectionDataStatus.Success)
                return null;

            // With flip false, each cutting plane follows only its own entry in flipInfo. A null
            // or non-line curve in profile gets a null plane rather than failing the call.
            if (!TryCreateBaseCuttingData(flipInfo, principalPlaneProfilePlaneIntersection, sectionPlane, false, cachedProfilePlane, profile,
                                          out var resultingProfile, out var paramLineDirection, out var perpDir, out var cpPlanes))
                return null;

            // Only the stretched profile is kept. The first and last curves are lengthened by more
            // than the box diameter; the extension and side curves themselves are discarded here.
            if (!TryGetCuttingProfile(resultingProfile, paramLineDirection, perpDir, box, out _,
                                      out _, out _, out _, out var cuttingProfile))
                return null;

            // All arrays passed here come from the same TryGetSectionData call and stay
            // index-aligned with the cutting profile, which is what the length checks in
            // TryCreateClosedLoopsPerSegment require.
            if (!TryCreateClosedLoopsPerSegment(perfectPivotIndices, cuttingProfile, cpPlanes, definiteSteps, indices, associativity, matrices, chunksIndices, arcParamLines, segmentPoints, out var closedLoops))
                return null;

            return closedLoops.ToArray();
        }

        /// <summary>
        /// Calculates composite section segments in the section plane
        /// </summary>
        public static bool GetCompositeSectionSegmentsAndBoxes(ICompositeCrossSection compositeSection, Point3D center, Box box, IPlane sectionPlane, IPlane? profilePlane, out BoxUV[] sectionBoxes, out CompositeSegment[] compositeSegments)
        {
            // Empty defaults instead of null, so callers can still enumerate both arrays after a
            // false return.
            sectionBoxes = EmptyArray<BoxUV>.Default;
            compositeSegments = EmptyArray<CompositeSegment>.Default;

            if (compositeSection == null || box.IsEmpty)
                return false;

            // The composite section supplies its own segments for this box and plane. A null or
            // empty result, or a null profilePlane, falls through to the false return at the end.
            var segments = compositeSection.GetCompositeSegments(box, sectionPlane);

            if (profilePlane != null && segments != null && segments.Length != 0)
            {
                var centerPoint = center;
                // Offset of box diameter plus one along the profile normal, so the corner points
                // built below lie beyond the box on either side. Example: a diameter of 9 gives an
                // offset of 10 units each way.
                var magnifiedDirZ = profilePlane.DirZ * (box.Diameter + 1.0);

                // The returned segments are a copy of the input array in the same order, so
                // sectionBoxes[i] always describes compositeSegments[i].
                var segmentsList = new List<CompositeSegment>(segments);
                var sectionBoxesList = new List<BoxUV>();

                for (int i = 0; i < segments.Length; i++)
                {
                    var seg = segments[i];

                    var lineSeg = seg.Curve;
                    var pl = seg.Plane;

                    // Arc steps and segments without a curve or plane get BoxUV.Empty instead of
                    // being skipped, which keeps the box list aligned with the segment list.
                    if (lineSeg == null || seg.Type == CompositeSegmentType.ArcStep || pl == null)
                    {
                        sectionBoxesList.Add(BoxUV.Empty);
                        continue;
                    }

                    // Lines through the segment's two end points along the profile normal.
                    // Projecting the shared center onto them gives the point on each line that is
                    // closest to the center.
                    var lineFirst = new Line(lineSeg.StartPoint, profilePlane.DirZ);
                    var lineLast = new Line(lineSeg.EndPoint, profilePlane.DirZ);

                    var firstProjectedPoint = lineFirst.ProjectPoint(centerPoint).Point;
                    var lastProjectedPoint = lineLast.ProjectPoint(centerPoint).Point;

                    // The start point is pushed up and the end point down along the normal, which
                    // makes the two points diagonal corners. The extent projected onto the segment
                    // plane therefore covers the segment's length and more than the box diameter
                    // in depth.
                    var p1Inc = firstProjectedPoint + magnifiedDirZ;

                    var p2Dec = lastProjectedPoint - magnifiedDirZ;

                    sectionBoxesList.Add(BoxUV.GetExtentFromPointsProjectedOntoPlane(new Point3D[] { p1Inc, p2Dec }, pl, 0.0));
                }

                sectionBoxes = sectionBoxesList.ToArray();
                compositeSegments = segmentsList.ToArray();
                return true;
            }

            return false;
        }

        public static ISectionSegment? GetSegmentCopyAtBreakLocation(Pair<Point3D, Point3D>? lastPts, ISectionSegment segment, Point3D breakLocation, IEvalContext context, IPlane sectionPlane, IPlane modelProfilePlane, ILine paramLine, SectionStepType stepType)
        {
            if (segment == null || context == null || sectionPlane == null || modelProfilePlane == null || paramLine == null)
                return null;

            // The segment's line is recalculated against the given planes and parameter line.
            // breakLocation is projected onto that line, and the resulting parameter becomes the
            // copy's first argument, while the arc radius is carried over unchanged.
            if (!segment.TryCalculateData(lastPts, context, sectionPlane, modelProfilePlane, paramLine, out var segmentComputedLine, out _))
                return null;

            return segment.GetCopy(segmentComputedLine.ProjectPoint(breakLocation).Param, stepType, segment.ArcRadius);
        }

        public static SectionDataStatus TryCalculateSectionLines(IEvalContext context, IPlane principalPlane, IPlane profilePlane, ILine paramLine, ISectionSegment[] segments, Pair<Point3D, Point3D>?[]? lastGoodPoints, out ILine[]? segmentLines, out Pair<Point3D, Point3D>?[]? alignedSegmentPoints)
        {
            segmentLines = null;
            alignedSegmentPoints = null;

            // At least two segments are required, matching the two-segment minimum that
            // TryGetSectionData enforces on the lines produced here.
            if (segments == null || segments.Length < 2 || principalPlane == null || profilePlane == null || paramLine == null)
                return SectionDataStatus.Failed;

            // Saved points are used only when there is exactly one per segment. With any other
            // length, or with null, every segment receives a default (null) pair.
            var containsGoodPoints = (lastGoodPoints != null && lastGoodPoints.Length == segments.Length);

            var tempSegmentLines = new List<ILine>();
            var tempSegmentPointsList = new List<Pair<Point3D, Point3D>?>();

            for (int i = 0; i < segments.Length; i++)
            {
                var segment = segments[i];

                if (segment == null)
                    return SectionDataStatus.Failed;

                Pair<Point3D, Point3D>? lastGoodPts = default;

                if (containsGoodPoints)
                    lastGoodPts = lastGoodPoints[i];

                // A segment that cannot compute its line reports DerivedGeometryFailed, a status
                // separate from Failed. No partial arrays are returned in that case.
                if (!segment.TryCalculateData(lastGoodPts, context, principalPlane, profilePlane, paramLine, out var segmentLine, out var segmentPoints))
                    return SectionDataStatus.DerivedGeometryFailed;

                tempSegmentLines.Add(segmentLine);
                tempSegmentPointsList.Add(segmentPoints);
            }

            if (tempSegmentLines.Count != tempSegmentPointsList.Count)
                return SectionDataStatus.Failed;

            // Both outputs run parallel to segments: entry i holds the line and the aligned points
            // of segments[i].
            segmentLines = tempSegmentLines.ToArray();
            alignedSegmentPoints = tempSegmentPointsList.ToArray();

            return SectionDataStatus.Success;
        }

        /// <summary>
        /// OK means TryCreateArcStep already appended the section entry for the segment after the
        /// corner, so the caller skips its own. NoArc means the caller appends that entry itself,
        /// even if an arc-step entry was already added. SectionFail means a needed line
        /// intersection failed and the section data is abandoned.
        /// </summary>
        private enum ArcResult
        {
            OK,
            SectionFail,
            NoArc,
        }

        internal static readonly double SideSectionElongationFactor = 2.0;
        /// <summary>
        /// Length multiplier for the two side curves in TryCreateExtensionCurves. Each side is (box
        /// diameter + 1) times this factor, for example 40 units for a box of diameter 9.
        /// </summary>
        internal static readonly double ExtensionSectionElongationFactor = 4.0;

        /// <summary>
        /// Handles the corner between segment i-2 and segment i-1 when segment i-2 has an Arc step
        /// type. i runs from 2 up to segments.Length, the last value coming from the closing call
        /// after the main loop. start is the end of the last chain entry, line1 is the incoming
        /// direction, and nextDir points toward pt on segment i-1. Every entry added to
        /// chainOfPoints gets exactly one matching item in the step, index, circle, arc-line,
        /// aligned-point and pivot lists before returning, so the lists stay index-aligned.
        /// </summary>
        private static ArcResult TryCreateArcStep(IPlane principalPlane, bool intersect, int i, int principalSegmentStartIndex, int principalSegmentEndIndex,
                                                  ISectionSegment[] segments, ILine[] segmentLines, Pair<Point3D, Point3D>?[]? alignedSegmentsPoints,
                                                  ILine line, IPlane profilePlane, Point3D pt, bool tryUseSavedValidIntersections, double?[]? savedValidIntersections,
                                                  ref List<double?> currentParamIntersectionsList, ref Point3D lastPoint, ref List<ILine?> arcParamLinesList,
                                                  ref ILine lastLine, ref List<ITrimmedCurve?> circles,
                                                  ref List<Pair<Point3D, Point3D>> chainOfPoints, ref List<CompositeSegmentType> definiteStepsList, ref List<int> indexesList, ref List<Pair<Point3D, Point3D>?> alignedSegmentsList, ref List<int?> perfectPivotsList, ref bool? flip)
        {
            // With i below 2 there is no corner two segments back, so nothing is added and NoArc
            // is returned.
            if (i >= 2)
            {
                if (segments[(i) - 2].StepType == SectionStepType.Arc)
                {
                    // start is the end point of the entry last appended for segment i-2, which is
                    // where the corner lies.
                    var start = chainOfPoints[chainOfPoints.Count - 1].Second;
                    ILine line1 = null;

                    if (i == 2)
                    {
                        if ((i - 2) < principalSegmentStartIndex)
                            line1 = new Line(start, -segmentLines[(i) - 2].Direction);
                        else
                            line1 = new Line(start, segmentLines[(i) - 2].Direction);
                    }
                    else
                    {
                        // Otherwise the incoming direction runs between the last two chain end
                        // points, falling back to segment line i-2 (reversed before the principal
                        // range) when those points coincide.
                        var direction = (start - chainOfPoints[chainOfPoints.Count - 2].Second).Direction;

                        if (direction.IsZero)
                        {
                            if ((i - 2) < principalSegmentStartIndex)
                                direction = -segmentLines[(i) - 2].Direction;
                            else
                                direction = segmentLines[(i) - 2].Direction;
                        }

                        line1 = new Line(start, direction);
                    }

                    var nextDir = Direction.Zero;

                    if ((i - 1) == segments.Length)
                    {
                        nextDir = segmentLines[(i - 1)].Direction;
                    }
                    else
                    {
                        // nextDir points from the last chain point to pt. When the two coincide it
                        // falls back to segment line i-1, reversed before the principal range.
                        nextDir = (pt - lastPoint).Direction;

                        if (nextDir.IsZero)
                        {
                            if ((i - 1) < principalSegmentStartIndex)
                                nextDir = -segmentLines[(i - 1)].Direction;
                            else
                                nextDir = segmentLines[(i - 1)].Direction;
                        }
                    }

                    // Point on segment i-2 at its stored corner parameter. It is read only when
                    // the incoming and outgoing directions are parallel, where it is projected
                    // across onto segment i-1.
                    var arcParamPoint = segmentLines[(i) - 2].Evaluate((double)currentParamIntersectionsList[(i) - 2]).Point;
                    var arcRad = segments[(i) - 2].ArcRadius;

                    // A radius that is present and not zero within Accuracy rounds the corner with
                    // an arc. A missing or zero radius leaves a sharp ArcStep entry, which the
                    // else branch below handles.
                    if (arcRad.HasValue && !Accuracy.LengthIsZero(arcRad.Value))
                    {
                        var radius = arcRad.Value;

                        // A zero-length placeholder for the arc step is appended first. The
                        // branches below either attach an arc to it or reshape it.
                        chainOfPoints.Add(new Pair<Point3D, Point3D>(start, start));
                        definiteStepsList.Add(CompositeSegmentType.ArcStep);
                        indexesList.Add(i - 2);
                        alignedSegmentsList.Add(default);
                        perfectPivotsList.Add(default);

                        lastLine = line;
                        arcParamLinesList.Add(line1);

                        if (!nextDir.IsParallelTo(line1.Direction))
                        {
                            // The two arc end points lie one radius from start, along line1 and
                            // along nextDir. Example: start at the origin, line1 along +X, nextDir
                            // along +Y and radius 2 give (2,0,0) and (0,2,0).
                            var newArcParamPoint = start + line1.Direction * radius;
                            var newArcParamPoint2 = start + nextDir * radius;

                            // The cross product of the two offset directions gives the turn sense.
                            // Whether it opposes the profile normal is passed as the last argument
                            // of ArcFactory.CreateArc.
                            var cross = Direction.Cross((newArcParamPoint - start).Direction, (newArcParamPoint2 - start).Direction);

                            if (!cross.IsZero)
                            {
                                circles.Add(cross.IsZero ? null : ArcFactory.CreateArc(start, newArcParamPoint, newArcParamPoint2, profilePlane.DirZ, cross.IsOppositeTo(profilePlane.DirZ)));

                                // The section entry for segment i-2, just before the placeholder,
                                // now ends at the first arc point. For i == 2 its start is also
                                // shifted one radius along line1.
                                if (i == 2)
                                    chainOfPoints[chainOfPoints.Count - 2] = new Pair<Point3D, Point3D>(chainOfPoints[chainOfPoints.Count - 2].First + (line1.Direction * radius), newArcParamPoint);
                                else
                                    chainOfPoints[chainOfPoints.Count - 2] = new Pair<Point3D, Point3D>(chainOfPoints[chainOfPoints.Count - 2].First, newArcParamPoint);

                                // The stored parameter for segment i-2 is moved to the new end
                                // point, so that later reads of that parameter see the trimmed
                                // end.
                                currentParamIntersectionsList[(i) - 2] = segmentLines[(i) - 2].ProjectPoint(newArcParamPoint).Param;

                                // On the closing call (i == segments.Length) there is no next
                                // corner, so the last section runs Extension beyond the second arc
                                // point along nextDir. Otherwise it ends at pt.
                                if (i == segments.Length)
                                    lastPoint = newArcParamPoint2 + nextDir * SectionSegmentBase.Extension;
                                else
                                    lastPoint = pt;

                                // Section entry for segment i-1, starting at the second arc point.
                                // This is the entry the caller would otherwise add, which is why
                                // returning OK makes the caller skip it.
                                chainOfPoints.Add(new Pair<Point3D, Point3D>(newArcParamPoint2, lastPoint));
                                currentParamIntersectionsList.Add(segmentLines[(i) - 1].ProjectPoint(lastPoint).Param);

                                definiteStepsList.Add(CompositeSegmentType.Section);
                                indexesList.Add(i - 1);

                                circles.Add(null);
                                arcParamLinesList.Add(null);

                                // Aligned segments keep their point pair and get a pivot index
                                // checked against a neighbouring line: line i before the principal
                                // range, line i-2 from it onward.
                                if (segments[(i) - 1] is AlignedSegment)
                                {
                                    alignedSegmentsList.Add(alignedSegmentsPoints[(i) - 1]);
                                    if ((i - 1) < principalSegmentStartIndex)
                                        perfectPivotsList.Add(GetPerfectPivotIndex(alignedSegmentsPoints[(i) - 1], segmentLines[i]));
                                    else
                                        perfectPivotsList.Add(GetPerfectPivotIndex(alignedSegmentsPoints[(i) - 1], segmentLines[(i) - 2]));
                                }
                                else
                                {
                                    alignedSegmentsList.Add(default);
                                    perfectPivotsList.Add(default);
                                }

                                // When the current lines did not intersect, segment i-1 ends at
                                // its break location, or at a saved intersection for Arc steps.
                                // The chain then jumps across to the current line along the
                                // in-plane perpendicular.
                                if (!intersect)
                                {
                                    var param = segments[(i) - 1].BreakLocation;

                                    if (segments[(i) - 1].StepType == SectionStepType.Arc)
                                    {
                                        if (tryUseSavedValidIntersections)
                                        {
                                            var saved = savedValidIntersections[(i) - 1];

                                            if (saved.HasValue)
                                                param = saved.Value;
                                        }
                                    }

                                    var point = segmentLines[(i) - 1].Evaluate(param).Point;

                                    // Crossing the line direction with the profile normal gives a
                                    // direction in the profile plane that is perpendicular to
                                    // segment i-1. That line must meet the current line, or the
                                    // section fails.
                                    if (CurvesHelper.TryIntersectLines(new Line(point, Direction.Cross(segmentLines[(i) - 1].Direction, profilePlane.DirZ)), line, out Point3D breakLocation) != LineIntersection.OK)
                                    {
                                        return ArcResult.SectionFail;
                                    }

                                    // Only a None step type records the jump as a visible
                                    // OffsetStep entry. An Arc step adds no entry here and leaves
                                    // the jump to the next call of this method.
                                    if (segments[(i) - 1].StepType == SectionStepType.None)
                                    {
                                        chainOfPoints.Add(new Pair<Point3D, Point3D>(point, breakLocation));
                                        definiteStepsList.Add(CompositeSegmentType.OffsetStep);
                                        indexesList.Add(i - 1);
                                        circles.Add(null);
                                        arcParamLinesList.Add(null);
                                        alignedSegmentsList.Add(default);
                                        perfectPivotsList.Add(default);
                                    }

                                    lastPoint = breakLocation;
                                    lastLine = line;
                                }

                                return ArcResult.OK;
                            }
                            else
                            {

                                // A zero cross product produces no arc. The placeholder entry
                                // stays zero-length, and the caller appends the section itself.
                                circles.Add(null);
                                return ArcResult.NoArc;
                            }
                        }
                        else
                        {
                            // Parallel incoming and outgoing directions allow no arc. The
                            // placeholder therefore becomes a straight jump from the stored point
                            // on segment i-2 across to segment i-1.
                            circles.Add(null);

                            if (CurvesHelper.TryIntersectLines(new Line(arcParamPoint, Direction.Cross(segmentLines[(i) - 1].Direction, profilePlane.DirZ)), segmentLines[(i) - 1], out var endOfArc) != LineIntersection.OK)
                            {
                                return ArcResult.SectionFail;
                            }

                            chainOfPoints[chainOfPoints.Count - 1] = new Pair<Point3D, Point3D>(arcParamPoint, endOfArc);
                            lastPoint = endOfArc;
                            lastLine = line;

                            return ArcResult.NoArc;
                        }
                    }
                    else
                    {
                        // Without a radius the corner stays sharp. Non-parallel directions get a
                        // zero-length ArcStep entry; parallel ones get a straight ArcStep jump
                        // onto segment i-1 and move lastPoint there. Either way NoArc is returned,
                        // and the caller appends the section for segment i-1.
                        if (!nextDir.IsParallelTo(line1.Direction))
                        {
                            chainOfPoints.Add(new Pair<Point3D, Point3D>(start, start));
                            definiteStepsList.Add(CompositeSegmentType.ArcStep);
                            indexesList.Add((i) - 2);
                            circles.Add(null);
                            alignedSegmentsList.Add(default);
                            perfectPivotsList.Add(default);
                        }
                        else
                        {
                            circles.Add(null);

                            if (CurvesHelper.TryIntersectLines(new Line(arcParamPoint, Direction.Cross(segmentLines[(i) - 1].Direction, profilePlane.DirZ)), segmentLines[(i) - 1], out var endOfArc) != LineIntersection.OK)
                            {
                                return ArcResult.SectionFail;
                            }

                            chainOfPoints.Add(new Pair<Point3D, Point3D>(arcParamPoint, endOfArc));
                            definiteStepsList.Add(CompositeSegmentType.ArcStep);
                            indexesList.Add(i - 2);
                            alignedSegmentsList.Add(default);
                            perfectPivotsList.Add(default);

                            lastPoint = endOfArc;
                            lastLine = line;
                        }
                    }

                    // Only the no-radius branch reaches this line, so its entry gets line1 as its
                    // arc parameter line. The radius branch added its own before returning.
                    arcParamLinesList.Add(line1);
                }
            }

            return ArcResult.NoArc;
        }

        /// <summary>
        /// Returns 1 when the neighbouring line passes through the pair's First point and 0 when it
        /// passes through Second. It returns null when neither point lies on the line or an input
        /// is missing. First is tested first, so a pair lying wholly on the line yields 1.
        /// </summary>
        private static int? GetPerfectPivotIndex(Pair<Point3D, Point3D>? pair, ILine line)
        {
            if (line == null)
                return default;

            if (!pair.HasValue)
                return default;

            if (((ISpatial)line).ContainsPoint(pair.Value.First))
                return 1;

            if (((ISpatial)line).ContainsPoint(pair.Value.Second))
                return 0;

            return default;
        }

        /// <summary>
        /// Builds the section chain from consecutive segment lines and returns it as index-aligned
        /// arrays, one item per chain entry, plus one current intersection parameter per segment.
        /// Each corner between lines i-1 and i adds a Section entry for segment i-1, optionally
        /// preceded by an ArcStep and followed by an OffsetStep. Alignment transforms unfold the
        /// chunks on either side of Arc hinges toward the principal range, and the ref dictionaries
        /// describe those chunks by signed key.
        /// </summary>
        public static SectionDataStatus TryGetSectionData(IPlane principalPlane, IPlane profilePlane, ILine paramLine, ILine[] segmentLines, ISectionSegment[] segments, Pair<Point3D, Point3D>?[]? alignedSegmentsPoints, double?[]? savedValidIntersections,
                                          out ITrimmedCurve[]? profile, out int[]? indices, out bool[]? associativity,
                                          out CompositeSegmentType[]? definiteSteps, out Matrix[]? alignmentTransforms, out int[]? chunksIndices,
                                          out ILine?[]? arcParamLines, out Pair<Point3D, Point3D>?[]? segmentPoints, out int?[]? perfectPivotIndices, out bool[]? flipInfo,
                                          ref IDictionary<int, bool>? chunksTypeDictionary, ref IDictionary<int, Pair<int, int>>? cachedSectionChunks,
                                          ref IDictionary<int, Matrix>? cachedCombinedAlignmentTransforms, ref IDictionary<int, Matrix>? cachedOrientationAlignmentTransforms,
                                          out double?[]? currentIntersections)
        {
            profile = null;
            flipInfo = null;
            indices = null;
            perfectPivotIndices = null;
            associativity = null;
            definiteSteps = null;
            alignmentTransforms = null;
            chunksIndices = null;
            arcParamLines = null;
            segmentPoints = null;
            currentIntersections = null;

            // The ref dictionaries are reset to shared empty instances before validation. On any
            // Failed return the caller therefore sees empty dictionaries rather than values from
            // an earlier call.
            cachedSectionChunks = EmptyDictionary<int, Pair<int, int>>.Default;
            chunksTypeDictionary = EmptyDictionary<int, bool>.Default;
            cachedCombinedAlignmentTransforms = EmptyDictionary<int, Matrix>.Default;
            cachedOrientationAlignmentTransforms = EmptyDictionary<int, Matrix>.Default;

            if (alignedSegmentsPoints == null || segments == null || segments.Length < 2 || segmentLines == null || segmentLines.Length < 2 || principalPlane == null || profilePlane == null || paramLine == null)
                return SectionDataStatus.Failed;

            if (segments.Length != segmentLines.Length)
                return SectionDataStatus.Failed;

            if (alignedSegmentsPoints.Length != segmentLines.Length)
                return SectionDataStatus.Failed;

            int principalSegmentStartIndex = -1, principalSegmentEndIndex = -1;

            // Saved intersections are honoured only when there is one per segment line. They
            // replace the break location of Arc-step segments whose line is parallel to the next
            // line.
            var containsSavedIntersections = (savedValidIntersections != null && savedValidIntersections.Length == segmentLines.Length);

            bool? flip = null;

            // principal segment start/end calculation
            for (int i = 0; i < segments.Length; i++)
            {

                // check if integrity is broken
                var segment = segments[i];
                if (segment == null)
                    return SectionDataStatus.Failed;

                // The principal range starts at the first HorizontalSegment and runs through the
                // next segment whose step type is Arc, or to the last segment. Example: [Aligned,
                // Horizontal(None), Horizontal(None), Aligned(Arc), Aligned] gives start 1 and end
                // 3. A Horizontal with an Arc step, or one in last place, forms a range of one.
                if (segment is HorizontalSegment && principalSegmentStartIndex == -1)
                {
                    principalSegmentStartIndex = i;

                    if ((segment.StepType != SectionStepType.Arc) && (i != segments.Length - 1))
                        continue;

                    principalSegmentEndIndex = i;

                    break;
                }
                else
                {
                    if (principalSegmentStartIndex != -1)
                    {
                        principalSegmentEndIndex = i;
                        if (segment.StepType == SectionStepType.Arc)
                            break;
                    }
                }
            }

            // Without any HorizontalSegment there is no principal range, and the data cannot be
            // built.
            if (principalSegmentStartIndex == -1 || principalSegmentEndIndex == -1 || principalSegmentStartIndex > principalSegmentEndIndex)
                return SectionDataStatus.Failed;

            // The chain lists below grow together, each entry appending one item to every list.
            // currentParamIntersectionsList is the exception and holds one item per segment
            // instead.
            var chainOfPoints = new List<Pair<Point3D, Point3D>>();
            var definiteStepsList = new List<CompositeSegmentType>();
            var indexesList = new List<int>();
            var curvesList = new List<ITrimmedCurve?>();
            var arcParamLinesList = new List<ILine?>();
            var alignedSegmentsList = new List<Pair<Point3D, Point3D>?>();
            var perfectPivotsList = new List<int?>();
            var currentParamIntersectionsList = new List<double?>();

            ILine? lastLine = null;
            var lastPoint = Point3D.Origin;

            for (int i = 0; i < segmentLines.Length; i++)
            {
                var line = segmentLines[i];

                if (line == null)
                    return SectionDataStatus.Failed;

                // The first line only seeds lastLine; chain entries begin at the first corner.
                if (i == 0)
                {
                    lastLine = line;
                    continue;
                }

                if (lastLine == null)
                    return SectionDataStatus.Failed;

                // Parallel lines are not an error here: they take the break-location path below.
                // Any other non-OK intersection result fails the call.
                var i1 = CurvesHelper.TryIntersectLines(lastLine, line, out var p1);

                if (i1 != LineIntersection.OK && i1 != LineIntersection.Parallel)
                {
                    return SectionDataStatus.Failed;
                }

                if (i1 == LineIntersection.OK)
                {
                    // Segment 0 gets a finite length of Extension before the first corner,
                    // measured back along its line. It is measured forward instead when the
                    // principal range does not start at 0 and segment 0 has an Arc step.
                    if (i == 1)
                    {
                        if (principalSegmentStartIndex > 0 && segments[0].StepType == SectionStepType.Arc)
                            lastPoint = p1 + SectionSegmentBase.Extension * lastLine.Direction;
                        else
                            lastPoint = p1 - SectionSegmentBase.Extension * lastLine.Direction;
                    }
                    else
                    {
                        // From the second corner on, the arc helper may handle the corner two
                        // segments back. OK means it already added the section for segment i-1.
                        ArcResult result = TryCreateArcStep(principalPlane, true, i, principalSegmentStartIndex, principalSegmentEndIndex, segments, segmentLines, alignedSegmentsPoints, line, profilePlane, p1, containsSavedIntersections, savedValidIntersections,
                                          ref currentParamIntersectionsList, ref lastPoint, ref arcParamLinesList, ref lastLine, ref curvesList,
                                          ref chainOfPoints, ref definiteStepsList, ref indexesList, ref alignedSegmentsList, ref perfectPivotsList, ref flip);

                        if (result != ArcResult.NoArc)
                        {
                            if (result == ArcResult.SectionFail)
                                return SectionDataStatus.Failed;

                            continue;
                        }
                    }

                    chainOfPoints.Add(new Pair<Point3D, Point3D>(lastPoint, p1));
                    definiteStepsList.Add(CompositeSegmentType.Section);
                    indexesList.Add(i - 1);
                    curvesList.Add(null);
                    arcParamLinesList.Add(null);

                    // The pivot neighbour is the next line for aligned segments before the
                    // principal range. Segment 0 at or after the principal start gets no pivot.
                    // Every other aligned segment uses the previous line.
                    if (segments[i - 1] is AlignedSegment)
                    {
                        alignedSegmentsList.Add(alignedSegmentsPoints[(i - 1)]);

                        if ((i - 1) < principalSegmentStartIndex)
                            perfectPivotsList.Add(GetPerfectPivotIndex(alignedSegmentsPoints[(i - 1)], segmentLines[i]));
                        else if (i <= 1)
                            perfectPivotsList.Add(default);
                        else
                            perfectPivotsList.Add(GetPerfectPivotIndex(alignedSegmentsPoints[(i - 1)], segmentLines[(i - 2)]));

                    }
                    else
                    {
                        alignedSegmentsList.Add(default);
                        perfectPivotsList.Add(default);
                    }

                    // The corner's parameter on segment i-1 is stored per segment. A later arc
                    // step may overwrite it when it trims that end.
                    currentParamIntersectionsList.Add(segmentLines[i - 1].ProjectPoint(p1).Param);
                    lastPoint = p1;
                    lastLine = line;

                }
                else
                {
                    // Parallel consecutive lines have no corner, so segment i-1 ends at its break
                    // location. For Arc steps, a saved intersection overrides it when one is
                    // available.
                    var param = segments[i - 1].BreakLocation;
                    if (segments[(i) - 1].StepType == SectionStepType.Arc)
                    {
                        if (containsSavedIntersections)
                        {
                            var saved = savedValidIntersections[(i) - 1];

                            if (saved.HasValue)
                                param = saved.Value;
                        }
                    }

                    var toAdd = lastLine.Evaluate(param).Point;

                    if (i == 1)
                    {
                        if (principalSegmentStartIndex > 0 && segments[0].StepType == SectionStepType.Arc)
                            lastPoint = toAdd + SectionSegmentBase.Extension * lastLine.Direction;
                        else
                            lastPoint = toAdd - SectionSegmentBase.Extension * lastLine.Direction;
                    }
                    else
                    {
                        ArcResult result = TryCreateArcStep(principalPlane, false, i, principalSegmentStartIndex, principalSegmentEndIndex, segments, segmentLines, alignedSegmentsPoints, line, profilePlane, toAdd, containsSavedIntersections, savedValidIntersections,
                                          ref currentParamIntersectionsList, ref lastPoint, ref arcParamLinesList, ref lastLine, ref curvesList,
                                          ref chainOfPoints, ref definiteStepsList, ref indexesList, ref alignedSegmentsList, ref perfectPivotsList, ref flip);

                        if (result != ArcResult.NoArc)
                        {
                            if (result == ArcResult.SectionFail)
                                return SectionDataStatus.Failed;
                            continue;
                        }
                    }

                    chainOfPoints.Add(new Pair<Point3D, Point3D>(lastPoint, toAdd));
                    definiteStepsList.Add(CompositeSegmentType.Section);
                    indexesList.Add(i - 1);
                    curvesList.Add(null);
                    arcParamLinesList.Add(null);

                    // In the parallel case an aligned segment keeps its point pair but never gets
                    // a pivot index.
                    if (segments[i - 1] is AlignedSegment)
                    {
                        alignedSegmentsList.Add(alignedSegmentsPoints[(i - 1)]);
                        perfectPivotsList.Add(default);
                    }
                    else
                    {
                        alignedSegmentsList.Add(default);
                        perfectPivotsList.Add(default);
                    }

                    currentParamIntersectionsList.Add(param);

                    // The jump onto the next line follows the in-plane perpendicular from the
                    // break point. If that perpendicular misses the next line, the section fails.
                    if (CurvesHelper.TryIntersectLines(new Line(toAdd, Direction.Cross(lastLine.Direction, profilePlane.DirZ)), line, out var endOfArc) != LineIntersection.OK)
                    {
                        return SectionDataStatus.Failed;
                    }

                    // A None step records the jump as an OffsetStep entry carrying the same
                    // segment index. An Arc step adds nothing here; the next arc-helper call
                    // creates the ArcStep instead.
                    if (segments[i - 1].StepType == SectionStepType.None)
                    {
                        chainOfPoints.Add(new Pair<Point3D, Point3D>(toAdd, endOfArc));
                        definiteStepsList.Add(CompositeSegmentType.OffsetStep);
                        indexesList.Add(i - 1);
                        curvesList.Add(null);
                        arcParamLinesList.Add(null);
                        alignedSegmentsList.Add(default);
                        perfectPivotsList.Add(default);
                    }

                    lastPoint = endOfArc;
                    lastLine = line;
                }
            }

            if (chainOfPoints.Count < 1)
                return SectionDataStatus.Failed;

            // Closing call with pt set Extension beyond the last point along the last line. This
            // lets a corner arc after the second-to-last segment still be built with i ==
            // segments.Length.
            var lastSegmentArcParamPoint = lastPoint + SectionSegmentBase.Extension * lastLine.Direction;

            var res = TryCreateArcStep(principalPlane, true, segments.Length, principalSegmentStartIndex, principalSegmentEndIndex, segments, segmentLines, alignedSegmentsPoints, lastLine, profilePlane, lastSegmentArcParamPoint, containsSavedIntersections, savedValidIntersections,
                                       ref currentParamIntersectionsList, ref lastPoint, ref arcParamLinesList, ref lastLine, ref curvesList,
                                       ref chainOfPoints, ref definiteStepsList, ref indexesList, ref alignedSegmentsList, ref perfectPivotsList, ref flip);

            if (res == ArcResult.SectionFail)
            {
                return SectionDataStatus.Failed;
            }
            else if (res != ArcResult.OK)
            {
                // Without an arc, the last segment is closed by a Section entry of length
                // Extension, mirroring the Extension placed before the first corner.
                chainOfPoints.Add(new Pair<Point3D, Point3D>(lastPoint, lastPoint + SectionSegmentBase.Extension * lastLine.Direction));
                definiteStepsList.Add(CompositeSegmentType.Section);
                indexesList.Add(segmentLines.Length - 1);
                curvesList.Add(null);
                arcParamLinesList.Add(null);

                if (segments[segments.Length - 1] is AlignedSegment)
                {
                    alignedSegmentsList.Add(alignedSegmentsPoints[(segmentLines.Length - 1)]);
                    perfectPivotsList.Add(GetPerfectPivotIndex(alignedSegmentsPoints[(segmentLines.Length - 1)], segmentLines[(segmentLines.Length - 1) - 1]));
                }
                else
                {
                    alignedSegmentsList.Add(default);
                    perfectPivotsList.Add(default);
                }

                currentParamIntersectionsList.Add(segmentLines[(segmentLines.Length - 1)].ProjectPoint(lastPoint).Param);
            }

            // These checks confirm that every list has one item per chain entry and that there is
            // exactly one parameter per segment line. A mismatch fails the call instead of
            // returning misaligned arrays.
            if (definiteStepsList.Count != chainOfPoints.Count)
                return SectionDataStatus.Failed;

            if (indexesList.Count != definiteStepsList.Count)
                return SectionDataStatus.Failed;

            if (definiteStepsList.Count != curvesList.Count)
                return SectionDataStatus.Failed;

            if (arcParamLinesList.Count != curvesList.Count)
                return SectionDataStatus.Failed;

            if (alignedSegmentsList.Count != curvesList.Count)
                return SectionDataStatus.Failed;

            if (alignedSegmentsList.Count != perfectPivotsList.Count)
                return SectionDataStatus.Failed;

            if (segmentLines.Length != currentParamIntersectionsList.Count)
                return SectionDataStatus.Failed;

            var trimmedCurvesList = new List<ITrimmedCurve?>();
            var associativityList = new List<bool>();
            var indexesList2 = new List<int>();
            var arcParamLinesList2 = new List<ILine?>();
            var alignedSegmentsList2 = new List<Pair<Point3D, Point3D>?>();
            var perfectPivotsList2 = new List<int?>();
            var definiteStepsList2 = new List<CompositeSegmentType>();

            for (int i = 0; i < chainOfPoints.Count; i++)
            {
                var matchingIndex = indexesList[i];
                var matchingLine = arcParamLinesList[i];
                var point = chainOfPoints[i];
                var type = definiteStepsList[i];
                var alignedPoints = alignedSegmentsList[i];
                var pivotIndex = perfectPivotsList[i];

                // Arc steps always keep a curve: the arc when one was made, otherwise a straight
                // jump, otherwise a point curve for a zero-length sharp corner. They are never
                // associative.
                if (type == CompositeSegmentType.ArcStep)
                {
                    if (curvesList[i] != null)
                    {
                        trimmedCurvesList.Add(curvesList[i]);
                    }
                    else if (!Accuracy.LengthIsZero((point.First - point.Second).Magnitude))
                    {
                        trimmedCurvesList.Add(new LineSegment(point.First, point.Second));
                    }
                    else
                    {
                        trimmedCurvesList.Add(TrimmedCurve.Create(new PointGeometryCurve(point.First)));
                    }

                    associativityList.Add(false);
                    indexesList2.Add(matchingIndex);
                    arcParamLinesList2.Add(matchingLine);
                    alignedSegmentsList2.Add(alignedPoints);
                    definiteStepsList2.Add(type);
                    perfectPivotsList2.Add(pivotIndex);
                }
                else
                {
                    // Zero-length section and offset entries keep their slot with a null curve so
                    // that indices stay aligned. Later loops skip null curves or build a unit
                    // segment in their place.
                    if (Accuracy.LengthIsZero((point.First - point.Second).Magnitude))
                    {
                        trimmedCurvesList.Add(null);
                    }
                    else
                    {
                        trimmedCurvesList.Add(new LineSegment(point.First, point.Second));
                    }

                    arcParamLinesList2.Add(matchingLine);
                    // Only Section entries can be associative, and only when their source segment
                    // reports IsAssociative.
                    associativityList.Add(type != CompositeSegmentType.OffsetStep && segments[matchingIndex].IsAssociative);
                    indexesList2.Add(matchingIndex);
                    alignedSegmentsList2.Add(alignedPoints);
                    definiteStepsList2.Add(type);
                    perfectPivotsList2.Add(pivotIndex);
                }
            }

            indices = indexesList2.ToArray();
            profile = trimmedCurvesList.ToArray();
            associativity = associativityList.ToArray();
            definiteSteps = definiteStepsList2.ToArray();
            arcParamLines = arcParamLinesList2.ToArray();
            segmentPoints = alignedSegmentsList2.ToArray();
            perfectPivotIndices = perfectPivotsList2.ToArray();
            currentIntersections = currentParamIntersectionsList.ToArray();

            // Check arrays lengths lastly (everything needs to be the same length at this point)
            if (indices.Length != profile.Length || profile.Length != associativity.Length || associativity.Length != definiteSteps.Length || definiteSteps.Length != arcParamLines.Length ||
                arcParamLines.Length != segmentPoints.Length || perfectPivotIndices.Length != segmentPoints.Length)
            {
                return SectionDataStatus.Failed;
            }

            var principalSegmentStart = -1;
            var principalSegmentEnd = -1;

            // Scans from both ends at once. principalSegmentStart becomes the first entry of the
            // principal start segment and principalSegmentEnd the last entry of the end segment.
            // The end moves back by one when the entry before it belongs to the same segment, as
            // with a Section followed by its OffsetStep.
            for (int i = 0; i < indices.Length; i++)
            {
                if (indices[i] == principalSegmentStartIndex && principalSegmentStart == -1)
                {
                    principalSegmentStart = i;
                }

                var lastIndex = indices.Length - 1 - i;

                if (indices[lastIndex] == principalSegmentEndIndex && principalSegmentEnd == -1)
                {
                    principalSegmentEnd = lastIndex;

                    if (lastIndex - 1 >= 0 && indices[lastIndex - 1] == principalSegmentEndIndex)
                        principalSegmentEnd = lastIndex - 1;
                }

                if (principalSegmentStart != -1 && principalSegmentEnd != -1)
                    break;
            }

            if (principalSegmentStart == -1 || principalSegmentEnd == -1 || principalSegmentEnd < principalSegmentStart)
            {
                return SectionDataStatus.Failed;
            }

            // Every entry starts with an identity transform. Only Section entries outside the
            // principal range are overwritten below, so the principal range stays in place.
            alignmentTransforms = new Matrix[indices.Length];

            for (int i = 0; i < alignmentTransforms.Length; i++)
                alignmentTransforms[i] = Matrix.Identity;

            var transformsOrientation = new Matrix[indices.Length];

            for (int i = 0; i < transformsOrientation.Length; i++)
                transformsOrientation[i] = Matrix.Identity;

            var totalTransform = Matrix.Identity;
            var totalTransformOrientation = Matrix.Identity;

            var currentPriniciplalSegmentStart = principalSegmentStart;

            var currentPSStart = currentPriniciplalSegmentStart;

            // Walks backward one Section entry at a time from the principal start. The outer
            // counter only bounds the loop, which ends once no earlier Section entry exists.
            for (int i = principalSegmentStart; i >= 0; i--)
            {
                var closedLineChunkStart = -1;

                for (int j = currentPriniciplalSegmentStart - 1; j >= 0; j--)
                {
                    if (definiteSteps[j] == CompositeSegmentType.Section)
                    {
                        closedLineChunkStart = j;
                        break;
                    }
                }

                if (closedLineChunkStart == -1)
                    break;

                var closedLinePredecessor = profile[closedLineChunkStart];
                var closedLineSuccessor = profile[currentPriniciplalSegmentStart];

                // A zero-length predecessor receives the current accumulated transform but does
                // not become the reference curve, because currentPSStart is left unchanged.
                if (closedLinePredecessor == null)
                {
                    alignmentTransforms[closedLineChunkStart] = totalTransform;
                    transformsOrientation[closedLineChunkStart] = totalTransformOrientation;
                    currentPriniciplalSegmentStart = closedLineChunkStart;
                }
                else
                {

                    // The successor is the nearest real section toward the principal range. When
                    // that has no curve, a unit segment is built from the predecessor's end along
                    // the parameter line and used instead.
                    if (closedLineSuccessor == null && currentPriniciplalSegmentStart >= principalSegmentStart)
                    {
                        closedLineSuccessor = new LineSegment(closedLinePredecessor.EndPoint, closedLinePredecessor.EndPoint + paramLine.Direction * 1.0);
                    }
                    else
                    {
                        closedLineSuccessor = profile[currentPSStart];

                        if (closedLineSuccessor == null)
                        {
                            closedLineSuccessor = new LineSegment(closedLinePredecessor.EndPoint, closedLinePredecessor.EndPoint + paramLine.Direction * 1.0);
                        }
                    }

                    // A hinge is added only when the predecessor's own segment, whose corner
                    // follows it, has an Arc step. The inverse of the frame map from successor
                    // start to predecessor end is then composed into the running totals, so each
                    // earlier chunk inherits every hinge between it and the principal range.
                    if (segments[indices[closedLineChunkStart]].StepType == SectionStepType.Arc)
                    {
                        GetTransformToSection(closedLinePredecessor, closedLineSuccessor, profilePlane, out var transformToClose, out var rotateToClose);

                        totalTransformOrientation = (totalTransformOrientation * rotateToClose.Inverse);
                        totalTransform = (totalTransform * transformToClose.Inverse);
                    }

                    alignmentTransforms[closedLineChunkStart] = totalTransform;
                    transformsOrientation[closedLineChunkStart] = totalTransformOrientation;
                    currentPriniciplalSegmentStart = closedLineChunkStart;
                    currentPSStart = closedLineChunkStart;
                }
            }

            // Forward pass from the principal end, mirroring the backward one. Here the hinge test
            // uses the segment of the chunk nearer the principal range, and the frame map is
            // composed without inversion.
            currentPriniciplalSegmentStart = principalSegmentEnd;
            totalTransform = Matrix.Identity;
            totalTransformOrientation = Matrix.Identity;

            currentPSStart = currentPriniciplalSegmentStart;

            for (int i = currentPriniciplalSegmentStart; i < indices.Length; i++)
            {
                var closedLineChunkEnd = -1;

                for (int j = (currentPriniciplalSegmentStart + 1); j < indices.Length; j++)
                {
                    if (definiteSteps[j] == CompositeSegmentType.Section)
                    {
                        closedLineChunkEnd = j;
                        break;
                    }
                }

                if (closedLineChunkEnd == -1)
                    break;
                var closedLinePredecessor = profile[closedLineChunkEnd];

                if (closedLinePredecessor == null)
                {
                    alignmentTransforms[closedLineChunkEnd] = totalTransform;
                    transformsOrientation[closedLineChunkEnd] = totalTransformOrientation;
                    currentPriniciplalSegmentStart = closedLineChunkEnd;
                }
                else
                {
                    var closedLineSuccessor = profile[currentPriniciplalSegmentStart];

                    // A missing successor curve is replaced by a unit segment that ends at the new
                    // chunk's start, running along the parameter line.
                    if (closedLineSuccessor == null && currentPriniciplalSegmentStart <= principalSegmentEnd)
                    {
                        closedLineSuccessor = new LineSegment(closedLinePredecessor.StartPoint - paramLine.Direction * 1.0, closedLinePredecessor.StartPoint);
                    }
                    else
                    {
                        closedLineSuccessor = profile[currentPSStart];

                        if (closedLineSuccessor == null)
                        {
                            closedLineSuccessor = new LineSegment(closedLinePredecessor.StartPoint - paramLine.Direction * 1.0, closedLinePredecessor.StartPoint);
                        }
                    }

                    if (segments[indices[currentPriniciplalSegmentStart]].StepType == SectionStepType.Arc)
                    {
                        GetTransformToSection(closedLineSuccessor, closedLinePredecessor, profilePlane, out var transformToClose, out var rotateToClose);

                        totalTransformOrientation = (totalTransformOrientation * rotateToClose);
                        totalTransform = (totalTransform * transformToClose);
                    }

                    alignmentTransforms[closedLineChunkEnd] = totalTransform;
                    transformsOrientation[closedLineChunkEnd] = totalTransformOrientation;
                    currentPriniciplalSegmentStart = closedLineChunkEnd;
                    currentPSStart = closedLineChunkEnd;
                }
            }

            // Key 0 is the principal range. Negative keys number the Section entries before it
            // from the nearest (-1) outward, and positive keys those after it. Example: Section
            // entries at 0 and 2 with the principal range at 4..5 give -1 → (2,2) and -2 → (0,0).
            cachedSectionChunks = new Dictionary<int, Pair<int, int>>();

            cachedSectionChunks.Add(0, new Pair<int, int>(principalSegmentStart, principalSegmentEnd));

            chunksTypeDictionary = new Dictionary<int, bool>();
            // The principal chunk is never flagged. Every other chunk is flagged when the segment
            // at its principal-side corner has an Arc step.
            chunksTypeDictionary.Add(0, false);

            int chunkType = 0;

            for (int i = principalSegmentStart - 1; i >= 0; i--)
            {
                if (definiteSteps[i] == CompositeSegmentType.Section)
                {
                    chunkType--;
                    cachedSectionChunks.Add(chunkType, new Pair<int, int>(i, i));
                    chunksTypeDictionary.Add(chunkType, segments[indices[i]].StepType == SectionStepType.Arc);
                }
            }

            chunkType = 0;

            for (int i = principalSegmentEnd + 1; i < profile.Length; i++)
            {
                if (definiteSteps[i] == CompositeSegmentType.Section)
                {
                    chunkType++;
                    cachedSectionChunks.Add(chunkType, new Pair<int, int>(i, i));
                    chunksTypeDictionary.Add(chunkType, segments[indices[i - 1]].StepType == SectionStepType.Arc);
                }
            }

            chunksIndices = new int[indices.Length];

            for (int i = 0; i < indices.Length; i++)
                chunksIndices[i] = -1;

            flipInfo = new bool[indices.Length];

            // Flip flags are computed only when chunks exist outside the principal range;
            // otherwise every flag stays false.
            if (principalSegmentStart > 0 || principalSegmentEnd < indices.Length - 1)
            {
                for (int i = 0; i < indices.Length; i++)
                {
                    if (definiteSteps[i] != CompositeSegmentType.Section)
                        continue;

                    if (profile[i] == null)
                        continue;

                    // For each Section entry that has a curve, the unflipped section plane's
                    // direction is carried through that entry's alignment transform. The flag is
                    // true when the result matches the principal plane's DirZ.
                    if (!TryGetSectionPlane(false, profile[i], profilePlane, out var sectionPlane))
                        return SectionDataStatus.Failed;

                    var transformedDir = alignmentTransforms[i] * sectionPlane.Direction;

                    flipInfo[i] = transformedDir.IsSameAs(principalPlane.DirZ);
                }
            }

            cachedCombinedAlignmentTransforms = new Dictionary<int, Matrix>();
            cachedOrientationAlignmentTransforms = new Dictionary<int, Matrix>();

            // Each chunk's cached transforms come from its lower entry index. For key 0 that is
            // the principal start entry, which keeps its identity transform.
            foreach (var chunk in cachedSectionChunks)
            {
                var index = Math.Min(chunk.Value.First, chunk.Value.Second);

                cachedCombinedAlignmentTransforms.Add(chunk.Key, alignmentTransforms[index]);

                cachedOrientationAlignmentTransforms.Add(chunk.Key, transformsOrientation[index]);
            }

            return SectionDataStatus.Success;
        }

        /// <summary>
        /// Merges runs of adjacent curves lying on coincident lines using TrimHelper.CombineCurves,
        /// keeping their order. Only neighbours merge: A, B, A' stays three curves even when A and
        /// A' are coincident. A failed combine closes the run and starts a new one at the current
        /// curve. Any non-line curve returns false with an empty output, and empty input yields an
        /// empty list and false.
        /// </summary>
        public static bool TryMergeTrimmedCurves(ICollection<ITrimmedCurve> input, out ICollection<ITrimmedCurve> output)
        {
            output = EmptyCollection<ITrimmedCurve>.Default;

            if (input == null)
                return false;

            var outputList = new List<ITrimmedCurve>();

            ITrimmedCurve first = null;
            ILine firstLine = null;

            foreach (var curve in input)
            {
                var curLine = curve.GetCurve<ILine>();

                if (curLine == null)
                    return false;

                if (first == null)
                {
                    first = curve;
                    firstLine = curLine;
                    continue;
                }

                if (Line.Coincident(curLine, firstLine))
                {
                    if (!TrimHelper.CombineCurves(first, curve, out var result))
                    {
                        outputList.Add(first);
                        first = curve;
                        firstLine = curLine;
                        continue;
                    }
                    first = result;
                    // Coincidence is then tested against the latest curve's line, which lies on
                    // the same infinite line as the merged run.
                    firstLine = curLine;
                }
                else
                {
                    outputList.Add(first);
                    first = curve;
                    firstLine = curLine;
                }
            }

            if (first != null)
                outputList.Add(first);

            output = outputList;

            return (outputList.Count > 0);
        }

        /// <summary>
        /// Builds one Arc-step segment per line curve: an AlignedSegment before pickIndex, a
        /// HorizontalSegment at it and an AlignedSegment after it. The aligned points are each
        /// curve's quarter points, reversed before pickIndex, so pickIndex -1 makes all of them
        /// forward and any value past the end makes all reversed. Example: a curve from x=0 to x=8
        /// has midpoint 4, origPoint 2 and targetPoint 6. The call fails on null input, on non-line
        /// curves, or when the planes have no intersection line.
        /// </summary>
        public static bool TryCreateAlignedSectionSegmentsExclusively(IEvalContext context, ITrimmedCurve[] curves, IPlane profilePlane, IPlane principalPlane, int pickIndex, out ISectionSegment[] segments)
        {
            segments = null;

            if (curves == null || profilePlane == null || principalPlane == null)
                return false;

            if (!TryGetIntersectionLine(principalPlane, profilePlane, out var principalPlaneIntersectionLine))
                return false;

            var segmentsList = new List<ISectionSegment>();

            for (int i = 0; i < curves.Length; i++)
            {
                var curve = curves[i];
                var curveLine = curve.GetCurve<ILine>();
                if (curveLine == null)
                    return false;

                var origPoint = Point3D.GetMidPoint(curve.StartPoint, curve.MidPoint);
                var targetPoint = Point3D.GetMidPoint(curve.EndPoint, curve.MidPoint);

                if (i < pickIndex)
                {
                    var segment = new AlignedSegment(SectionStepType.Arc, 0.0, new FreePoint(targetPoint), new FreePoint(origPoint), null);
                    segmentsList.Add(segment);
                }
                else if (i == pickIndex)
                {
                    var line = new Line(principalPlane.Origin, principalPlane.DirZ);
                    // The horizontal segment's point is the projection of the curve line's origin
                    // onto the line through the principal plane's origin along its normal.
                    var segment = new HorizontalSegment(SectionStepType.Arc, 0.0, new FreePoint(line.ProjectPoint(curveLine.Origin).Point), null);
                    segmentsList.Add(segment);
                }
                else
                {
                    var segment = new AlignedSegment(SectionStepType.Arc, 0.0, new FreePoint(origPoint), new FreePoint(targetPoint), null);
                    segmentsList.Add(segment);
                }
            }

            segments = segmentsList.ToArray();

            return true;
        }

        /// <summary>
        /// Splits the curves around pickIndex into an offset part and aligned parts. When the
        /// perpendicular run through pickIndex covers every curve, and both end lines are parallel
        /// to the planes' intersection line, all curves become offset segments. Otherwise only the
        /// picked curve does, and the curves before and after become aligned segments, reversed
        /// above and forward below, attached through Arc steps.
        /// </summary>
        public static bool TryCreateAlignedSectionSegmentsForSlantedCurvesOnly(IEvalContext context, ITrimmedCurve[] curves, IPlane profilePlane, IPlane principalPlane, int pickIndex, out ISectionSegment[] segments)
        {
            segments = null;

            if (curves == null || profilePlane == null || principalPlane == null)
                return false;

            if (!TryGetIntersectionLine(principalPlane, profilePlane, out var principalPlaneIntersectionLine))
                return false;

            var lines = new List<ILine>();

            foreach (var curve in curves)
            {
                var curveLine = curve.GetCurve<ILine>();
                if (curveLine == null)
                    return false;

                lines.Add(curveLine);
            }

            // Both bounds start at pickIndex and grow outward while each line is perpendicular to
            // its neighbour on the pickIndex side. A bound whose line is not parallel to the
            // intersection line is pulled back by one. Example: curves slanted, parallel, slanted
            // with pickIndex 1 stop at once, both bounds stay 1, and the partial split puts curve
            // 0 above and curve 2 below.
            int lastParallelAbove = pickIndex, lastParallelBelow = pickIndex;

            for (int i = (pickIndex - 1); i >= 0; i--)
            {
                if (!lines[i].Direction.IsPerpendicularTo(lines[i + 1].Direction))
                    break;

                lastParallelAbove = i;
            }

            if (!lines[lastParallelAbove].Direction.IsParallelTo(principalPlaneIntersectionLine.Direction))
                lastParallelAbove++;

            for (int i = (pickIndex + 1); i < lines.Count; i++)
            {
                if (!lines[i].Direction.IsPerpendicularTo(lines[(i) - 1].Direction))
                    break;

                lastParallelBelow = i;
            }

            if (!lines[lastParallelBelow].Direction.IsParallelTo(principalPlaneIntersectionLine.Direction))
                lastParallelBelow--;

            // Crossing bounds leave no usable run. This happens, for instance, when the picked
            // curve is not parallel to the intersection line and neither neighbour is
            // perpendicular to it.
            if (lastParallelAbove > lastParallelBelow)
                return false;

            var parallelCurves = new List<ITrimmedCurve>();

            var curvesAbove = new List<ITrimmedCurve>();
            var curvesBelow = new List<ITrimmedCurve>();

            if (lastParallelAbove != 0 || lastParallelBelow != (curves.Length - 1))
            {
                parallelCurves.Add(curves[pickIndex]);

                for (int i = 0; i < pickIndex; i++)
                    curvesAbove.Add(curves[i]);

                for (int i = (pickIndex + 1); i < curves.Length; i++)
                    curvesBelow.Add(curves[i]);
            }
            else
            {
                // Here the run covers every curve, so both aligned lists stay empty.
                for (int i = lastParallelAbove; i <= lastParallelBelow; i++)
                    parallelCurves.Add(curves[i]);

                for (int i = 0; i < lastParallelAbove; i++)
                    curvesAbove.Add(curves[i]);

                for (int i = (lastParallelBelow + 1); i < curves.Length; i++)
                    curvesBelow.Add(curves[i]);
            }

            var segmentsList = new List<ISectionSegment>();

            if (!TryCreateOffsetSectionSegments(context, parallelCurves.ToArray(), profilePlane, principalPlane, out ISectionSegment[] segs))
                return false;

            segmentsList.AddRange(segs);

            if (curvesBelow.Count > 0)
            {
                if (!TryCreateAlignedSectionSegmentsExclusively(context, curvesBelow.ToArray(), profilePlane, principalPlane, -1, out var offsetSegments))
                    return false;

                // The last offset segment is copied with an Arc step and 0.0 as its first GetCopy
                // argument, so the chain passes into the aligned part below through an arc step.
                segmentsList[segmentsList.Count - 1] = segmentsList[segmentsList.Count - 1].GetCopy(0.0, SectionStepType.Arc, null);
                segmentsList.AddRange(offsetSegments);
            }

            if (curvesAbove.Count > 0)
            {
                // A pickIndex past the end makes every curve above a reversed AlignedSegment. They
                // are inserted ahead of the offset segments in their original order.
                if (!TryCreateAlignedSectionSegmentsExclusively(context, curvesAbove.ToArray(), profilePlane, principalPlane, (curves.Length + 1), out var offsetSegments))
                    return false;

                segmentsList.InsertRange(0, offsetSegments);
            }

            // A single segment cannot form a composite section, matching the two-segment minimum
            // of TryCalculateSectionLines.
            if (segmentsList.Count < 2)
                return false;

            segments = segmentsList.ToArray();

            return true;
        }

        /// <summary>
        /// Turns an orthogonal chain of line curves into offset segments, all with step type None.
        /// Curves parallel to the planes' intersection line become HorizontalSegments, and other
        /// curves become StaticSegments. A perpendicular curve that sits between two turns only
        /// changes the parameter of the previous segment and adds no segment of its own.
        /// </summary>
        public static bool TryCreateOffsetSectionSegments(IEvalContext context, ITrimmedCurve[] curves, IPlane profilePlane, IPlane principalPlane, out ISectionSegment[] segments)
        {
            segments = null;

            if (curves == null || profilePlane == null || principalPlane == null)
                return false;

            if (!TryGetIntersectionLine(principalPlane, profilePlane, out var principalPlaneIntersectionLine))
                return false;

            var segmentsList = new List<ISectionSegment>();
            ISectionSegment prevOffsetSegment = null;

            for (int i = 0; i < curves.Length; i++)
            {
                var curve = curves[i];
                var curveLine = curve.GetCurve<ILine>();
                if (curveLine == null)
                    return false;

                if (curveLine.Direction.IsParallelTo(principalPlaneIntersectionLine.Direction))
                {
                    var line = new Line(principalPlane.Origin, principalPlane.DirZ);
                    var segment = new HorizontalSegment(SectionStepType.None, 0.0, new FreePoint(line.ProjectPoint(curveLine.Origin).Point), null);
                    segmentsList.Add(segment);
                    prevOffsetSegment = segment;
                }
                else if (curveLine.Direction.IsPerpendicularTo(principalPlaneIntersectionLine.Direction))
                {
                    // A perpendicular curve needs an earlier segment to step from, so a
                    // perpendicular first curve fails the call.
                    if (prevOffsetSegment == null)
                        return false;

                    if (!prevOffsetSegment.TryCalculateData(null, context, principalPlane, profilePlane, principalPlaneIntersectionLine, out var currLine, out _))
                        return false;

                    // Both lines are moved into the profile plane before intersecting. The
                    // parameter of their intersection along the previous segment's line marks
                    // where the step happens.
                    currLine = new Line(profilePlane.ProjectPoint(currLine.Origin).Point, currLine.Direction);

                    var currCrossSectionLine = new Line(profilePlane.ProjectPoint(curveLine.Origin).Point, curveLine.Direction);

                    if (CurvesHelper.TryIntersectLines(currLine, currCrossSectionLine, out var intersection) != LineIntersection.OK)
                        return false;

                    var param = currLine.ProjectPoint(intersection).Param;

                    bool shouldCreateNew = false;

                    // A new StaticSegment is created when this is the last curve, when the next
                    // curve does not turn perpendicular again, or when the previous line is not
                    // perpendicular to this one. Otherwise the curve is a plain step between two
                    // parallel runs.
                    if (i < curves.Length - 1)
                    {
                        var nextLine = curves[(i) + 1].GetCurve<ILine>();
                        if (nextLine == null)
                            return false;

                        if (!curveLine.Direction.IsPerpendicularTo(nextLine.Direction) || !currLine.Direction.IsPerpendicularTo(curveLine.Direction))
                            shouldCreateNew = true;
                    }
                    else
                    {
                        shouldCreateNew = true;
                    }

                    if (shouldCreateNew)
                    {
                        var segment = StaticSegment.Create(curveLine, principalPlaneIntersectionLine, profilePlane, 0.0, SectionStepType.None);
                        if (segment == null)
                            return false;
                        segmentsList.Add(segment);
                        prevOffsetSegment = segment;
                    }
                    else
                    {
                        // The previous entry is replaced by a copy carrying the intersection
                        // parameter. This is the same GetCopy argument that
                        // GetSegmentCopyAtBreakLocation fills from a projected break location.
                        var segment = prevOffsetSegment.GetCopy(param, SectionStepType.None, null);
                        segmentsList[segmentsList.Count - 1] = segment;
                    }
                }
                else
                {
                    var segment = StaticSegment.Create(curveLine, principalPlaneIntersectionLine, profilePlane, 0.0, SectionStepType.None);
                    if (segment == null)
                        return false;
                    segmentsList.Add(segment);
                    prevOffsetSegment = segment;
                }
            }

            segments = segmentsList.ToArray();

            return true;
        }

        /// <summary>
        /// Aligns the principal plane with the sheet. The plane is moved into sheet space, replaced
        /// by GetAlignedPlane's result relative to the sheet Z direction, and moved back with the
        /// inverse transform. The profile plane is built in sheet space from the aligned plane's
        /// origin, X and Z directions and moved back the same way. The ref principal plane is
        /// replaced only on success.
        /// </summary>
        public static bool TryGetBaseSectionData(Matrix arrowTransformToSheet, ref IPlane? modelSpacePrincipalPlane, out IPlane? profilePlane)
        {
            profilePlane = null;

            if (modelSpacePrincipalPlane == null)
                return false;

            var arrowPrincipalPlane = modelSpacePrincipalPlane.CreateTransformedCopy(arrowTransformToSheet);

            var alignedPlane = GetAlignedPlane(Direction.DirZ, arrowPrincipalPlane);
            if (alignedPlane == null)
                return false;

            profilePlane = new Plane(alignedPlane.Origin, alignedPlane.DirX, alignedPlane.DirZ);
            profilePlane = profilePlane.CreateTransformedCopy(arrowTransformToSheet.Inverse);

            modelSpacePrincipalPlane = alignedPlane.CreateTransformedCopy(arrowTransformToSheet.Inverse);

            return true;
        }

        /// <summary>
        /// Re-bases the intersection line at the projection of first.Origin, so its origin is the
        /// point on the line closest to that origin whatever point Intersect picks. Returns false
        /// when either plane is null or Intersect gives null.
        /// </summary>
        public static bool TryGetIntersectionLine(IPlane first, IPlane second, out ILine line)
        {
            line = null;

            if (first == null || second == null)
                return false;

            var lineTemp = first.Intersect(second);
            if (lineTemp == null)
                return false;

            line = new Line(lineTemp.ProjectPoint(first.Origin).Point, lineTemp.Direction);

            return true;
        }

        /// <summary>
        /// Point geometry yields its origin. Axis geometry yields its origin only when the axis is
        /// perpendicular to the principal plane's normal, that is, parallel to the plane. Invalid
        /// geometry, a missing context or any other case gives false with Point3D.Origin.
        /// </summary>
        public static bool TryGetSectionLocationAt(IDerivedGeometry sectionGeom, IPlane principalPlane, IEvalContext context, out Point3D pt)
        {
            pt = Point3D.Origin;

            if (context == null || sectionGeom?.IsValid(context.Document) != true)
                return false;

            if (sectionGeom is IDerivedPointGeometry pointGeom)
            {
                var point = pointGeom.GetDerivedGeometry(context, false);

                if (point != null)
                {
                    pt = point.Origin;
                    return true;
                }
            }

            if (sectionGeom is IDerivedAxisGeometry axisGeom)
            {
                var axis = axisGeom.GetDerivedGeometry(context, false);

                if (axis != null && principalPlane != null)
                {
                    if (axis.Direction.IsPerpendicularTo(principalPlane.DirZ))
                    {
                        pt = axis.Origin;
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Rotation-only map between two frames: it undoes the old frame's rotation built from its
        /// X and Y axes, then applies the new one. Both origins are ignored, unlike
        /// Matrix.CreateTransformFromFrameToFrame used alongside it.
        /// </summary>
        private static Matrix CreateRotateFromFrameToFrame(IFrame oldFrame, IFrame newFrame)
        {
            var invRotationOld = Matrix.CreateRotation(oldFrame.DirX, oldFrame.DirY).Inverse;
            return Matrix.CreateRotation(newFrame.DirX, newFrame.DirY) * invRotationOld;
        }

        /// <summary>
        /// Builds a frame at the end of to and another at the start of from. Each has X along its
        /// line and Y as -(X × plane normal), a direction within the plane. Returns the full map
        /// and the rotation-only map from the from frame to the to frame, or identity for null or
        /// non-line inputs. TryGetSectionData composes these maps, inverted on its backward pass,
        /// to place chunks against their neighbours.
        /// </summary>
        public static void GetTransformToSection(ITrimmedCurve to, ITrimmedCurve from, IPlane plane, out Matrix transformToClose, out Matrix rotateToClose)
        {
            transformToClose = rotateToClose = Matrix.Identity;

            if (to == null || from == null || plane == null)
                return;

            var lineTo = to.GetCurve<ILine>();
            var lineFrom = from.GetCurve<ILine>();

            if (lineTo == null || lineFrom == null)
                return;

            var toFrame = new Frame(to.EndPoint, lineTo.Direction, -Direction.Cross(lineTo.Direction, plane.DirZ));
            var fromFrame = new Frame(from.StartPoint, lineFrom.Direction, -Direction.Cross(lineFrom.Direction, plane.DirZ));

            transformToClose = Matrix.CreateTransformFromFrameToFrame(fromFrame, toFrame);
            rotateToClose = CreateRotateFromFrameToFrame(fromFrame, toFrame);
        }

        /// <summary>
        /// Chooses an X axis lying in the sheet: X = sheetDirZ × arrow normal, or the arrow's DirX
        /// when the two normals are parallel. The second axis is -(X × arrow normal), which equals
        /// arrow normal × X, so both axes are perpendicular to the arrow normal and span a plane
        /// parallel to the arrow plane. Null is returned when X is parallel to the arrow normal.
        /// </summary>
        public static IPlane GetAlignedPlane(Direction sheetDirZ, IPlane paperSpaceArrowPlane)
        {
            var planeXDir = Direction.Cross(sheetDirZ, paperSpaceArrowPlane.DirZ);

            if (planeXDir.IsZero)
                planeXDir = paperSpaceArrowPlane.DirX;

            var planeYDir = Direction.Cross(planeXDir, paperSpaceArrowPlane.DirZ);
            if (planeYDir.IsZero)
                return null;

            return new Plane(paperSpaceArrowPlane.Origin, planeXDir, -planeYDir);
        }

        /// <summary>
        /// Packs the index-aligned arrays into one CompositeSegment per cutting-profile entry, in
        /// order. The arrays must be non-null, the length checks tie them to the cutting profile,
        /// and the profile must hold at least one curve. Otherwise the result is an empty list and
        /// false. Null curves and planes are copied through as they are.
        /// </summary>
        public static bool TryCreateClosedLoopsPerSegment(int?[] perfectPivotIndices, ITrimmedCurve[] cuttingProfile, IPlane[] cuttingPlanes, CompositeSegmentType[] steps, int[] indices, bool[] assoc, Matrix[] alignmentTransforms, int[] chunksIndices, ILine[] arcParamLines, Pair<Point3D, Point3D>?[] segmentPoints, out IList<CompositeSegment> closedLoops)
        {
            closedLoops = EmptyList<CompositeSegment>.Default;

            if (perfectPivotIndices == null || segmentPoints == null || arcParamLines == null || chunksIndices == null || alignmentTransforms == null || steps == null || indices == null || cuttingPlanes == null || cuttingProfile == null || cuttingProfile == null || cuttingProfile.Length < 1 || indices.Length != cuttingProfile.Length || assoc == null || assoc.Length != cuttingProfile.Length || cuttingPlanes.Length != cuttingProfile.Length || alignmentTransforms.Length != cuttingPlanes.Length || alignmentTransforms.Length != chunksIndices.Length || chunksIndices.Length != arcParamLines.Length || arcParamLines.Length != segmentPoints.Length || perfectPivotIndices.Length != segmentPoints.Length)
                return false;

            closedLoops = new List<CompositeSegment>();

            for (int i = 0; i < cuttingProfile.Length; i++)
            {
                ITrimmedCurve trimmedCurve = cuttingProfile[i];
                IPlane plane = cuttingPlanes[i];
                int index = indices[i];
                bool associative = assoc[i];
                Matrix alignmentTransform = alignmentTransforms[i];
                int chunk = chunksIndices[i];
                CompositeSegmentType step = steps[i];
                ILine arcParamLine = arcParamLines[i];
                Pair<Point3D, Point3D>? segmentPoint = segmentPoints[i];
                int? perfectPivotIndex = perfectPivotIndices[i];

                closedLoops.Add(new CompositeSegment { Plane = plane, Curve = trimmedCurve, Type = step, SectionSegmentIndex = index, Associative = associative, AlignmentTransform = alignmentTransform,
                                                        ArcParamLine = arcParamLine, AlignedSegmentPoints = segmentPoint, PerfectPivotIndex = perfectPivotIndex });
            }

            return closedLoops.Count > 0;
        }

        /// <summary>
        /// Builds straight extensions off both ends of the profile, plus a side line at each
        /// extension's far end. Each extension runs outward along its end line for the box's
        /// farthest projection from that end point, clamped at zero, plus diameter + 1. Example:
        /// diameter 9 and a farthest projection of 3 give an extension of 13 and sides of 40 along
        /// perpDirection. Fails when the first or last curve is not a line.
        /// </summary>
        private static bool TryCreateExtensionCurves(ITrimmedCurve[] trimmedCurves, Direction lineDirection, Direction perpDirection, Box box, out ITrimmedCurve leftExtension, out ITrimmedCurve rightExtension, out ITrimmedCurve leftSide, out ITrimmedCurve rightSide)
        {
            leftExtension = rightExtension = leftSide = rightSide = null;

            if (trimmedCurves == null || lineDirection.IsZero || perpDirection.IsZero || box.IsEmpty)
                return false;

            var length = trimmedCurves.Length;

            if (length < 1)
                return false;

            var firstLine = trimmedCurves[0].GetCurve<ILine>();
            if (firstLine == null)
                return false;

            var lastLine = trimmedCurves[(length - 1)].GetCurve<ILine>();
            if (lastLine == null)
                return false;

            var diam = box.Diameter + 1.0;

            box.GetProjection(trimmedCurves[0].StartPoint, -firstLine.Direction, out _, out var maxFirst);

            box.GetProjection(trimmedCurves[(length - 1)].EndPoint, lastLine.Direction, out _, out var maxLast);

            leftExtension = TrimmedCurve.Create(new Line(trimmedCurves[0].StartPoint, -firstLine.Direction), new Interval(0, Math.Max(0, maxFirst) + diam));
            rightExtension = TrimmedCurve.Create(new Line(trimmedCurves[(length - 1)].EndPoint, lastLine.Direction), new Interval(0, Math.Max(0, maxLast) + diam));
            leftSide = TrimmedCurve.Create(new Line(leftExtension.EndPoint, perpDirection), new Interval(0, diam * ExtensionSectionElongationFactor));
            rightSide = TrimmedCurve.Create(new Line(rightExtension.EndPoint, perpDirection), new Interval(0, diam * ExtensionSectionElongationFactor));
            return true;
        }

        /// <summary>
        /// Stretches the end curves to the extension end points: the first curve now starts at the
        /// left extension's end and the last ends at the right extension's end. Inner curves are
        /// kept as they are. With a single curve the second replacement overwrites the first, so
        /// the result runs from that curve's start to the right extension's end.
        /// </summary>
        public static bool TryGetCuttingProfile(ITrimmedCurve[] curves, Direction lineDirection, Direction perpDir, Box box, out ITrimmedCurve leftExtension, out ITrimmedCurve rightExtension, out ITrimmedCurve leftSide, out ITrimmedCurve rightSide, out ITrimmedCurve[] cuttingProfile)
        {
            leftExtension = rightExtension = leftSide = rightSide = null;
            cuttingProfile = null;

            if (!TryCreateExtensionCurves(curves, lineDirection, perpDir, box, out leftExtension, out rightExtension, out leftSide, out rightSide))
                return false;

            var trimmedCurvesList = new List<ITrimmedCurve>(curves);

            trimmedCurvesList[0] = new LineSegment(leftExtension.EndPoint, curves[0].EndPoint);
            trimmedCurvesList[(trimmedCurvesList.Count - 1)] = new LineSegment(curves[(curves.Length - 1)].StartPoint, rightExtension.EndPoint);

            cuttingProfile = trimmedCurvesList.ToArray();

            return true;
        }

        /// <summary>
        /// Computes one cutting plane per profile curve, or null for null and non-line curves.
        /// flipInfo[i] reverses that curve's chord direction, and flip reverses every plane.
        /// flipInfo is indexed per curve, so it must be at least as long as the profile. perpDir is
        /// the principal normal, negated when flip is set. On failure resultingProfile is the input
        /// array and cuttingPlanes is null.
        /// </summary>
        public static bool TryCreateBaseCuttingData(bool[] flipInfo, ILine paramLine, IPlane principalPlane, bool flip, IPlane profilePlane, ITrimmedCurve[] cuttingProfile, out ITrimmedCurve[] resultingProfile, out Direction paramLineDirection, out Direction perpDir, out IPlane[] cuttingPlanes)
        {
            paramLineDirection = perpDir = Direction.Zero;
            cuttingPlanes = null;
            resultingProfile = cuttingProfile;

            if (flipInfo == null || profilePlane == null || cuttingProfile == null || principalPlane == null || paramLine == null)
                return false;

            var cuttingPlanesList = new List<IPlane>();
            var profilesList = new List<ITrimmedCurve>();

            for (int i = 0; i < cuttingProfile.Length; i++)
            {
                var curve = cuttingProfile[i];
                profilesList.Add(curve);

                if (curve == null || curve.GetCurve<ILine>() == null)
                {
                    cuttingPlanesList.Add(null);
                    continue;
                }

                if (TryGetSectionPlane(flipInfo[i], curve, profilePlane, out var plane))
                {
                    if (flip)
                        plane = plane.Reverse();

                    cuttingPlanesList.Add(plane);
                }
                else
                {
                    return false;
                }
            }

            perpDir = flip ? -principalPlane.DirZ : principalPlane.DirZ;

            if (perpDir.IsZero)
                return false;

            if (profilesList.Count != cuttingPlanesList.Count)
                return false;

            paramLineDirection = paramLine.Direction;
            cuttingPlanes = cuttingPlanesList.ToArray();
            resultingProfile = profilesList.ToArray();
            return true;
        }



        /// <summary>
        /// Builds a plane through the curve midpoint, spanned by the chord direction (reversed when
        /// flip is set) and by dirZ = dirX × (profile normal × dirX). That second axis equals the
        /// profile normal minus its component along the chord. Fails for a zero-length chord or for
        /// a chord parallel to the profile normal.
        /// </summary>
        public static bool TryGetSectionPlane(bool flip, ITrimmedCurve curve, IPlane profilePlane, out IPlane sectionPlane)
        {
            sectionPlane = null;

            if (curve == null || profilePlane == null)
                return false;

            var dirX = (curve.EndPoint - curve.StartPoint).Direction;

            if (dirX.IsZero)
                return false;

            if (flip)
                dirX = -dirX;

            var dirY = Direction.Cross(profilePlane.DirZ, dirX);

            if (dirY.IsZero)
                return false;

            var dirZ = Direction.Cross(dirX, dirY);

            if (dirZ.IsZero)
                return false;

            sectionPlane = new Plane(curve.MidPoint, dirX, dirZ);

            return true;
        }
    }
}
