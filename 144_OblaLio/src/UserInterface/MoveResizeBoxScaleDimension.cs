/*
 * Dimension on the move/resize box whose typed value rescales the box along one axis. Update
 * places it along one side of the box each time it runs. A new value is turned into the ratio of
 * new to old, applied only on the chosen axis. The scaling frame sits at the anchor handle's
 * location with the box's axes, so the anchor stays fixed. Each typed value is applied as one
 * completed scale.
 */
using OblaLio.Geometry;

namespace OblaLio.UserInterface
{
    internal class MoveResizeBoxScaleDimension : MoveResizeBoxDimension
    {
        private readonly HandleAxis axis;

        public MoveResizeBoxScaleDimension(MoveResizeBox parent, HandleAxis axis)
            : base(parent)
        {
            this.axis = axis;
        }

        public override double PixelLineOffset
        {
            // Drawn at twice the base offset from the box.
            get { return 2 * base.PixelLineOffset; }
        }

        protected override void DimensionValueSet(object sender, DimensionChangedEventArgs e)
        {
            Vector scaleToPerform;
            // Example: old 10 and new 15 give 1.5, so along X the vector is (1.5, 1, 1).
            double scale = e.NewValue / e.OldValue;
            // A ratio above Accuracy.MaxDouble is replaced by 1, leaving that axis unchanged.
            if (scale > Accuracy.MaxDouble)
            {
                scale = 1;
            }
            switch (axis)
            {
                case HandleAxis.X:
                    scaleToPerform = new Vector(scale, 1, 1);
                    break;
                case HandleAxis.Y:
                    scaleToPerform = new Vector(1, scale, 1);
                    break;
                case HandleAxis.Z:
                    scaleToPerform = new Vector(1, 1, scale);
                    break;
                default:
                    throw new System.ArgumentOutOfRangeException();
            }
            IFrame frame = this.Parent.Box.Frame;
            frame = new Frame(this.Parent.AnchorHandle.Location, frame.DirX, frame.DirY);
            // Passes true for complete, because a typed value is a single step rather than a drag.
            this.Parent.Scale(new NonUniformScale(frame, scaleToPerform), true);
        }

        public override bool Update()
        {
            for (; ; )
            {
                // When the base update fails, the geometry and target are left untouched.
                if (!base.Update())
                {
                    return false;
                }
                OrientedBox oBox = Parent.Box;
                IFrame frame = oBox.Frame;
                Vector halfFrameSize = oBox.Box.Size / 2;
                Direction posInFrame;
                Direction scaleInFrame;
                double scale;
                switch (axis)
                {
                    case HandleAxis.X:
                        // posInFrame is in box coordinates: for X the dimension sits on the box's
                        // −Y side, and for Y and Z on its +X side.
                        posInFrame = -Direction.DirY;
                        scaleInFrame = frame.DirX;
                        scale = halfFrameSize.X;
                        break;
                    case HandleAxis.Y:
                        posInFrame = Direction.DirX;
                        scaleInFrame = frame.DirY;
                        scale = halfFrameSize.Y;
                        break;
                    case HandleAxis.Z:
                        posInFrame = Direction.DirX;
                        scaleInFrame = frame.DirZ;
                        scale = halfFrameSize.Z;
                        break;
                    default:
                        throw new System.ArgumentOutOfRangeException();
                }
                // Example: for X with half sizes (5, 3, 2), mid is center − 3·DirY and the target
                // is mid + 5·DirX.
                Point3D mid = oBox.Center +
                              frame.DirX * halfFrameSize.X * posInFrame.X +
                              frame.DirY * halfFrameSize.Y * posInFrame.Y +
                              frame.DirZ * halfFrameSize.Z * posInFrame.Z;
                this.Geometry = new DirectedDistanceUIDimensionGeometry(mid, scaleInFrame, false, true, true);

                this.TargetPoint = mid + scale * scaleInFrame;
                return true;
            }
        }
    }
}
