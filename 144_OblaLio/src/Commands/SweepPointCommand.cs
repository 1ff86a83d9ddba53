using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Geometry;
using OblaLio.Sketch;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Pulls points into curves, as the pull tool does with selected points: each point is swept
    /// along a trajectory and the curve it draws is added to the sketch (a new sketch curve per
    /// point). The trajectory is a line along a direction (extrude, by a distance or up to a
    /// target), an arc about an axis (revolve), a helix about an axis, or the trajectory curves
    /// picked (sweep; the point is swept along the first of them from where it lies on it).
    /// Backwards sweeps the other way, both sides sweeps both ways from the point. Snap to end
    /// points of trajectory puts a curve end that comes within the length tolerance of an end of
    /// the trajectory exactly on it. The TryCreate forms give null when no point can be swept.
    /// </summary>
    public class SweepPointCommand : SketchCurveModificationCommand
    {
        private readonly IDictionary<IEvaluation, Point3D> points;
        private readonly Func<Point3D, bool, ITrimmedCurve> sweep;

        private SweepPointCommand(IRootContext context, string name, SketchCommandType type, IDictionary<IEvaluation, Point3D> points,
            Func<Point3D, bool, ITrimmedCurve> sweep, bool isDesigner, bool snapToEndPointsOfTrajectory)
            : base(context, name, type, false, new ModifiedCurveTable())
        {
            this.points = points;
            this.sweep = sweep;
            IsDesigner = isDesigner;
            SnapToEndPointsOfTrajectory = snapToEndPointsOfTrajectory;
        }

        /// <summary>Whether a curve end near an end of the trajectory is put on it.</summary>
        public bool SnapToEndPointsOfTrajectory { get; set; }

        /// <summary>Whether the sweep was asked for as a design sweep (kept for the record).</summary>
        public bool IsDesigner { get; private set; }

        /// <summary>The distance the pull was dragged, with its sign (kept for the record).</summary>
        public double PulledDistance { get; private set; }

        /// <summary>The points swept and where they are.</summary>
        public IDictionary<IEvaluation, Point3D> Points
        {
            get { return points; }
        }

        /// <summary>The sketch curves the sweep made, once it has run.</summary>
        public ICollection<ISketchCurve> CreatedCurves
        {
            get { return ChangedOrCreatedCurves; }
        }

        public override void Prepare()
        {
            CurveTable.Clear();
            foreach (ITrimmedCurve curve in GetCurves(points, sweep, SnapToEndPointsOfTrajectory))
                CurveTable.Add(null, curve);
            base.Prepare();
        }

        /// <summary>
        /// Extrudes the points along the direction up to the target (the tool's up-to pull): a
        /// line from each point, extended until it meets the target.
        /// </summary>
        public static SweepPointCommand TryCreate(IInteractionWindow window, IDictionary<IEvaluation, Point3D> points, Direction direction, IEvaluation target,
            bool backwards, bool isDesigner, bool snapToEndPointsOfTrajectory, bool bothSides)
        {
            if (target == null || target.IsDeleted || direction.IsZero)
                return null;
            Direction dir = backwards ? -direction : direction;
            IHasGeometry targetGeometry = NominalHelper.GetHasGeometry<IGeometry>(target);
            // Both sides has no meaning up to a target: the line runs from the point to the target.
            Func<Point3D, bool, ITrimmedCurve> sweep = (point, snap) =>
            {
                // A tiny line stands in for the point so that it can be extended up to the target.
                ITrimmedCurve seed = new TrimmedCurve(new Line(point, dir), new Interval(0, 2 * Accuracy.LengthAccuracy));
                return TrimCurveUpToHelper.ExtendCurvePointUpTo(seed, false, targetGeometry);
            };
            return Create(window, "Extrude Points Up To", SketchCommandType.Line, points, sweep, isDesigner, snapToEndPointsOfTrajectory);
        }

        /// <summary>
        /// Extrudes the points along the direction by the distance (the pull tool's pull of points):
        /// pulledDistance is the distance dragged, with its sign (the direction already carries it).
        /// </summary>
        public static SweepPointCommand TryCreate(IInteractionWindow window, IDictionary<IEvaluation, Point3D> points, Point3D origin, Direction direction, double distance,
            bool backwards, bool isDesigner, bool snapToEndPointsOfTrajectory, double pulledDistance)
        {
            SweepPointCommand command = TryCreate(window, points, origin, direction, distance, backwards, isDesigner, snapToEndPointsOfTrajectory, false);
            if (command != null)
                command.PulledDistance = pulledDistance;
            return command;
        }

        /// <summary>
        /// Extrudes the points along the direction by the distance; the trajectory is the line from
        /// the origin along the direction, moved to each point.
        /// </summary>
        public static SweepPointCommand TryCreate(IInteractionWindow window, IDictionary<IEvaluation, Point3D> points, Point3D origin, Direction direction, double distance,
            bool backwards, bool isDesigner, bool snapToEndPointsOfTrajectory, bool bothSides)
        {
            if (Accuracy.LengthIsZero(distance) || direction.IsZero)
                return null;
            double length = backwards ? -distance : distance;
            ITrimmedCurve trajectory = TrimmedCurve.Create(new Line(origin, direction), bothSides ? new Interval(-Math.Abs(length), Math.Abs(length)) : Span(0, length));
            Func<Point3D, bool, ITrimmedCurve> sweep = (point, snap) => SweepAlong(trajectory, point, length, bothSides, snap);
            SweepPointCommand command = Create(window, "Extrude Points", SketchCommandType.Line, points, sweep, isDesigner, snapToEndPointsOfTrajectory);
            if (command != null)
                command.PulledDistance = distance;
            return command;
        }

        /// <summary>
        /// Revolves the points about the axis by the angle (radians): an arc about the axis from each
        /// point. A point on the axis gives no arc.
        /// </summary>
        public static SweepPointCommand TryCreate(IInteractionWindow window, IDictionary<IEvaluation, Point3D> points, ILine axis, double angle,
            bool backwards, bool isDesigner, bool snapToEndPointsOfTrajectory = true, bool bothSides = false)
        {
            if (axis == null || Accuracy.AngleIsZero(angle))
                return null;
            double sweepAngle = backwards ? -angle : angle;
            Func<Point3D, bool, ITrimmedCurve> sweep = (point, snap) =>
            {
                Point3D foot = Line.ProjectPoint(axis.Origin, axis.Direction, point);
                Vector radial = point - foot;
                if (Accuracy.LengthIsZero(radial.Magnitude))
                    return null;
                Direction dirX = radial.Direction;
                Direction dirY = Direction.Cross(axis.Direction, dirX);
                ICircle circle = new Circle(foot, dirX, dirY, radial.Magnitude);
                Interval interval = bothSides ? new Interval(-Math.Abs(sweepAngle), Math.Abs(sweepAngle)) : Span(0, sweepAngle);
                return TrimmedCurve.Create(circle, interval);
            };
            return Create(window, "Revolve Points", SketchCommandType.Arc, points, sweep, isDesigner, snapToEndPointsOfTrajectory);
        }

        /// <summary>
        /// Sweeps the point along a helix about the axis (the helix pull): height along the axis,
        /// pitch, taper angle and hand as the helix handle gives them; symmetric (or both sides) runs
        /// the helix both ways along the axis, backwards the other way.
        /// </summary>
        public static SweepPointCommand TryCreate(IInteractionWindow window, IEvaluation point, ILine axis, double height, double pitch, double taperAngle,
            bool rightHanded, bool symmetric, bool backwards, bool isDesigner, bool bothSides)
        {
            Point3D? position = GetPosition(point);
            if (axis == null || position == null)
                return null;
            double helixHeight = backwards ? -height : height;
            Func<Point3D, bool, ITrimmedCurve> sweep = (p, snap) =>
                RevolveHelixFacesCommand.GetTrajectory(p, axis, helixHeight, pitch, taperAngle, rightHanded, symmetric || bothSides);
            var points = new Dictionary<IEvaluation, Point3D> { { point, position.Value } };
            return Create(window, "Revolve Helix Point", SketchCommandType.Spline, points, sweep, isDesigner, false);
        }

        /// <summary>
        /// Sweeps the points along the trajectory curves picked (edges or sketch curves) by the
        /// distance, from where each point lies on the first of them.
        /// </summary>
        public static SweepPointCommand TryCreate(IInteractionWindow window, IDictionary<IEvaluation, Point3D> points, ICollection<IEvaluation> trajectories, double distance,
            bool backwards, bool isDesigner, bool bothSides, bool snapToEndPointsOfTrajectory = true)
        {
            if (trajectories == null || Accuracy.LengthIsZero(distance))
                return null;
            ITrimmedCurve trajectory = trajectories.Where(t => t != null && !t.IsDeleted).Select(GetTrimmedCurve).FirstOrDefault(c => c != null);
            if (trajectory == null)
                return null;
            double length = backwards ? -distance : distance;
            Func<Point3D, bool, ITrimmedCurve> sweep = (point, snap) => SweepAlong(trajectory, point, length, bothSides, snap);
            return Create(window, "Sweep Points", SketchCommandType.Other, points, sweep, isDesigner, snapToEndPointsOfTrajectory);
        }

        private static SweepPointCommand Create(IInteractionWindow window, string name, SketchCommandType type, IDictionary<IEvaluation, Point3D> points,
            Func<Point3D, bool, ITrimmedCurve> sweep, bool isDesigner, bool snapToEndPointsOfTrajectory)
        {
            IHasRootContext hasRootContext = window as IHasRootContext;
            if (hasRootContext == null || hasRootContext.RootContext == null || points == null)
                return null;
            var alivePoints = points.Where(p => p.Key != null && !p.Key.IsDeleted).ToDictionary(p => p.Key, p => p.Value);
            // Nothing is made when no point can be swept.
            if (GetCurves(alivePoints, sweep, snapToEndPointsOfTrajectory).Count == 0)
                return null;
            return new SweepPointCommand(hasRootContext.RootContext, name, type, alivePoints, sweep, isDesigner, snapToEndPointsOfTrajectory);
        }

        private static IList<ITrimmedCurve> GetCurves(IDictionary<IEvaluation, Point3D> points, Func<Point3D, bool, ITrimmedCurve> sweep, bool snap)
        {
            var curves = new List<ITrimmedCurve>();
            foreach (KeyValuePair<IEvaluation, Point3D> point in points)
            {
                if (point.Key == null || point.Key.IsDeleted)
                    continue;
                ITrimmedCurve curve = sweep(point.Value, snap);
                if (curve != null && !TrimmedCurve.IsBelowMinimumUISize(curve))
                    curves.Add(curve);
            }
            return curves;
        }

        /// <summary>
        /// The trajectory moved so that it passes through the point, trimmed from there by the
        /// length (both ways when bothSides); with snap, an end within the length tolerance of an end
        /// of the trajectory is put on it.
        /// </summary>
        private static ITrimmedCurve SweepAlong(ITrimmedCurve trajectory, Point3D point, double length, bool bothSides, bool snap)
        {
            ICurveEvaluation foot = trajectory.Curve.ProjectPoint(point);
            if (foot == null)
                return null;
            ITrimmedCurve moved = trajectory.Create(Matrix.CreateTranslation(point - foot.Point));
            ICurve curve = moved.Curve;
            double start = foot.Param;
            double forward, back = start;
            if (!curve.TryGetLengthParam(start, length, out forward))
                return null;
            if (bothSides && !curve.TryGetLengthParam(start, -length, out back))
                return null;
            Interval interval = Span(Math.Min(back, forward), Math.Max(back, forward));
            if (snap)
            {
                double first = interval.Start, last = interval.End;
                if (Accuracy.LengthIsZero(curve.GetLength(Span(first, moved.Interval.Start))))
                    first = moved.Interval.Start;
                if (Accuracy.LengthIsZero(curve.GetLength(Span(last, moved.Interval.End))))
                    last = moved.Interval.End;
                interval = new Interval(first, last);
            }
            return TrimmedCurve.Create(curve, interval);
        }

        private static Interval Span(double a, double b)
        {
            return new Interval(Math.Min(a, b), Math.Max(a, b));
        }

        private static ITrimmedCurve GetTrimmedCurve(IEvaluation eval)
        {
            ISketchCurve sketchCurve = eval as ISketchCurve;
            if (sketchCurve != null)
                return sketchCurve.TrimmedCurve;
            ITrimmedCurve curve;
            if (eval is ISegment && ((ISegment)eval).TryGetTrimmedCurve(out curve))
                return curve;
            return null;
        }

        /// <summary>Where a picked point is: a datum point's point, a curve point's point, a sketch curve's start.</summary>
        private static Point3D? GetPosition(IEvaluation eval)
        {
            if (eval == null || eval.IsDeleted)
                return null;
            IDatumPoint datumPoint = eval as IDatumPoint;
            if (datumPoint != null)
                return datumPoint.Point;
            ICurveEvaluation curvePoint = eval as ICurveEvaluation;
            if (curvePoint != null)
                return curvePoint.Point;
            ISketchCurve sketchCurve = eval as ISketchCurve;
            if (sketchCurve != null)
                return sketchCurve.TrimmedCurve.StartPoint;
            return null;
        }
    }
}
