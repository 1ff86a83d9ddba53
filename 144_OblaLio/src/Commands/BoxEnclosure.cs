using System.Collections.Generic;
using OblaLio.Geometry;
using OblaLio.Modeler;

namespace OblaLio.Commands
{
    /// <summary>
    /// A box enclosure: the box around the bodies and meshes in a frame, grown on each of its six
    /// sides by the box cushion.
    /// </summary>
    public class BoxEnclosure : IEnclosure
    {
        private readonly IFrame frame;
        private readonly Box box;

        private BoxEnclosure(IFrame frame, Box box, BoxEnclosureCushion cushion)
        {
            this.frame = frame;
            this.box = box;
            BoxCushion = cushion;
        }

        /// <summary>
        /// The box enclosure of the bodies and meshes in the frame. Without a cushion each side is
        /// grown by cushionProportion of the box's size along its axis. Null when there is nothing
        /// to enclose.
        /// </summary>
        public static BoxEnclosure Create(ICollection<INominalBody> bodies, ICollection<IMesh> meshes, BoxEnclosureCushion cushion,
            double cushionProportion, IFrame frame, IProgressTrackerTask progressTask = null)
        {
            Matrix toWorld = Matrix.CreateTransformToFrame(frame);
            List<Point3D> points = EnclosureExtents.GetLocalPoints(bodies, meshes, toWorld.Inverse, progressTask);
            if (points.Count == 0)
                return null;

            Box box = new Box(points);
            if (cushion == null)
            {
                Vector size = box.Size;
                cushion = new BoxEnclosureCushion(cushionProportion * size.X, cushionProportion * size.X,
                    cushionProportion * size.Y, cushionProportion * size.Y, cushionProportion * size.Z, cushionProportion * size.Z);
            }
            return new BoxEnclosure(frame, box, cushion);
        }

        public EnclosureType EnclosureType
        {
            get { return EnclosureType.Box; }
        }

        public EnclosureType Type
        {
            get { return EnclosureType; }
        }

        public IFrame Frame
        {
            get { return frame; }
        }

        public IEnclosureCushion Cushion
        {
            get { return BoxCushion; }
        }

        public INominalBody CustomShape
        {
            get { return null; }
        }

        /// <summary>The cushion on each side of the box.</summary>
        public BoxEnclosureCushion BoxCushion { get; set; }

        /// <summary>The box around the bodies and meshes, in the frame's coordinates.</summary>
        public Box Box
        {
            get { return box; }
        }

        /// <summary>The transform from the frame's coordinates to the world.</summary>
        public Matrix TransformToWorld
        {
            get { return Matrix.CreateTransformToFrame(frame); }
        }

        /// <summary>The enclosure box (the box grown by the cushion), in the frame's coordinates.</summary>
        private Box EnclosureBox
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
        /// The line from the middle of the enclosure box's side at the end of the axis, along the
        /// side's outward normal, in the world.
        /// </summary>
        public ILine GetNormalLine(BoxEnclosureCushion.Axis axis, BoxEnclosureCushion.End end)
        {
            Box enclosureBox = EnclosureBox;
            Point3D center = enclosureBox.Center;
            Point3D corner = end == BoxEnclosureCushion.End.High ? enclosureBox.Max : enclosureBox.Min;
            Direction direction;
            switch (axis)
            {
                case BoxEnclosureCushion.Axis.X:
                    center = new Point3D(corner.X, center.Y, center.Z);
                    direction = Direction.DirX;
                    break;
                case BoxEnclosureCushion.Axis.Y:
                    center = new Point3D(center.X, corner.Y, center.Z);
                    direction = Direction.DirY;
                    break;
                default:
                    center = new Point3D(center.X, center.Y, corner.Z);
                    direction = Direction.DirZ;
                    break;
            }
            if (end == BoxEnclosureCushion.End.Low)
                direction = -direction;

            Matrix toWorld = TransformToWorld;
            return new Line(toWorld * center, toWorld * direction);
        }

        public ISolidBody CreateBody(IProgressTrackerTask progressTask = null)
        {
            Box enclosureBox = EnclosureBox;
            Vector size = enclosureBox.Size;
            return DefaultModeler.Modeler.CreateBlock(TransformToWorld * enclosureBox.Min,
                frame.DirX.UnitVector, frame.DirY.UnitVector, size.X, size.Y, size.Z);
        }
    }
}
