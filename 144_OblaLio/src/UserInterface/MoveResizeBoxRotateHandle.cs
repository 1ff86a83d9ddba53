/*
 * Rotate handle drawn beyond one side of the move/resize box on the sketching plane, with a line
 * back to that side's midpoint. Dragging turns the parent about an axis through the anchor
 * handle's location, normal to the sketching plane, by the angle swept between the drag's start
 * and current points. The anchor location is cached on the first Move and cleared when the drag
 * completes or aborts. Nothing happens without a sketching plane.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.Properties;

namespace OblaLio.UserInterface
{
    internal class MoveResizeBoxRotateHandle : MoveResizeBoxHandle, ICustomCursor
    {
        /// <summary>
        /// Loaded once and shared by every rotate handle.
        /// </summary>
        private static readonly Cursor RotationCursor = ResourceHelper.LoadCursor(typeof(MoveResizeBoxAnchorHandle), "OblaLio.Resources.RotateCursor.cur");

        private Point3D? origin;

        public MoveResizeBoxRotateHandle(MoveResizeBox box) : base(box) { }

        public Cursor Cursor { get { return RotationCursor; } }

        /// <summary>
        /// Twenty-four pixels converted to model length, so the handle stays the same distance from
        /// the box on screen at any zoom.
        /// </summary>
        private double RotateHandleExtension { get { return this.CurrentContext.ActiveGraphics.PixelSize * 24; } }

        private Point3D GetLocation(out Point3D mid)
        {
            List<Point3D> corners = new List<Point3D>(Parent.GetPlaneCorners(CurrentContext.SketchingPlane));
            // Midpoint of the side between corners 3 and 2; the handle sits outside it along the
            // direction from corner 1 to corner 2.
            mid = corners[3] + (corners[2] - corners[3]) / 2;
            Direction normal = (corners[2] - corners[1]).Direction;
            return mid + normal * RotateHandleExtension;
        }

        public override Point3D Location
        {
            get
            {
                Point3D mid;
                return this.GetLocation(out mid);
            }
        }

        protected override MouseOperation SupportedMouseOperations
        {
            get { return MouseOperation.Drag; }
        }

        protected override void Move(Point3D startPoint, Point3D dragPoint, bool complete)
        {
            IPlane pln = this.CurrentContext.SketchingPlane;
            if (pln == null)
            {
                return;
            }

            if(!origin.HasValue)
            {
                origin = Parent.AnchorHandle.Location;
            }

            Line axis = new Line(origin.Value, pln.DirZ);
            // Angles are measured in the plane's own X/Y axes around the origin. Example: start
            // along DirX gives 0 and drag along DirY gives π/2, so the parent is rotated by π/2.
            double theta1 = Math.Atan2(Vector.Dot(pln.DirY, (startPoint - origin.Value).Direction), Vector.Dot(pln.DirX, (startPoint - origin.Value).Direction));
            double theta2 = Math.Atan2(Vector.Dot(pln.DirY, (dragPoint - origin.Value).Direction), Vector.Dot(pln.DirX, (dragPoint - origin.Value).Direction));
            // The angle is always measured from the drag's fixed start point.
            Parent.Rotate(axis, theta2 - theta1, complete);
            if(complete)
                origin = null;
        }

        public override bool AbortMouseOperation()
        {
            origin = null;
            // Aborts the current command only when it is a TransformCommand.
            if(Session.Current.CurrentCommand is TransformCommand)
            {
                Session.Current.AbortCommand(false, false);
            }
            return base.AbortMouseOperation();
        }

        public override bool Render(IGraphics render, double pixelSize, bool highLight)
        {
            Point3D mid;
            Point3D loc = this.GetLocation(out mid);
            // The connector line is drawn first, and the sprite is placed at the handle's end of
            // it.
            render.DrawLine(new[] { mid, loc }, LineAppearance.NoteBorder);
            SnapAnnotation.RenderSprite(render, "OblaLio.Resources.NoteEditRotate.bmp", this.Location, Vector.Zero, Color.Empty);
            return true;
        }
    }
}
