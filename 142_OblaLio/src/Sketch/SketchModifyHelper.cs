/*
 * Removes sketch curves that have shrunk below the minimum UI size after an edit, and collects the
 * coincident constraints that should replace them. MorphSketchHelperRemoveDegen scans the changed
 * curves and hands each one to MorphSketchHelperRemoveOneDegen. Whenever that call deletes
 * anything, the scan clears the relationship cache and starts over with a fresh cache. It stops
 * when a full pass deletes nothing. For each curve there are two paths. Outside a super sketch,
 * the gaps around the collapsed curve are closed and the retrimmed geometry is written back onto
 * its neighbours. In a super sketch, the curve is deleted and one coincident constraint may be
 * proposed that joins the points its two ends were attached to.
 */
#region Using directives

using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Modeler;
using OblaLio.Geometry;
using OblaLio.Collections;
using OblaLio.DCMSketch;

#endregion

namespace OblaLio.Sketch
{
    public static class SketchModifyHelper
    {

        /// <summary>
        /// A null curve counts as not degenerate, so callers never treat a missing curve as one to
        /// remove.
        /// </summary>
        private static bool IsDegenerate(ISketchCurve sketchCurve)
        {
            if (sketchCurve == null)
                return false;
            return sketchCurve.TrimmedCurve.IsBelowMinimumUISize();
        }
        /// <summary>
        /// Materializes allCurves only once. A list already passed in by ref is reused, otherwise a
        /// cast to IList is tried, and a copy is made only as a last resort. Each loop pass then
        /// builds a new cache over the same list instead of enumerating the sequence again.
        /// </summary>
        private static SketchRelationshipCache CreateCache(
            IEnumerable<ISketchCurve> allCurves, ref IList<ISketchCurve> allCurvesList)
        {
            if (allCurvesList == null)
                allCurvesList = allCurves as IList<ISketchCurve>;
            if (allCurvesList == null)
                allCurvesList = new List<ISketchCurve>(allCurves);

            return new SketchRelationshipCache(allCurvesList);
        }
        public static bool MorphSketchHelperRemoveDegen(HashSet<ISketchCurve> changedCurves, IEnumerable<ISketchCurve> allCurves,
         out IList<DCMConstraintCreationData> constraintsToMake, out string warning)
        {
            // The warning is set even when the method returns false, so callers must check the
            // return value before showing it.
            warning = OblaLio.Properties.Resources.CollapsedLengthWarning;
            constraintsToMake = new List<DCMConstraintCreationData>();
            // With null or empty input the method returns false and leaves the constraint list
            // empty.
            if (changedCurves == null || changedCurves.Count < 1)
                return false;
            HashSet<ISketchCurve> removedCurvesSet = new HashSet<ISketchCurve>();

            IList<ISketchCurve> allCurvesList = null;
            bool changedInLoop;
            // Each deletion changes which curves are related to which. A pass that removes
            // something therefore restarts with a new cache, and the loop ends only after a pass
            // over every changed curve removes nothing.
            do
            {
                SketchRelationshipCache cache = CreateCache(allCurves, ref allCurvesList);
                changedInLoop = false;
                foreach (ISketchCurve sketchCurve in changedCurves)
                {
                    // Curves removed in an earlier pass, or deleted some other way, are skipped so
                    // that no curve is processed twice.
                    if (removedCurvesSet.Contains(sketchCurve) || sketchCurve.IsDeleted)
                        continue;

                    IList<DCMConstraintCreationData> constraintsForCurve = new List<DCMConstraintCreationData>();
                    var removedCurves = MorphSketchHelperRemoveOneDegen(sketchCurve, cache, out constraintsForCurve);
                    // Constraints are merged even when nothing was removed, using AddUnique
                    // because the same curve can be visited again in later passes.
                    constraintsToMake.AddUnique(constraintsForCurve);

                    if (removedCurves.Count > 0)
                    {
                        cache.ClearCache();
                        removedCurvesSet.AddRange(removedCurves);
                        changedInLoop = true;
                        // Leaves the foreach at once, because the rest of this pass would
                        // otherwise use relationships that are no longer valid.
                        break;
                    }
                }
            } while (changedInLoop);

            return removedCurvesSet.Count > 0;
        }

        /// <summary>
        /// Handles one curve and returns the curves it deleted, or an empty collection when the
        /// curve needs no action.
        /// </summary>
        private static ICollection<ISketchCurve> MorphSketchHelperRemoveOneDegen(ISketchCurve sketchCurve, SketchRelationshipCache cache, out IList<DCMConstraintCreationData> constraintsToMake)
        {
            constraintsToMake = new List<DCMConstraintCreationData>();
            HashSet<ISketchCurve> removedCurves = new HashSet<ISketchCurve>();
            ISketchCurveProxy proxy = null;

            // A proxy is created only when the super sketcher is licensed and the curve's
            // grandparent is a datum. Whether the proxy is null then decides which of the two
            // branches below runs.
            IDatum datum = sketchCurve.Parent.Parent as IDatum;
            if (License.Instance.IsSuperSketcherEnabled && datum != null)
            {
                proxy = (ISketchCurveProxy)sketchCurve.CurveProxy(datum); // curve proxies only valid w/in super sketch
            }

            // Point curves skip the degeneracy test and are always handled, unless their proxy's
            // master is a spline proxy. Every other curve continues only if it is non-generated
            // and degenerate.
            bool isPointOnPointCurve = false;

            //If it is a point on a curve being deleted, allow for constraints to be transferred to the generated curve
            if (sketchCurve.IsGeometry<IPointCurve>() && !(proxy?.GetMaster() is SketchSplineProxy))
            {
                isPointOnPointCurve = true;
            }

            //Do nothing if the curve is not degenerated
            else if (sketchCurve == null || sketchCurve.IsGeneratedCurve || !IsDegenerate(sketchCurve))
                return EmptyCollection<ISketchCurve>.Default;


            if (proxy == null)
            {
                // Gap fixing works on trimmed curves, so this map translates its results back to
                // sketch curves. It holds every related curve plus the collapsed curve itself.
                var fragmentationTrimmedCurveToSketchCurve = new Dictionary<ITrimmedCurve, ISketchCurve>();

                foreach (var relationship in cache.GetRelationships(sketchCurve))
                {
                    var connectedSketchCurve = relationship.SecondCurve;
                    fragmentationTrimmedCurveToSketchCurve[connectedSketchCurve.TrimmedCurve] = connectedSketchCurve;
                }
                fragmentationTrimmedCurveToSketchCurve[sketchCurve.TrimmedCurve] = sketchCurve;

                var fragmentationTrimmedCurves = fragmentationTrimmedCurveToSketchCurve.Keys.ToArray();

                // FixGapsAroundCurves is given all the gathered curves and told to remove the
                // collapsed one. In each result, Item1 lists trimmed curves to drop and Item2,
                // when it is not null, holds curves whose gaps still need closing.
                foreach (var result in FixCurveGapsHelper.FixGapsAroundCurves(fragmentationTrimmedCurves, new HashSet<ITrimmedCurve> { sketchCurve.TrimmedCurve }))
                {
                    // Every trimmed curve in Item1 must be one of the map's keys, otherwise the
                    // dictionary indexer throws.
                    removedCurves.AddRange(result.Item1.Select(c => fragmentationTrimmedCurveToSketchCurve[c]));
                    OblaLio.Geometry.IPlane plane;
                    var parent = sketchCurve.Parent as ISketch;
                    if (parent != null)
                    {
                        // For some reason the GetPlanarSet helper function will not recognize the planar set
                        // when the curve being deleted is set as an axis. This    if statement fixes the error.
                        plane = ((IPlanarEvaluation)parent).Plane;
                    }
                    else if (!TrimmedCurve.IsPlanarSet(fragmentationTrimmedCurves, out plane))
                    {
                        return EmptyCollection<ISketchCurve>.Default;
                    }
                    if (result.Item2 != null)
                    {
                        // FixGaps yields pairs of original and replacement trimmed curves. Each
                        // replacement is assigned to the sketch curve it came from.
                        foreach (var fixedCurve in FixCurveGapsHelper.FixGaps(Walk.Over(result.Item2), plane, out ICollection<FixCurveGapsHelper.Gap> unfixableGaps))
                        {
                            fragmentationTrimmedCurveToSketchCurve[fixedCurve.Key].TrimmedCurve = fixedCurve.Value;
                        }
                    }
                }
            }
            else // super sketch
            {
                // Add curve to removed list
                // Search for points at start and end of curve with coincident constraints on them
                // If found, add constraints to 'constraintsToMake'
                // Once point with constraint found, confirm that other point doesnt already has coincident constraint.
                removedCurves.Add(sketchCurve);
                // The points coincident with the start and end of the curve are gathered in these
                // two lists.
                List<ISegmentPoint> constraintStartPoints = new List<ISegmentPoint>();
                List<ISegmentPoint> constraintEndPoints = new List<ISegmentPoint>();
                // Segment points are matched to the ends by exact position. The end match must be
                // a different point, so a closed curve, whose start and end are equal, needs two
                // distinct children at that position.
                var startPoint = sketchCurve.GetChildren<ISegmentPoint>().FirstOrDefault(p => p.Point.Equals(sketchCurve.StartPoint));
                var endPoint = sketchCurve.GetChildren<ISegmentPoint>().FirstOrDefault(p => p != startPoint && p.Point.Equals(sketchCurve.EndPoint));

                // When either end point is missing, no constraint is proposed, but the curve is
                // still deleted below.
                if (startPoint != null && endPoint != null)
                {
                    DCMPointType startType = DCMPointType.Unknown;
                    DCMPointType endType = DCMPointType.Unknown;
                    // For point curves the point types come from the kind of proxy, and no
                    // constraints are gathered afterwards. Other curves take their point types
                    // from the trimmed curve's type.
                    if (isPointOnPointCurve)
                    {
                        if (proxy is SketchLineProxy)
                        {
                            startType = DCMPointType.LineStart;
                            endType = DCMPointType.LineEnd;
                        }
                        else if (proxy is SketchCircleProxy)
                        {
                            startType = DCMPointType.CircleStart;
                            endType = DCMPointType.CircleEnd;
                        }
                        else if (proxy is SketchEllipseProxy)
                        {
                            startType = DCMPointType.EllipseStart;
                            endType = DCMPointType.EllipseEnd;
                        }
                        else if (proxy is SketchSplineProxy)
                        {
                            startType = DCMPointType.SplineFitStart;
                            endType = DCMPointType.SplineFitEnd;
                        }
                    }
                    else
                    {
                        // Curve types other than these four leave both point types at Unknown.
                        CurveType type = sketchCurve.TrimmedCurve.GetCurveType();

                        switch (type)
                        {
                            case CurveType.Line:
                                startType = DCMPointType.LineStart;
                                endType = DCMPointType.LineEnd;
                                break;
                            case CurveType.Circle:
                                startType = DCMPointType.CircleStart;
                                endType = DCMPointType.CircleEnd;
                                break;
                            case CurveType.Ellipse:
                                startType = DCMPointType.EllipseStart;
                                endType = DCMPointType.EllipseEnd;
                                break;
                            case CurveType.Spline:
                                startType = DCMPointType.SplineFitStart;
                                endType = DCMPointType.SplineFitEnd;
                                break;
                        }

                        IList<ISketchConstraintProxy> startPointConstraints = new List<ISketchConstraintProxy>();
                        IList<ISketchConstraintProxy> endPointConstraints = new List<ISketchConstraintProxy>();
                        startPointConstraints = DCMConstraintHelper.GetSketchConstraints(datum, startPoint, startType);
                        endPointConstraints = DCMConstraintHelper.GetSketchConstraints(datum, endPoint, endType);
                        foreach (var constraint in startPointConstraints)
                        {
                            // Only coincident constraints with exactly two point selections count.
                            // From each one, the point on the other curve is kept.
                            if (constraint.ConstraintType == ConstraintType.constraintCoincident)
                            {
                                // skip the constraint if it is on one dimension or has more then 2 selections. 
                                if (constraint.DimensionSelections.Count(p => p.CurvePoint != null) == 2)
                                {
                                    constraintStartPoints.Add(constraint.DimensionSelections.First(p => !p.CurveEval.Equals(sketchCurve)).CurvePoint);
                                }
                            }
                        }

                        foreach (var constraint in endPointConstraints)
                        {
                            if (constraint.ConstraintType == ConstraintType.constraintCoincident)
                            {
                                if (constraint.DimensionSelections.Count(p => p.CurvePoint != null) == 2)
                                {
                                    constraintEndPoints.Add(constraint.DimensionSelections.First(p => !p.CurveEval.Equals(sketchCurve)).CurvePoint);
                                }
                            }
                        }
                        // A proposal is rejected if any start partner equals an end partner, or if
                        // any start and end pair is already coincident. Any such hit ends both
                        // loops. For example, with start partners {A} and end partners {B},
                        // nothing is made if A equals B or A and B are already coincident;
                        // otherwise A and B are made coincident.
                        bool conformKeyValid = true;
                        for (int i = 0; i < constraintStartPoints.Count; i++)
                        {
                            for (int j = 0; j < constraintEndPoints.Count; j++)
                            {
                                List<SketchSelection> potentialConstraint = new List<SketchSelection> { new SketchSelection(datum, constraintStartPoints[i]), new SketchSelection(datum, constraintEndPoints[j]) };
                                if (constraintStartPoints[i].Equals(constraintEndPoints[j]) ||  DCMConstraintHelper.DoesConstraintExist(potentialConstraint, ConstraintType.constraintCoincident))
                                {
                                    conformKeyValid = false;
                                    break;
                                }
                            }
                            if (!conformKeyValid)
                            {
                                break;
                            }
                        }

                        // Only the first partner at each end is used for the new constraint.
                        if (conformKeyValid && constraintStartPoints.Count > 0 && constraintEndPoints.Count > 0)
                        {
                            DCMConstraintCreationData conformalConstraintData = DCMConstraintCreationData.Create(new List<SketchSelection>
                            {
                                new SketchSelection(datum, constraintStartPoints[0]),
                                new SketchSelection(datum, constraintEndPoints[0])
                            }, ConstraintType.constraintCoincident, null, true, false);
                            constraintsToMake.Add(conformalConstraintData);
                        }
                    }
                }
            }

            // Deletion happens only after the constraint queries above, which still need the curve
            // to exist.
            foreach (var removedCurve in removedCurves)
            {
                ((IEvaluation)removedCurve).Delete();
            }

            // The caller uses a non-empty result to clear its cache and restart the scan.
            return removedCurves;
        }
    }
}
