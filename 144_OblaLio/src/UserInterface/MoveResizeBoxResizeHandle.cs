/*
 * Resize handles that sit on the inflated move/resize box and scale the parent along the box axes
 * in which they lie. Each handle holds a position in box-local half-size units, and its world
 * location is rebuilt from the current inflated box on every read. On the first Move of a drag it
 * caches the anchor handle's location as the fixed origin. It then passes per-axis ratios to
 * Parent.Scale, clearing the origin when the drag completes or is aborted.
 */
using System.Drawing;
using System.Windows.Forms;
using OblaLio.Commands;
using OblaLio.Geometry;

namespace OblaLio.UserInterface
{
    internal class MoveResizeBoxResizeHandle : MoveResizeBoxHandle, ICustomCursor
    {
        /// <summary>
        /// Per-axis multiples of the half box size, each expected to be -1, 0 or 1; a zero
        /// component means the handle does not scale along that axis.
        /// </summary>
        private readonly Vector handlePosition;
        /// <summary>
        /// Fixed scale origin for one drag; null between drags so the next drag reads the anchor
        /// afresh.
        /// </summary>
        private Point3D? origin;

        public MoveResizeBoxResizeHandle(MoveResizeBox parent, Vector handlePosition)
            : base(parent)
        {
            this.handlePosition = handlePosition;
        }

        private Point3D GetLocation(Vector location)
        {
            OrientedBox oBox = Parent.InflatedBox;
            IFrame frame = oBox.Frame;
            Vector halfFrameSize = oBox.Box.Size / 2;
            // Example: handlePosition (1, 0, -1) gives center + DirX·halfX − DirZ·halfZ, the
            // middle of an edge of the box.
            return oBox.Center + frame.DirX * halfFrameSize.X * location.X +
                frame.DirY * halfFrameSize.Y * location.Y +
                frame.DirZ * halfFrameSize.Z * location.Z;
        }

        public override Point3D Location
        {
            get
            {
                return GetLocation(this.handlePosition);
            }
        }

        public Cursor Cursor
        {
            get
            {
                return Cursors.SizeAll;
            }
        }

        protected override MouseOperation SupportedMouseOperations
        {
            get
            {
                return MouseOperation.Drag;
            }
        }

        protected override void Move(Point3D startPoint, Point3D dragPoint, bool complete)
        {
            if (!this.origin.HasValue)
            {
                this.origin = this.Parent.AnchorHandle.Location;
            }

            IFrame frameInSketch = this.Parent.Box.Frame;
            frameInSketch = new Frame(this.origin.Value, frameInSketch.DirX, frameInSketch.DirY);
            // Inverse of the frame transform, so world offsets from the origin become coordinates
            // along the box axes.
            Matrix worldToBox = Matrix.CreateTransformToFrame(frameInSketch).Inverse;
            Vector initial = worldToBox * (startPoint - this.origin.Value);
            Vector final = worldToBox * (dragPoint - this.origin.Value);
            // Example: initial.X = 2 and final.X = 3 give an X scale of 1.5; axes where the
            // handle's component is zero keep a factor of 1.
            Vector scale = new Vector(Accuracy.LengthIsZero(handlePosition.X) ? 1 : final.X / initial.X,
                Accuracy.LengthIsZero(handlePosition.Y) ? 1 : final.Y / initial.Y,
                Accuracy.LengthIsZero(handlePosition.Z) ? 1 : final.Z / initial.Z);

            // Scaling is about a frame at the anchor with the box's axes, so the anchor stays
            // fixed while the box grows or shrinks.
            this.Parent.Scale(new NonUniformScale(frameInSketch, scale), complete);
            if (complete)
                this.origin = null;
        }

        public override bool AbortMouseOperation()
        {
            origin = null;
            // Aborts the current command only when it is a ScaleCommand.
            if (Session.Current.CurrentCommand is ScaleCommand)
            {
                Session.Current.AbortCommand(false, false);
            }
            return base.AbortMouseOperation();
        }
    }
}
