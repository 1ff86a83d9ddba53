using System.Collections.Generic;
using System.Linq;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Sketch;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Finds where beams meet other beams along their paths, and gathers what the fix of the beam splits
    /// (<see cref="FixSplitBeamsCommand"/>) changes: the sketch curves of the target beams and, per target
    /// beam, the path parameters to split at (inside the path), to extend to and split at (just beyond an
    /// end), and the ends that already meet another beam.
    /// </summary>
    public static class SplitBeamsHelper
    {
        /// <summary>
        /// Every place where a beam's path meets another beam's path. A meeting inside the target's path is
        /// <see cref="ParamInOutType.In"/>; at the target's end, <see cref="ParamInOutType.Meet"/> (left out
        /// when ignoreEndCases and the other beam's end is there too); beyond the target's end by no more than
        /// tolerancePercent of its length, <see cref="ParamInOutType.Out"/>. Points closer than
        /// tolerancePercent of the target's length to one already found on it count as the same.
        /// Only the targetBeams are split (null: every beam).
        /// </summary>
        public static ICollection<BeamIntersection> FindBeamIntersections(IBeam[] beams, double tolerancePercent, bool ignoreEndCases, ICollection<IBeam> targetBeams = null)
        {
            var result = new List<BeamIntersection>();
            var paths = new Dictionary<IBeam, ITrimmedCurve>();
            foreach (IBeam beam in beams)
            {
                ITrimmedCurve path;
                if (beam != null && !paths.ContainsKey(beam) && beam.TryGetPath(out path) && path != null)
                    paths.Add(beam, path);
            }

            double accuracy = Accuracy.LengthAccuracy;
            foreach (KeyValuePair<IBeam, ITrimmedCurve> target in paths)
            {
                if (targetBeams != null && !targetBeams.Contains(target.Key))
                    continue;
                ITrimmedCurve targetPath = target.Value;
                double similar = tolerancePercent * targetPath.Length;
                var found = new List<Point3D>();
                foreach (KeyValuePair<IBeam, ITrimmedCurve> tool in paths)
                {
                    if (tool.Key == target.Key)
                        continue;
                    ITrimmedCurve toolPath = tool.Value;
                    foreach (ICurveCurveIntPoint intPoint in targetPath.IntersectCurves(toolPath))
                    {
                        Point3D position = intPoint.First.Point;
                        double toolParam = intPoint.Second.Param;
                        if (toolParam < toolPath.Interval.Start - accuracy || toolParam > toolPath.Interval.End + accuracy)
                            continue;

                        double toTargetEnd = System.Math.Min((position - targetPath.StartPoint).Magnitude, (position - targetPath.EndPoint).Magnitude);
                        double toToolEnd = System.Math.Min((position - toolPath.StartPoint).Magnitude, (position - toolPath.EndPoint).Magnitude);
                        double param = intPoint.First.Param;
                        ParamInOutType type;
                        if (toTargetEnd <= accuracy)
                        {
                            if (ignoreEndCases && toToolEnd <= accuracy)
                                continue;
                            type = ParamInOutType.Meet;
                        }
                        else if (param > targetPath.Interval.Start && param < targetPath.Interval.End)
                            type = ParamInOutType.In;
                        else if (toTargetEnd <= similar)
                            type = ParamInOutType.Out;
                        else
                            continue;

                        if (found.Any(p => (p - position).Magnitude <= System.Math.Max(similar, accuracy)))
                            continue;
                        found.Add(position);
                        result.Add(new BeamIntersection(target.Key, tool.Key, targetPath, position, new SelectionPoint(target.Key, position), type));
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// What the fix of the given intersections changes: the sketch curve of each target beam, the
        /// parameters inside a target's path to split it at (splitNoMerge), those beyond its ends that it is
        /// extended to and split at (splitWithMerge), and the parameters of its ends that meet another beam
        /// (noSplitJustMerges, from meetEndParameters), whose curves go in unchanged so that their ends are
        /// joined to the new split points.
        /// </summary>
        public static void CollectingBeamSplitInformaiton(IList<IHasBeamIntersection> intersections, IMultiValueDictionary<SelectionPoint, double> meetEndParameters,
            out IDictionary<IBeam, ISketchCurve> curvesToAdd, out IMultiValueDictionary<SelectionPoint, double> splitNoMerge,
            out IMultiValueDictionary<SelectionPoint, double> splitWithMerge, out IMultiValueDictionary<SelectionPoint, double> noSplitJustMerges)
        {
            CollectingBeamSplitInformaiton(intersections.Where(i => i != null && i.Intersection != null).Select(i => i.Intersection), meetEndParameters,
                out curvesToAdd, out splitNoMerge, out splitWithMerge, out noSplitJustMerges);
        }

        internal static void CollectingBeamSplitInformaiton(IEnumerable<BeamIntersection> intersections, IMultiValueDictionary<SelectionPoint, double> meetEndParameters,
            out IDictionary<IBeam, ISketchCurve> curvesToAdd, out IMultiValueDictionary<SelectionPoint, double> splitNoMerge,
            out IMultiValueDictionary<SelectionPoint, double> splitWithMerge, out IMultiValueDictionary<SelectionPoint, double> noSplitJustMerges)
        {
            curvesToAdd = new Dictionary<IBeam, ISketchCurve>();
            splitNoMerge = new MultiValueDictionary<SelectionPoint, double>();
            splitWithMerge = new MultiValueDictionary<SelectionPoint, double>();
            noSplitJustMerges = new MultiValueDictionary<SelectionPoint, double>();

            foreach (BeamIntersection intersection in intersections)
            {
                ISketchCurve curve = GetSketchCurve(intersection.TargetBeam);
                if (curve == null)
                    continue;
                curvesToAdd[intersection.TargetBeam] = curve;
                var key = new SelectionPoint(intersection.TargetBeam);
                double param = intersection.Path.ProjectPointToCurve(intersection.Position).Param;
                if (intersection.InOutType == ParamInOutType.In)
                    splitNoMerge.Add(key, param);
                else if (intersection.InOutType == ParamInOutType.Out)
                    splitWithMerge.Add(key, param);
                else if (intersection.InOutType == ParamInOutType.Meet)
                    noSplitJustMerges.Add(key, param);
            }

            if (meetEndParameters == null)
                return;
            foreach (SelectionPoint key in meetEndParameters.Keys)
            {
                IBeam beam = key.Target as IBeam;
                ISketchCurve curve = GetSketchCurve(beam);
                if (curve == null)
                    continue;
                curvesToAdd[beam] = curve;
                noSplitJustMerges.AddRange(new SelectionPoint(beam), meetEndParameters.GetValues(key));
            }
        }

        /// <summary>The sketch curve a beam's path comes from (null when it has none).</summary>
        private static ISketchCurve GetSketchCurve(IBeam beam)
        {
            ISegment segment;
            if (beam == null || !BeamReferenceHelper.TryGetSegmentFromBeam(beam, out segment))
                return null;
            return segment as ISketchCurve;
        }
    }
}
