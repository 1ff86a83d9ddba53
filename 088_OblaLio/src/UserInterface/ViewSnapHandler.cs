/*
 * Turns a click or short drag on a selected item into a rotation of the view that snaps that item
 * to a screen axis. MouseDown records the press point and the current preselection. MouseUp finds
 * the item to turn, builds a RotationFromDrag from the two screen points and animates the item's
 * projection multiplied by the resulting matrix. RotationFromDrag reads screen right, up and out
 * from the projection rows and rotates a line, a segment's chord, a face axis or normal, or a
 * plane direction onto a screen direction picked by the drag. When nothing snaps it falls back to
 * a quarter turn.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.Windows.Forms;

using OblaLio.Geometry;
using OblaLio.UserInterface;

namespace OblaLio.UserInterface
{
    public class ViewSnapHandler : ViewHandler
    {
        public ViewSnapHandler(IInteractionWindow window)
            : base(window) { }

        public override void MouseDown(ICursorRay cursorRay, EventArgs args)
        {
            // The preselection is read at press time, so MouseUp works on what was highlighted
            // when the button went down, not on what is under the cursor at release.
            this.downScreenPoint = cursorRay.CursorPoint;
            this.preselection = ((IHasRootContext)Window).RootContext.Preselection;
        }

        public override void MouseUp(ICursorRay cursorRay)
        {
            // A missing item or one that is not reorientable ends the gesture with no view change;
            // the second case only writes a trace line.
            this.itemToSpin = ActiveView.TryGetSpinnableItemToSnap(preselection);
            if (itemToSpin == null)
                return;
            if (!itemToSpin.IsReorientable)
            {
                System.Diagnostics.Trace.WriteLine(itemToSpin + " was not reorientable");
                return;
            }
            this.upScreenPoint = cursorRay.CursorPoint;

            // The selection is converted into view space before RotationFromDrag reads its
            // geometry, which is then compared with screen directions taken from this same item's
            // projection.
            preselection = this.itemToSpin.GetSelectionInViewSpace(preselection);
            RotationFromDrag rotator = new RotationFromDrag(itemToSpin, this.downScreenPoint, this.upScreenPoint);
            Matrix m = rotator.GetRotation(preselection);
            if (m == Matrix.Identity)
                m = rotator.DefaultRotateView();
            if (!m.IsWellFormed)
                m = m.WellFormed;
            // The rotation is appended to the current projection and animated rather than applied
            // at once.
            this.itemToSpin.AnimateProjectionCommand(itemToSpin.Projection * m, false);
        }

        public override Cursor Cursor
        {
            get 
            {
                // The cursor is static and shared by every instance. If loading returns null the
                // default arrow is shown and loading is tried again on the next read.
                if (cursor == null)
                    cursor = ResourceHelper.LoadCursor(this, "OblaLio.Resources.SnapViewCursor.cur");
                return cursor ?? Cursors.Default;
            }
        }


        static private Cursor cursor = null;
        private ISpinnable itemToSpin;
        private Point downScreenPoint;
        private Point upScreenPoint;
        private IEvaluation preselection;
    }

    /// <summary>
    /// Holds the drag vector in pixels, the scene-box centre and the three screen directions, all
    /// fixed at construction; every snap below is derived from them.
    /// </summary>
    internal struct RotationFromDrag
    {
        public RotationFromDrag(ISpinnable spinnable, Point downScreenPoint, Point upScreenPoint)
        {
            this.dx = upScreenPoint.X - downScreenPoint.X;
            this.dy = upScreenPoint.Y - downScreenPoint.Y;
            Matrix projection = spinnable.Projection;
            // The scene-box centre under the identity matrix is the pivot for line, plane and
            // default rotations; face snaps pivot on the face midpoint instead.
            this.sceneCenter = spinnable.GetSceneBox(Matrix.Identity).Center;
            GetScreenDirections(spinnable.Projection, out this.screenRight, out this.screenUp, out this.screenOut);
        }

        public Matrix GetRotation(IEvaluation preselection)
        {
            Matrix m = GetNewProjectionFromSelection(preselection);
            if (m == Matrix.Identity)
                m = this.DefaultRotateView();
            return m;
        }

        /// <summary>
        /// Candidates are tried in order: a line, or for a segment with distinct trimmed end points
        /// the chord between them; then a face that is not deleted; then a plane. Anything else
        /// yields identity, which GetRotation treats as no snap.
        /// </summary>
        private Matrix GetNewProjectionFromSelection(IEvaluation preselection)
        {
            ILine line = LineFactory.GetLineFromObject(preselection);
            IPlane plane = PlaneFactory.GetPlaneFromObject(preselection);

            ISegment segment = preselection as ISegment;
            if (segment != null)
            {
                ITrimmedCurve trimmed;
                if (segment.TryGetTrimmedCurve(out trimmed) && trimmed.StartPoint != trimmed.EndPoint)
                    line = new LineSegment(trimmed.StartPoint, trimmed.EndPoint).Line;
            }

            if (line != null)
                return SnapDirection(line.Direction, sceneCenter, 2);

            INominalFace nominalFace = preselection as INominalFace;
            if (nominalFace != null && !nominalFace.IsDeleted)
                return SnapFace(nominalFace.ModelerFace);

            if (plane != null)
                return SnapPlane(plane);

            return Matrix.Identity;
        }

        private Matrix SnapPlane(IPlane plane)
        {
            // Mode 1 flips the target only for a click. Identity here means the plane normal
            // already lies on the target, so the plane's X direction is squared up in the screen
            // plane instead.
            Matrix m = SnapDirection(plane.Direction, this.sceneCenter, 1);
            if (m != Matrix.Identity)
                return m;

            double tmp;
            return Snap90(plane.DirX, this.sceneCenter, out tmp);
        }

        private Matrix SnapFace(Modeler.IFace face)
        {
            Direction normal = Modeler.FaceGeometry.Normal(face);
            Point3D center = Modeler.FaceGeometry.MidPoint((ITrimmedSurface)face);

            IHasAxis axisGeometry = (((IHasGeometry)face)).GetGeometry< IHasAxisGeometry>();
            if (axisGeometry != null)
            {
                ILine arbitrarilyOrientedAxis = axisGeometry.Axis;

                // The axis is flipped when its dot product with the face normal falls below
                // tolerance, giving it the normal's sense before the mode-2 snap.
                if (Vector.Dot(arbitrarilyOrientedAxis.Direction, normal) < Accuracy.DoubleAccuracy)
                    arbitrarilyOrientedAxis = new Line(arbitrarilyOrientedAxis.Origin, -arbitrarilyOrientedAxis.Direction);

                return SnapDirection(arbitrarilyOrientedAxis.Direction, center, 2);
            }

            // The normal keeps its sign (mode 0). If it already lies on the target, the face's
            // edges are used to square the face up within the screen plane.
            Matrix m = SnapDirection(normal, center, 0);
            if (m == Matrix.Identity)
                m = ReSnapParallelFace(face, center);

            return m;
        }

        private Matrix Snap90(Direction direction, Point3D center, out double angle)
        {
            // tmp measures the angle to screenRight in quarter turns, and angle is its distance to
            // the nearest whole quarter turn. Example: 100° gives tmp 1.111 and nearest quarter 1,
            // so angle is 0.111 of 90°, which is 10°.
            double tmp = 2.0 * AngleHelper.GetAngle(screenRight, direction) / Math.PI;
            angle = Math.Abs((tmp - (int)Math.Round(tmp)) * Math.PI / 2.0);
            // When the direction is already on a screen axis, a full quarter turn about screenOut
            // is returned so the gesture still moves the view.
            if (angle < Accuracy.AngleAccuracy)
                return CreateRotation(center, screenOut, Math.PI / 2);

            Matrix rotatedLeft = CreateRotation(center, screenOut, angle);
            Matrix rotatedRight = CreateRotation(center, screenOut, -angle);
            // The positive turn is kept only if it lands the direction on screen right or up.
            // Otherwise the negative turn is returned without a check.
            if ((rotatedLeft * direction).IsParallelTo(screenRight) || (rotatedLeft * direction).IsParallelTo(screenUp))
                return rotatedLeft;
            return rotatedRight;
        }

        private Matrix ReSnapParallelFace(Modeler.IFace face, Point3D center)
        {
            // Edges are projected onto the plane through the face midpoint perpendicular to
            // screenOut, so only their on-screen direction matters. Each edge counts as the chord
            // between its end points, and edges that collapse to a point are skipped.
            IPlane faceNormalPlane = new Plane(center, screenOut);

            List<LineSegment> edgeLines = new List<LineSegment>();
            double longestEdgeLength = 0;

            TransformedFace transformed = face as TransformedFace;
            // A TransformedFace gives identity before any edge is read.
            if (transformed != null)
                return Matrix.Identity;

            foreach (Modeler.IEdge edge in face.Edges)
            {
                Point3D p0 = faceNormalPlane.ProjectPoint(edge.StartPoint).Point;
                Point3D p1 = faceNormalPlane.ProjectPoint(edge.EndPoint).Point;
                if (p0 == p1)
                    continue;
                LineSegment ls = new LineSegment(p0, p1);
                // The longest length grows only when an edge exceeds it by more than the length
                // tolerance.
                if (ls.Length > longestEdgeLength + Accuracy.LengthAccuracy)
                    longestEdgeLength = ls.Length;
                edgeLines.Add(ls);
            }
            Matrix snapped = null;
            double bestAngle=0.0;
            foreach (LineSegment ls in edgeLines)
            {
                // Edges under 5% of the longest are skipped, so with a longest of 100 anything
                // under 5 is ignored. Of the rest, the one needing the smallest turn wins, and on
                // a tie the first is kept.
                if (ls.Length < longestEdgeLength * 0.05)
                    continue;//ignore really short edges
                double angle;
                Matrix trial = Snap90(ls.Direction, center, out angle);
                if (snapped == null || angle < bestAngle)
                {
                    bestAngle = angle;
                    snapped = trial;
                }
            }
            if (snapped != null)
                return snapped;
            return Matrix.Identity;
        }

        /// <summary>
        /// A quarter turn about the scene centre: a click turns about screenOut, a horizontal drag
        /// about ±screenUp and a vertical drag about ±screenRight, with the sign taken from
        /// DragSign.
        /// </summary>
        public Matrix DefaultRotateView()
        {
            Direction axisOfRotation;
            if (ClickOnly)
                axisOfRotation = this.screenOut;
            else if (Xdrag)
                axisOfRotation = (DragSign * this.screenUp).Direction;
            else
                axisOfRotation = (DragSign * this.screenRight).Direction;
            return CreateRotation(this.sceneCenter, axisOfRotation, Math.PI / 2);
        }

        private bool ClickOnly
        {
            // Both components within 8 pixels count as a click, so (5, -7) is a click and (9, 0)
            // is a horizontal drag.
            get { return Math.Abs(dx) <= 8 && Math.Abs(dy) <= 8; }
        }

        private bool Xdrag
        {
            // Equal components count as a vertical drag.
            get { return Math.Abs(dx) > Math.Abs(dy); }
        }

        private static Matrix CreateRotation(Point3D center, Direction direction, double angle)
        {
            // A zero axis yields identity. This is how a direction already parallel to its target
            // in SnapDirection comes back as no snap.
            if (direction.IsZero)
                return Matrix.Identity;
            return Matrix.CreateRotationAboutAxis(new Line(center, direction) as ILine, angle);
        }

        /// <summary>
        /// Rotates fromDirection onto a target about their cross product by the angle between them.
        /// A click targets screenOut, a horizontal drag DragSign·screenRight and a vertical drag
        /// −DragSign·screenUp. For example, a rightward drag in mode 0 turns the direction exactly
        /// onto screenRight.
        /// </summary>
        private Matrix SnapDirection(Direction fromDirection, Point3D center, int directionSignArbitrary)
        {
            //pass in directionSignArbitrary = 0 for objects with orientation to not re-snap
            //                               = 1 for non-oriented objects that get snapped to screen
            //                               = 2 for objects with orientation that need re-snapping (cylinder and lines)
            Direction axisOfRotation;
            if (ClickOnly)
                axisOfRotation = this.screenOut;
            else if (Xdrag)
                axisOfRotation = (DragSign * this.screenRight).Direction;
            else
                axisOfRotation = (-DragSign * this.screenUp).Direction;

            // In these modes a direction pointing away from the target (negative dot product) is
            // sent to the opposite target, which keeps the turn at or below 90°.
            if ((directionSignArbitrary == 2 ||
                        (directionSignArbitrary == 1 && ClickOnly)) &&
                      Vector.Dot(fromDirection, axisOfRotation) < -Accuracy.DoubleAccuracy)
                axisOfRotation = -axisOfRotation;

            Direction axis = Vector.Cross(fromDirection, axisOfRotation).Direction;
            double angle = AngleHelper.GetAngle(axisOfRotation, fromDirection);
            return CreateRotation(center, axis, angle);
        }

        private static void GetScreenDirections(Matrix projection, out Direction screenRight, out Direction screenUp, out Direction screenOut)
        {
            // Each screen direction is read from one of the first three rows of the projection,
            // using the first three columns.
            screenRight = new Direction(projection[0, 0], projection[0, 1], projection[0, 2]);
            screenUp = new Direction(projection[1, 0], projection[1, 1], projection[1, 2]);
            screenOut = new Direction(projection[2, 0], projection[2, 1], projection[2, 2]);
        }

        private int DragSign
        {
            // DragSign is never zero where it is used: a horizontal drag has |dx| > |dy| ≥ 0, and
            // otherwise |dy| ≥ |dx| with at least one component above 8.
            get { return Xdrag ? Math.Sign(dx) : Math.Sign(dy); }
        }

        private Point3D sceneCenter;

        private Direction screenUp;
        private Direction screenRight;
        private Direction screenOut;

        private int dx;
        private int dy;
    }
}
