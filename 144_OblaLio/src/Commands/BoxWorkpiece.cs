using System.Collections.Generic;
using OblaLio.Geometry;
using OblaLio.Modeler;

namespace OblaLio.Commands
{
    /// <summary>
    /// A box workpiece: the box around the bodies or faces in a frame, grown on each of its six
    /// sides by the box cushion.
    /// </summary>
    public class BoxWorkpiece : IWorkpiece
    {
        private readonly IFrame frame;
        private readonly Box box;

        private BoxWorkpiece(IFrame frame, Box box, BoxWorkpieceCushion cushion)
        {
            this.frame = frame;
            this.box = box;
            BoxCushion = cushion;
        }

        /// <summary>
        /// The box workpiece of the bodies and faces in the frame. Without a cushion each side is
        /// grown by cushionProportion of the box's size along its axis. Null when there is nothing
        /// to enclose.
        /// </summary>
        public static BoxWorkpiece Create(ICollection<INominalBody> bodies, ICollection<INominalFace> faces, BoxWorkpieceCushion cushion,
            double cushionProportion, IFrame frame, IProgressTrackerTask progressTask = null)
        {
            Matrix toWorld = Matrix.CreateTransformToFrame(frame);
            List<Point3D> points = WorkpieceExtents.GetLocalPoints(bodies, faces, toWorld.Inverse, progressTask);
            if (points.Count == 0)
                return null;

            Box box = new Box(points);
            if (cushion == null)
            {
                Vector size = box.Size;
                cushion = new BoxWorkpieceCushion(cushionProportion * size.X, cushionProportion * size.X,
                    cushionProportion * size.Y, cushionProportion * size.Y, cushionProportion * size.Z, cushionProportion * size.Z);
            }
            return new BoxWorkpiece(frame, box, cushion);
        }

        /// <summary>The frame the box is placed in.</summary>
        public IFrame Frame
        {
            get { return frame; }
        }

        /// <summary>The cushion on each side of the box.</summary>
        public BoxWorkpieceCushion BoxCushion { get; set; }

        /// <summary>A box.</summary>
        public WorkpieceType Type
        {
            get { return WorkpieceType.Box; }
        }

        /// <summary>The box cushion.</summary>
        public IWorkpieceCushion Cushion
        {
            get { return BoxCushion; }
        }

        /// <summary>The box around the bodies or faces, in the frame's coordinates.</summary>
        public Box Box
        {
            get { return box; }
        }

        /// <summary>The transform from the frame's coordinates to the world.</summary>
        public Matrix TransformToWorld
        {
            get { return Matrix.CreateTransformToFrame(frame); }
        }

        /// <summary>The workpiece box (the box grown by the cushion), in the frame's coordinates.</summary>
        private Box WorkpieceBox
        {
            get
            {
                Point3D min = box.Min, max = box.Max;
                return new Box(
                    new Point3D(min.X - BoxCushion.X.Low, min.Y - BoxCushion.Y.Low, min.Z - BoxCushion.Z.Low),
                    new Point3D(max.X + BoxCushion.X.High, max.Y + BoxCushion.Y.High, max.Z + BoxCushion.Z.High));
            }
        }

        /// <summary>
        /// The line from the middle of the workpiece box's side at the end of the axis, along the
        /// side's outward normal, in the world.
        /// </summary>
        public ILine GetNormalLine(BoxWorkpieceCushion.Axis axis, BoxWorkpieceCushion.End end)
        {
            Box workpieceBox = WorkpieceBox;
            Point3D center = workpieceBox.Center;
            Point3D corner = end == BoxWorkpieceCushion.End.High ? workpieceBox.Max : workpieceBox.Min;
            Direction direction;
            switch (axis)
            {
                case BoxWorkpieceCushion.Axis.X:
                    center = new Point3D(corner.X, center.Y, center.Z);
                    direction = Direction.DirX;
                    break;
                case BoxWorkpieceCushion.Axis.Y:
                    center = new Point3D(center.X, corner.Y, center.Z);
                    direction = Direction.DirY;
                    break;
                default:
                    center = new Point3D(center.X, center.Y, corner.Z);
                    direction = Direction.DirZ;
                    break;
            }
            if (end == BoxWorkpieceCushion.End.Low)
                direction = -direction;

            Matrix toWorld = TransformToWorld;
            return new Line(toWorld * center, toWorld * direction);
        }

        public ISolidBody CreateBody(IProgressTrackerTask progressTask = null)
        {
            Box workpieceBox = WorkpieceBox;
            Vector size = workpieceBox.Size;
            return DefaultModeler.Modeler.CreateBlock(TransformToWorld * workpieceBox.Min,
                frame.DirX.UnitVector, frame.DirY.UnitVector, size.X, size.Y, size.Z);
        }
    }
}
