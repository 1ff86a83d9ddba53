/*
 * Builds the weld wires of a fillet weld from its trimmed curves, and offers lookups for the weld
 * aspect of a nominal body. With recompute set, GetFilletWeldGeometry walks the curves in input
 * order and puts each one into the current group if it lies on that group's base curve. A
 * collinear line, a coincident circle, or a spline that simplifies to one of these counts as lying
 * on it; anything else starts a new group. Each group with several members is then rebuilt as
 * sorted intervals on its base curve, and every group becomes one WeldWire. Without recompute,
 * every curve becomes its own wire.
 */
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;
using System;
using System.Collections.Generic;

namespace OblaLio
{
    public class FilletWeldHelper
    {
        public static IWeldGeometry GetFilletWeldGeometry(FilletWeldData data, bool recompute, BuildVersion.MajorReleaseVersions createdInVersion)
        {
            // A null or empty curve list yields no geometry at all rather than an empty
            // FilletWeldGeometry.
            if (data.Curves == null || data.Curves.Count <= 0)
                return null;

            if (recompute)
            {
                List<List<ITrimmedCurve>> curveGroups = new List<List<ITrimmedCurve>>();
                // Holds the base curve of the group being filled. It is reassigned only when a new
                // group starts, so every later curve is compared with the group's first curve, not
                // with its direct neighbour.
                ICurve lastCurve = null;
                foreach (ITrimmedCurve curve in data.Curves)
                {
                    if (lastCurve == null)
                    {
                        lastCurve = curve.Curve;
                        curveGroups.Add(new List<ITrimmedCurve>());
                        curveGroups.GetLastMember().Add(curve);
                        continue;
                    }
                    else
                    {
                        // Direct comparison needs both curves to have the same runtime type. A
                        // circle after a line skips both branches and, not being a spline, reaches
                        // the fallback below and opens a new group.
                        if (lastCurve.GetType() == curve.Curve.GetType())
                        {
                            if (lastCurve is ILine)
                            {
                                ICurveEvaluation startEv = lastCurve.ProjectPoint(curve.StartPoint);
                                ICurveEvaluation endEv = lastCurve.ProjectPoint(curve.EndPoint);
                                // Both endpoints must project onto the base line within
                                // LengthAccuracy, and the tangent must be parallel to it.
                                if (Point3D.GetDistanceOfTwoPoints(startEv.Point, curve.StartPoint) < Accuracy.LengthAccuracy &&
                                    Point3D.GetDistanceOfTwoPoints(endEv.Point, curve.EndPoint) < Accuracy.LengthAccuracy &&
                                    startEv.Tangent.IsParallelTo((lastCurve as ILine).Direction))
                                {
                                    // The segment is re-expressed as the interval between its
                                    // projected params on the base line, so all members share one
                                    // underlying curve, as the second pass assumes.
                                    ITrimmedCurve newTrimCurve = TrimmedCurve.Create(lastCurve, new Interval(startEv.Param, endEv.Param));
                                    curveGroups.GetLastMember().Add(newTrimCurve);
                                    continue;
                                }
                                else
                                {
                                    lastCurve = curve.Curve;
                                    curveGroups.Add(new List<ITrimmedCurve>());
                                    curveGroups.GetLastMember().Add(curve);
                                    continue;
                                }
                            }
                            else if (lastCurve is ICircle)
                            {
                                ICircle a = lastCurve as ICircle;
                                ICircle b = curve.Curve as ICircle;
                                ICurveEvaluation eva1 = lastCurve.ProjectPoint(curve.StartPoint);
                                ICurveEvaluation eva2 = lastCurve.ProjectPoint(curve.EndPoint);
                                ICurveEvaluation eva3 = lastCurve.ProjectPoint(curve.MidPoint);
                                // Circles join when origin and radius agree within LengthAccuracy
                                // and the axes are parallel. Unlike the line case, the member
                                // keeps its own circle object; the second pass projects its
                                // endpoints onto the base circle.
                                if (Point3D.GetDistanceOfTwoPoints(a.Origin, b.Origin) < Accuracy.LengthAccuracy &&
                                    Math.Abs(a.Radius - b.Radius) < Accuracy.LengthAccuracy &&
                                    a.Axis.Direction.IsParallelTo(b.Axis.Direction))
                                {
                                    curveGroups.GetLastMember().Add(curve);
                                    continue;
                                }
                                else
                                {
                                    lastCurve = curve.Curve;
                                    curveGroups.Add(new List<ITrimmedCurve>());
                                    curveGroups.GetLastMember().Add(curve);
                                    continue;
                                }
                            }
                        }

                        if (lastCurve is ILine && curve.Curve is ISpline)
                        {
                            // If the spline does not simplify to a line, the null result skips
                            // this block and the curve reaches the fallback that opens a new
                            // group.
                            ILine line = CurveSimplifyHelper.SimplifyCurveToLine(curve.Curve);
                            if (line != null)
                            {
                                ICurveEvaluation startEv = lastCurve.ProjectPoint(line.Origin);
                                // The simplified line must start on the base line and run parallel
                                // to it. The interval then comes from projecting the spline's own
                                // endpoints, not the simplified line's.
                                if (Point3D.GetDistanceOfTwoPoints(startEv.Point, line.Origin) < Accuracy.LengthAccuracy &&
                                    line.Direction.IsParallelTo((lastCurve as ILine).Direction))
                                {
                                    double startParam = lastCurve.ProjectPoint(curve.StartPoint).Param;
                                    double endParam = lastCurve.ProjectPoint(curve.EndPoint).Param;
                                    ITrimmedCurve newTrimCurve = TrimmedCurve.Create(lastCurve, new Interval(startParam, endParam));
                                    curveGroups.GetLastMember().Add(newTrimCurve);
                                    continue;
                                }
                                else
                                {
                                    lastCurve = curve.Curve;
                                    curveGroups.Add(new List<ITrimmedCurve>());
                                    curveGroups.GetLastMember().Add(curve);
                                    continue;
                                }
                            }
                        }
                        else if (lastCurve is ICircle && curve.Curve is ISpline)
                        {
                            ICircle a = lastCurve as ICircle;
                            // Joins only if simplification gives a circle coincident with the
                            // base. The simplified curve, not the spline, is then stored in the
                            // group.
                            var trimCurve = CurveSimplifyHelper.SimplifyCurve(curve);
                            if (trimCurve != null && lastCurve.GetType() == trimCurve.Curve.GetType())
                            {
                                if (Point3D.GetDistanceOfTwoPoints((trimCurve.Curve as ICircle).Origin, a.Origin) < Accuracy.LengthAccuracy &&
                                    Math.Abs((trimCurve.Curve as ICircle).Radius - a.Radius) < Accuracy.LengthAccuracy &&
                                    (trimCurve.Curve as ICircle).Axis.Direction.IsParallelTo(a.Axis.Direction))
                                {
                                    curveGroups.GetLastMember().Add(trimCurve);
                                    continue;
                                }
                                else
                                {
                                    lastCurve = curve.Curve;
                                    curveGroups.Add(new List<ITrimmedCurve>());
                                    curveGroups.GetLastMember().Add(curve);
                                    continue;
                                }
                            }
                        }
                        // Fallback for every pairing not merged above, such as two splines, a
                        // circle after a line, or a spline that did not simplify. The curve
                        // becomes the base of a new group.
                        lastCurve = curve.Curve;
                        curveGroups.Add(new List<ITrimmedCurve>());
                        curveGroups.GetLastMember().Add(curve);
                    }
                }

                List<WeldWire> weldWires = new List<WeldWire>();
                foreach (List<ITrimmedCurve> cGroup in curveGroups)
                {
                    // A single-curve group is passed through untouched, so an unmerged spline
                    // keeps its original form.
                    if (cGroup.Count == 1)
                    {
                        weldWires.Add(new WeldWire(cGroup));
                    }
                    else
                    {
                        // The entries are parameters on the group's base curve; once sorted they
                        // give the endpoints in order along that curve. Coinciding parameters are
                        // all kept.
                        List<double> dicOrdered = new List<double>();
                        // Reset so that the first member's curve becomes the base curve for
                        // projecting every member of this group.
                        lastCurve = null;
                        foreach (ITrimmedCurve curve in cGroup)
                        {
                            if (lastCurve == null)
                                lastCurve = curve.Curve;
                            // For line groups these params equal the intervals built above. For
                            // circle groups they map each coincident circle onto the base circle's
                            // parametrisation.
                            var startEva = lastCurve.ProjectPoint(curve.StartPoint);
                            var endEva = lastCurve.ProjectPoint(curve.EndPoint);
                            dicOrdered.Add(startEva.Param);
                            dicOrdered.Add(endEva.Param);
                        }
                        dicOrdered.Sort();
                        List<ITrimmedCurve> trimmedCurves = new List<ITrimmedCurve>();
                        // Sorted endpoints are paired as (start, end) intervals: with params
                        // 0,2,2,5 the pairs are [0,2] and [2,5]. Every curve adds two entries,
                        // so the count is always even.
                        for (int i = 0; i < dicOrdered.Count; i += 2)
                        {
                            double startP = dicOrdered[i];
                            double endP = dicOrdered[i + 1];
                            // Every rebuilt interval lies on the group's base curve, so the wire
                            // consists of pieces of one curve.
                            var trimmedCurve = TrimmedCurve.Create(lastCurve, new Interval(startP, endP));
                            trimmedCurves.Add(trimmedCurve);
                        }

                        weldWires.Add(new WeldWire(trimmedCurves));
                    }
                }
                return new FilletWeldGeometry(weldWires);
            }
            else
            {
                List<WeldWire> weldWires = new List<WeldWire>();
                foreach (ITrimmedCurve curve in data.Curves)
                {
                    // Each curve is kept as given, in input order, one per wire, with no grouping
                    // or simplification.
                    List<ITrimmedCurve> wireCurves = new FastIndexList<ITrimmedCurve>();
                    wireCurves.Add(curve);

                    weldWires.Add(new WeldWire(wireCurves));
                }
                return new FilletWeldGeometry(weldWires);
            }
        }

        /// <summary>
        /// Only a FilletWeld receives newData. Any other weld type is left unchanged, and no error
        /// is raised.
        /// </summary>
        public static void UpdateAndBackup(IWeldObject weld, AWeldData newData)
        {
            if(weld is FilletWeld)
            {
                (weld as FilletWeld).UpdateParams(newData);
            }
        }
    }

    public static class WeldBodyHelper
    {
        /// <summary>
        /// True only when exactly one IWeldBodyAspect child exists. A null body, no aspect, or
        /// several aspects all give false.
        /// </summary>
        public static bool IsWeldBody(this INominalBody nomBody)
        {
            if (nomBody == null)
                return false;
            if (nomBody.GetChildren<IWeldBodyAspect>().Count != 1)
                return false;
            return true;
        }

        public static
            bool TryGetWeldAspect(this INominalBody nomBody, out IWeldBodyAspect enclosureAspect)
        {
            // A null body reports failure through TryGetHelper.Failed instead of calling
            // GetChildren on null.
            if (nomBody == null)
                return TryGetHelper.Failed(out enclosureAspect);
            // Uses the same child list that IsWeldBody counts, and leaves the single-member check
            // to TryGetSingleMember.
            return (nomBody.GetChildren<IWeldBodyAspect>()).TryGetSingleMember(out enclosureAspect);
        }
    }
}
