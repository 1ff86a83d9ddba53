/*
 * Shows the rotation angle of the move/resize box as an editable dimension. Entering a new value
 * rotates the box by the difference, about an axis through the anchor handle along the box frame's
 * normal. Update rebuilds the angle geometry around the box center whenever the base class reports
 * that an update is due. The target point is set to the rotate handle's location.
 */
namespace OblaLio.UserInterface
{
    using System;

    using OblaLio.Geometry;

    internal class MoveResizeBoxAngleDimension : MoveResizeBoxDimension
    {
        public MoveResizeBoxAngleDimension(MoveResizeBox parent)
            : base(parent)
        {
        }

        protected override void DimensionValueSet(object sender, DimensionChangedEventArgs e)
        {
            var box = this.Parent.Box;
            // The rotation is the change in value: going from 30 to 45 rotates the box by 15 in
            // the dimension's angle units.
            var angle = e.NewValue - e.OldValue;
            var geom = this.Geometry as AngleUIDimensionGeometry;

            // When the geometry measures around the reversed normal, the sign is flipped so the
            // box turns the way the displayed angle changed.
            if (geom != null && geom.DirZ == -box.Frame.DirZ)
            {
                angle = -angle;
            }

            this.Parent.Rotate(new Line(this.Parent.AnchorHandle.Location, box.Frame.DirZ), angle, true);
        }

        public override bool Update()
        {
            if (!base.Update())
            {
                return false;
            }

            var box = this.Parent.Box;
            var frame = box.Frame;
            // Applying the inverse of the added rotation undoes the rotation added so far, so DirY
            // is the box's reference direction before rotation.
            var orientation = frame.CreateTransformedCopy(this.Parent.AddedRotationMatrix.Inverse);
            var rotateHandleLocation = this.Parent.RotateHandle.Location;
            var angleGeom = this.Geometry as AngleUIDimensionGeometry;
            IUIDimensionGeometry newGeom;
            // At zero angle the measuring normal is chosen afresh. If the rotate handle evaluates
            // to more than π around +DirZ, the geometry switches to -DirZ.
            if (angleGeom != null && this.Value.AngleIsZero())
            {
                newGeom = new AngleUIDimensionGeometry(
                    box.Center, orientation.DirY, true, false, true, frame.DirZ);
                if ((newGeom.Evaluate(rotateHandleLocation).Value - Math.PI).AngleIsPositive())
                {
                    newGeom = new AngleUIDimensionGeometry(
                        box.Center, orientation.DirY, true, false, true,
                        -frame.DirZ);
                }
            }
            else if (angleGeom != null)
            {
                // Once the angle is nonzero, the existing normal is kept, so the dimension does
                // not change direction during a rotation.
                newGeom = new AngleUIDimensionGeometry(
                    box.Center, orientation.DirY, true, false, true,
                    angleGeom.DirZ);
            }
            else
            {
                // With no angle geometry yet, the dimension measures around the frame's normal.
                newGeom = new AngleUIDimensionGeometry(
                    box.Center, orientation.DirY, true, false, true,
                    frame.DirZ);
            }

            this.Geometry = newGeom;
            this.TargetPoint = this.Parent.RotateHandle.Location;
            return true;
        }
    }
}
