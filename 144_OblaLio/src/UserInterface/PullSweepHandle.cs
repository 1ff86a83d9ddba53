/*
 * Drives a sweep pull handle whose drag distance comes from the cursor's screen travel rather than
 * from its track. OnMouseDown records the start point and clears the ratio and initial direction.
 * OnMouseMove, only while dragging, turns the cursor's distance from that start into a ratio of
 * half the smaller graphics dimension. Ratio clamps and signs that value, and DragValue scales it
 * by the total length of the selected sweep curves. Render and Snap both work at the trajectory
 * point reached at DragValue, and Snap's only output is the snapped flag that Render reads.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

using OblaLio.Geometry;
using OblaLio.Collections;
using OblaLio.Sketch;
using OblaLio.UserInterface.Snap;
using OblaLio.Commands;
using OblaLio.Numeric;

namespace OblaLio.UserInterface
{
    internal class PullSweepHandle : TrackTransformHandle, IMouseHandler
    {
        /// <summary>
        /// startScreenPoint is the cursor point at mouse down and dragScreenPoint the latest one
        /// while dragging; their difference gives both the drag distance and its direction.
        /// </summary>
        private Point3D startScreenPoint;
        private Point3D dragScreenPoint;
        /// <summary>
        /// relative (to the sweep object) amount being sweeped
        /// </summary>
        private double ratio;
        /// <summary>
        /// whether the last snap succeeded
        /// </summary>
        private bool snapped;
        /// <summary>
        /// whether this handle is in full pull mode
        /// </summary>
        private bool isInFullPull;

        /// <summary>
        /// whether this handle is in full pull mode
        /// </summary>
        public bool IsInFullPull
        {
            get
            {
                return isInFullPull;
            }
            set
            {
                isInFullPull = value;
            }
        }

        /// <summary>
        /// the ratio of sweep
        /// * - in direction of sweep (out), + opposite
        /// * relative to the total sweep distance;
        /// </summary>
        public double Ratio
        {
            get
            {
                // The getter writes back to the field as it clamps and signs it, so each read also
                // updates ratio. A zero ratio returns at once, which also avoids taking the
                // direction of a zero screen offset below.
                if (ratio == 0.0)
                    return 0.0;
                if (ratio < -1.0)
                    ratio = -1.0;
                else if (ratio > 1.0)
                    ratio = 1.0;

                // Dragging the same way as the first movement keeps the ratio positive. Dragging
                // back gives a negative ratio only for a single closed trajectory or for two
                // trajectories sharing a start point; otherwise the ratio collapses to 0, so on an
                // open path a backwards drag yields no sweep.
                if (Vector.Dot((dragScreenPoint - startScreenPoint).Direction, initialDirection) > 0)
                    ratio = Math.Abs(ratio);
                else
                    if (trajectories.TryGetSingleMember(out SweepTrajectory trajectory)
                        && trajectory.IsClosed || (
                        trajectories.Count == 2
                        && trajectories.GetFirstMember().StartPoint == trajectories.GetLastMember().StartPoint)
                        )
                        ratio = - Math.Abs(ratio);
                    else
                        ratio = 0.0;
                return ratio;
            }
        }

        /// <summary>
        /// the distance swept if a ratio of 1.0 were applied . in meters
        /// </summary>
        public double TotalSweepDistance
        {
            get
            {
                return totalDistance;
            }
        }

        /// <summary>
        /// the sweep distance. in meters
        /// </summary>
        public override double DragValue
        {
            get
            {
                // Example: a ratio of 0.5 with selected curves totalling 2 m gives a drag value of
                // 1 m.
                return Ratio * totalDistance;
            }
        }

        public override void OnMouseDown(MouseHandlerEventArgs eventArgs, ICursorRay cursorRay)
        {
            startScreenPoint = dragScreenPoint = cursorRay.Point;
            // Reset here so a new drag never inherits the previous ratio or reference direction.
            ratio = 0.0;
            initialDirection = Direction.Zero;
        }

        public override void OnMouseMove(MouseHandlerEventArgs eventArgs, ICursorRay cursorRay)
        {
            if (!IsDragging)
                return;

            dragScreenPoint = cursorRay.Point;
            // No movement since mouse down means no sweep; returning early also keeps the zero
            // offset from becoming initialDirection.
            if (startScreenPoint == dragScreenPoint)
            {
                ratio = 0.0;
                return;
            }

            // Only the first nonzero movement sets the reference direction; later moves are
            // compared against it in Ratio.
            if (initialDirection.IsZero)
                initialDirection = (dragScreenPoint - startScreenPoint).Direction;

            double distance = (dragScreenPoint - startScreenPoint).Magnitude;
            // Example: on an 800 by 600 graphics area the divisor is 300, so a cursor travel of
            // 150 gives 0.5 and 450 gives 1.5, which Ratio later clamps to 1.0.
            ratio = distance / (Math.Min(CurrentContext.ActiveGraphics.Width, CurrentContext.ActiveGraphics.Height) * 0.5);
        }

        private Direction initialDirection;
        /// <summary>
        /// totalDistance is taken from the secondary selection, not from the sweep curve passed to
        /// the constructor.
        /// </summary>
        private readonly double totalDistance;
        private readonly ICollection<SweepTrajectory> trajectories;
        private readonly Point3D handleLocation;

        /// <summary>
        /// The handle sits at the end of the path nearer the profile face (the path's start without
        /// a face) and its track runs from there into the path.
        /// </summary>
        public PullSweepHandle(IInteractionWindow window, INominalFace face, ITrimmedCurve sweepCurve)
            : base(window, GetHandleLocation(face, sweepCurve))
        {
            handleLocation = Location;
            // Snap and Render use the first trajectory, and Render only moves the arrow when
            // exactly one exists.
            trajectories = SweepTrajectory.ComputeAllTrajectories(new List<ITrimmedCurve> { sweepCurve });
            totalDistance = GetTotalSweepDistance();
            // The track starts at the handle and follows the curve's tangent there, reversed when
            // the handle sits at the curve's end, so it points into the path from either end.
            Direction along = sweepCurve.ProjectPoint(handleLocation).Tangent;
            if (handleLocation != sweepCurve.StartPoint)
                along = -along;
            SetTrack(TrimmedCurve.Create(new Line(handleLocation, along)));
        }

        private static Point3D GetHandleLocation(INominalFace face, ITrimmedCurve sweepCurve)
        {
            // Without a face the start point is used; otherwise the end is chosen only when
            // strictly nearer the centre of the face's bounding box, so a tie keeps the start.
            if (face == null)
                return sweepCurve.StartPoint;
            Point3D faceCenter = face.GetBoundingBox(Matrix.Identity).Center;
            return (sweepCurve.EndPoint - faceCenter).Magnitude < (sweepCurve.StartPoint - faceCenter).Magnitude
                ? sweepCurve.EndPoint
                : sweepCurve.StartPoint;
        }

        protected override SnapInstance Snap(ILine cursorRay, ref double dragValue)
        {
            snapped = false;

            if (!CurrentContext.SnapManager.IsSnapLinearEnabled)
            {
                if (trajectories.Count == 0)
                    return null;
                // The probe line sits at the point the sweep has reached along the first
                // trajectory and points along the trajectory there.
                SweepTrajectory trajectory = trajectories.GetFirstMember();
                double trajectoryValue = DragValue;
                ILine line = new Line(trajectory.Point(trajectoryValue),
                    trajectory.Tangent(trajectoryValue));
                SnapInstance snapInfo = 
                    CurrentContext.SnapManager.SnapSolid(line, null, SnapIgnoreList);
                if(snapInfo != null)
                {
                    snapped = true;

                    double snapValue = snapInfo.HitDistance;
                    // A hit farther than the current drag value plus the distance from the probe
                    // point to the snap point clears the flag again.
                    if (DragValue + (snapInfo.SnapPoint - line.Origin).Magnitude < snapValue)
                    {
                        snapped = false;
                        return null;
                    }
                }
            }
            // Returns null on every path and leaves dragValue unchanged; the snapped flag, read by
            // Render, is the only effect of this method.
            return null;
        }

        public override bool Render(IGraphics render, double pixelSize, bool highLight)
        {
            Color color = PullToolHelper.GetHandleColor(IsDragging, highLight);
            double lineLength = PullToolHelper.GetLineLength(render, pixelSize);

            Direction direction = Direction;
            Point3D start3D = Transformation * Location;
            Point3D end3D = start3D + lineLength * direction;
            if (trajectories.Count == 1)
            {
                SweepTrajectory trajectory = trajectories.GetFirstMember();
                // isFlipped records whether the handle's direction opposes the trajectory's start
                // tangent, so the arrow moved to the current sweep point keeps the same
                // orientation relative to the path.
                bool isFlipped = (Accuracy.LengthIsNegative(Vector.Dot(Direction, trajectory.Tangent(0.0))));
                double trajectoryValue = DragValue;
                start3D = trajectory.Point(trajectoryValue);
                direction = trajectory.ProjectPoint(start3D).Tangent;
                if (isFlipped)
                    direction = -direction;
                end3D = start3D + lineLength * direction;
            }

            PullToolHelper.DrawSquiggle(render, start3D, end3D, lineLength, color, IsEffectivelyLocked);

            if (!IsDragging)
                return false;

            if ( snapped )
                render.DrawSnapManager();

            // The distance shown is DragValue, the clamped ratio times the total sweep distance,
            // anchored at the untransformed handle location.
            SnapAnnotation.RenderDistance(render, Units,
                DragValue, Location);
            return false;
        }

        /// <summary>
        /// Returns the total arc length of all applicable curves.
        /// </summary>
        /// <returns>The total arc length.</returns>
        private double GetTotalSweepDistance()
        {
#pragma warning disable 444
            ICollection<INominalEdge> edges = ToolHelper.GetSelectedEdges(CurrentContext.SecondarySelection);
            ICollection<ISketchCurve> sketches = ToolHelper.GetSelectedSketches(CurrentContext.SecondarySelection);

            // Lengths of selected sketch curves and of selected edges whose modeler edge exists
            // are summed; an empty selection gives 0, which makes DragValue 0 however the cursor
            // moves.
            double distance = 0.0;
            ICollection<ITrimmedCurve> curves = new List<ITrimmedCurve>();
            foreach (ISketchCurve sketch in sketches)
            {
                curves.Add(sketch.TrimmedCurve);
            }
            foreach (INominalEdge edge in edges)
            {
                Modeler.IEdge modelerEdge = edge.ModelerEdge;
                if (modelerEdge != null)
                    curves.Add(modelerEdge);
            }

            foreach (ITrimmedCurve curve in curves)
            {
                double size = curve.Length;
                distance += size;
            }

            return distance;
#pragma warning restore 444
        }

        protected override ITrimmedCurve GetLineChain(IGraphics render, double pixelSize, double scale, out double? hitRadius)
        {
            Direction direction = Direction;
            Point3D start3D = Transformation * Location;
            hitRadius = null;
            // Hit testing uses a straight arrow from the transformed location along Direction,
            // even when Render draws the arrow at the trajectory point instead.
            return PullToolHelper.GetArrowLine(render,
                                               false,
                                               start3D,
                                               direction);
        }

        protected override bool SuppressHandleSelection(bool primaryView)
        {
            // Hover selection is suppressed in the primary view only.
            return primaryView;
        }
    }
}
