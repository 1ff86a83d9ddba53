using System;
using System.Collections.Generic;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.Sketch;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Builds the commands that pull curve end points (the pull tool's curve extend and the
    /// PullCurvePoint script): each pulled point is an end of its sketch curve, given with the
    /// trimmed curve and end parameter it had when the pull started. A pull by a distance moves the
    /// end along the curve by that length (outward for a positive distance, inward for a negative
    /// one, the other way when reversed); a linear pull leaves the curve as it is and adds the
    /// straight tangent line from its end. A pull up to a target extends or trims the end up to it.
    /// </summary>
    public static class ExtendCurvePullerHelper
    {
        /// <summary>
        /// The straight line tangent to the curve at its start or end, from that end over the length
        /// (a negative length runs against the curve's sense, so that at the start it runs outward);
        /// reverse turns the line's sense.
        /// </summary>
        public static ITrimmedCurve SimpleLinearExtendCurve(ITrimmedCurve curve, bool isStart, double length, bool reverse)
        {
            if (curve == null || Accuracy.LengthIsZero(length))
                return null;
            double param = isStart ? curve.Interval.Start : curve.Interval.End;
            ICurveEvaluation end = curve.Curve.Evaluate(param);
            Direction tangent = reverse ? -end.Tangent : end.Tangent;
            if (tangent.IsZero)
                return null;
            return TrimmedCurve.Create(new Line(end.Point, tangent), new Interval(Math.Min(0, length), Math.Max(0, length)));
        }

        /// <summary>
        /// The command that pulls the curve ends by the distance; type is the sketch command type
        /// recorded (Extend when null); linearExtendedPoint is where a linear pull of a single point
        /// ends (the pull handle's place). Null when no curve changes.
        /// </summary>
        public static ICommand BuildExtendCurvePullerCommand(IDictionary<ICurvePoint, Pair<ITrimmedCurve, double>> points, double distance, bool linear, bool isReverse,
            IInteractionWindow window, IInteractionContext context, string name, SketchCommandType? type, Point3D? linearExtendedPoint)
        {
            if (points == null || window == null || context == null)
                return null;
            double length = isReverse ? -distance : distance;
            var table = new ModifiedCurveTable();
            var newCurves = new Dictionary<ISketchCurve, ITrimmedCurve>();
            var lines = new List<KeyValuePair<ISketchCurve, ITrimmedCurve>>();
            foreach (KeyValuePair<ICurvePoint, Pair<ITrimmedCurve, double>> point in points)
            {
                ISketchCurve sketchCurve = point.Key == null ? null : point.Key.GetParent<ISketchCurve>();
                ITrimmedCurve original = point.Value.First;
                if (sketchCurve == null || sketchCurve.IsDeleted || original == null)
                    continue;
                bool isStart = IsStart(original, point.Value.Second);
                if (linear)
                {
                    ITrimmedCurve line;
                    Point3D endPoint = isStart ? original.StartPoint : original.EndPoint;
                    if (linearExtendedPoint.HasValue && points.Count == 1 && !Accuracy.LengthIsZero((linearExtendedPoint.Value - endPoint).Magnitude))
                    {
                        Vector span = linearExtendedPoint.Value - endPoint;
                        line = TrimmedCurve.Create(new Line(endPoint, span.Direction), new Interval(0, span.Magnitude));
                    }
                    else
                    {
                        line = SimpleLinearExtendCurve(original, isStart, isStart ? -length : length, false);
                    }
                    if (line != null)
                        lines.Add(new KeyValuePair<ISketchCurve, ITrimmedCurve>(sketchCurve, line));
                    continue;
                }

                ITrimmedCurve current;
                if (!newCurves.TryGetValue(sketchCurve, out current))
                    current = original;
                double newParam;
                if (!current.Curve.TryGetLengthParam(point.Value.Second, isStart ? -length : length, out newParam))
                    continue;
                Interval interval = isStart ? new Interval(newParam, current.Interval.End) : new Interval(current.Interval.Start, newParam);
                // An end pulled past the other end leaves no curve: nothing changes.
                if (interval.Start >= interval.End)
                    continue;
                newCurves[sketchCurve] = TrimmedCurve.Create(current.Curve, interval);
            }

            foreach (KeyValuePair<ISketchCurve, ITrimmedCurve> pair in newCurves)
                table.Add(pair.Key, pair.Value);
            foreach (KeyValuePair<ISketchCurve, ITrimmedCurve> pair in lines)
            {
                // The curve stays and the tangent line is added beside it.
                if (!table.ContainsKey(pair.Key))
                    table.Add(pair.Key, pair.Key.TrimmedCurve);
                table.Add(pair.Key, pair.Value);
            }
            if (table.IsEmpty)
                return null;
            return SketchCurveModificationCommand.GetModificationCommand(context, table, window.RootContext, name, type ?? SketchCommandType.Extend);
        }

        /// <summary>
        /// The command that extends (or trims) the curve ends up to the target; null when no end
        /// reaches it.
        /// </summary>
        public static ICommand BuildPullUpTo(IDictionary<ICurvePoint, Pair<ITrimmedCurve, double>> points, IEvaluation target, IInteractionWindow window,
            IInteractionContext context, string name, SketchCommandType type)
        {
            if (points == null || target == null || target.IsDeleted || window == null || context == null)
                return null;
            IHasGeometry targetGeometry = NominalHelper.GetHasGeometry<IGeometry>(target);
            var newCurves = new Dictionary<ISketchCurve, ITrimmedCurve>();
            foreach (KeyValuePair<ICurvePoint, Pair<ITrimmedCurve, double>> point in points)
            {
                ISketchCurve sketchCurve = point.Key == null ? null : point.Key.GetParent<ISketchCurve>();
                ITrimmedCurve original = point.Value.First;
                if (sketchCurve == null || sketchCurve.IsDeleted || original == null)
                    continue;
                bool isStart = IsStart(original, point.Value.Second);
                ITrimmedCurve current;
                if (!newCurves.TryGetValue(sketchCurve, out current))
                    current = original;
                ITrimmedCurve extended = TrimCurveUpToHelper.ExtendCurvePointUpTo(current, isStart, targetGeometry);
                if (extended != null)
                    newCurves[sketchCurve] = extended;
            }
            if (newCurves.Count == 0)
                return null;
            var table = new ModifiedCurveTable();
            foreach (KeyValuePair<ISketchCurve, ITrimmedCurve> pair in newCurves)
                table.Add(pair.Key, pair.Value);
            return SketchCurveModificationCommand.GetModificationCommand(context, table, window.RootContext, name, type);
        }

        /// <summary>Whether the end parameter is the curve's start (the nearer end of its interval).</summary>
        private static bool IsStart(ITrimmedCurve curve, double param)
        {
            return Math.Abs(param - curve.Interval.Start) <= Math.Abs(param - curve.Interval.End);
        }
    }
}
