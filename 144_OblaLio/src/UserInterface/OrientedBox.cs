using System.Collections.Generic;
using OblaLio.Geometry;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// A box in the local coordinates of a frame: <see cref="Box"/> is measured along the frame's
    /// axes from its origin, and <see cref="Matrix.CreateTransformToFrame(IFrame)"/> carries it to
    /// world coordinates. The value never changes; <see cref="Empty"/> holds no point.
    /// </summary>
    public class OrientedBox
    {
        public static readonly OrientedBox Empty = new OrientedBox(Geometry.Box.Empty, Geometry.Frame.World);

        readonly Box box;
        readonly IFrame frame;

        public OrientedBox(Box box, IFrame frame)
        {
            this.box = box;
            this.frame = frame;
        }

        public Box Box
        {
            get { return box; }
        }

        public IFrame Frame
        {
            get { return frame; }
        }

        public bool IsEmpty
        {
            get { return box.IsEmpty; }
        }

        /// <summary>
        /// The box centre in world coordinates; the frame origin for the empty box.
        /// </summary>
        public Point3D Center
        {
            get { return box.IsEmpty ? frame.Origin : ToWorld * box.Center; }
        }

        /// <summary>
        /// The eight corners in world coordinates, in the order of <see cref="Geometry.Box.Corners"/>.
        /// </summary>
        public Point3D[] Corners
        {
            get
            {
                Point3D[] corners = box.Corners;
                Matrix toWorld = ToWorld;
                for (int i = 0; i < corners.Length; i++)
                    corners[i] = toWorld * corners[i];
                return corners;
            }
        }

        /// <summary>
        /// The twelve edges in world coordinates, as pairs of end points.
        /// </summary>
        public IList<Point3D> EdgePolyline
        {
            get
            {
                Matrix toWorld = ToWorld;
                List<Point3D> edges = new List<Point3D>(24);
                foreach (Point3D point in box.EdgePolyline)
                    edges.Add(toWorld * point);
                return edges;
            }
        }

        Matrix ToWorld
        {
            get { return Matrix.CreateTransformToFrame(frame); }
        }

        /// <summary>
        /// The corner at the given side on the frame's X and Y axes, at the frame's XY plane, in
        /// world coordinates.
        /// </summary>
        public Point3D GetCorner2D(BoxSide x, BoxSide y)
        {
            return ToWorld * box.GetCorner2D(x, y);
        }

        /// <summary>
        /// The box grown by the extent on every side, in the same frame; the empty box stays empty.
        /// </summary>
        public OrientedBox Inflate(double extent)
        {
            return new OrientedBox(box.Inflate(extent), frame);
        }

        /// <summary>
        /// The smallest box in the first operand's frame holding both boxes (the second one's
        /// corners are carried into that frame). An empty operand adds nothing.
        /// </summary>
        public static OrientedBox operator +(OrientedBox first, OrientedBox second)
        {
            if (first.IsEmpty)
                return second;
            if (second.IsEmpty)
                return first;
            Box other = second.box;
            if (!ReferenceEquals(first.frame, second.frame))
                other = first.ToWorld.Inverse * second.ToWorld * other;
            return new OrientedBox(first.box + other, first.frame);
        }

        /// <summary>
        /// The exact box of the object along the three directions, measured from origin (the world
        /// origin when null) through the object's extreme points. False, with the empty box, when
        /// an extreme point cannot be found.
        /// </summary>
        public static bool TryGetExactOrientedBox(IHasExtremePoints hasExtremePoints, Point3D? origin, Direction dirX, Direction dirY, Direction dirZ, out OrientedBox box)
        {
            box = Empty;
            Point3D frameOrigin = origin ?? Point3D.Origin;
            Direction[] dirs = { dirX, dirY, dirZ };
            double[] min = new double[3];
            double[] max = new double[3];
            for (int i = 0; i < 3; i++)
            {
                Direction dir = dirs[i];
                Direction tie1 = dirs[(i + 1) % 3];
                Direction tie2 = dirs[(i + 2) % 3];
                Point3D high, low;
                if (!hasExtremePoints.TryGetExtremePoint(dir, tie1, tie2, out high) ||
                    !hasExtremePoints.TryGetExtremePoint(-dir, -tie1, -tie2, out low))
                    return false;
                max[i] = Vector.Dot(high - frameOrigin, dir);
                min[i] = Vector.Dot(low - frameOrigin, dir);
            }

            box = new OrientedBox(
                new Box(new Point3D(min[0], min[1], min[2]), new Point3D(max[0], max[1], max[2])),
                new Frame(frameOrigin, dirX, dirY));
            return true;
        }

        /// <summary>
        /// The box of one object; see the collection form.
        /// </summary>
        public static OrientedBox GetSelectionBox(IInteractionContext context, IEvaluation obj, IFrame frame = null, bool tight = false)
        {
            return GetSelectionBox(context, new[] { obj }, frame, tight);
        }

        /// <summary>
        /// The box of the bounded objects, measured along the frame's axes. Without a frame, the
        /// plane of the first object that gives one is used, else the context's sketching plane,
        /// else the world frame. When tight, an object that reports extreme points is measured
        /// through them along the frame's axes; other objects by their bounding box. Objects that
        /// are not bounded add nothing; with none, the box is empty.
        /// </summary>
        public static OrientedBox GetSelectionBox(IInteractionContext context, IEnumerable<IEvaluation> objects, IFrame frame, bool tight)
        {
            if (frame == null)
            {
                foreach (IEvaluation obj in objects)
                {
                    IPlane plane = obj == null ? null : PlaneFactory.GetPlaneFromObject(obj);
                    if (plane != null)
                    {
                        frame = plane.Frame;
                        break;
                    }
                }
                if (frame == null && context != null && context.SketchingPlane != null)
                    frame = context.SketchingPlane.Frame;
                if (frame == null)
                    frame = Geometry.Frame.World;
            }

            Matrix toFrame = Matrix.CreateTransformToFrame(frame).Inverse;
            Box box = Geometry.Box.Empty;
            foreach (IEvaluation obj in objects)
            {
                IBounded bounded = obj as IBounded;
                if (bounded == null)
                    continue;
                Box objectBox;
                if (!(tight && TryGetExtremeBox(bounded as IHasExtremePoints, frame, toFrame, out objectBox)))
                    objectBox = bounded.GetBoundingBox(toFrame);
                box += objectBox;
            }
            return new OrientedBox(box, frame);
        }

        /// <summary>
        /// The box of the given faces of the body, measured along the frame's axes (tight as in
        /// GetSelectionBox); with no face of the body given, the box of the whole body.
        /// </summary>
        public static OrientedBox GetOrientedBox(INominalBody body, ICollection<INominalFace> faces, IFrame frame, bool tight)
        {
            List<IEvaluation> objects = new List<IEvaluation>();
            if (faces != null)
            {
                foreach (INominalFace face in faces)
                {
                    if (face != null && face.Parent == body)
                        objects.Add(face);
                }
            }
            if (objects.Count == 0 && body != null)
                objects.Add(body);
            return GetSelectionBox(null, objects, frame, tight);
        }

        static bool TryGetExtremeBox(IHasExtremePoints hasExtremePoints, IFrame frame, Matrix toFrame, out Box box)
        {
            box = Geometry.Box.Empty;
            if (hasExtremePoints == null)
                return false;
            Direction[] dirs = { frame.DirX, frame.DirY, frame.DirZ };
            List<Point3D> points = new List<Point3D>(6);
            for (int i = 0; i < 3; i++)
            {
                Direction dir = dirs[i];
                Direction tie1 = dirs[(i + 1) % 3];
                Direction tie2 = dirs[(i + 2) % 3];
                Point3D high, low;
                if (!hasExtremePoints.TryGetExtremePoint(dir, tie1, tie2, out high) ||
                    !hasExtremePoints.TryGetExtremePoint(-dir, -tie1, -tie2, out low))
                    return false;
                points.Add(high);
                points.Add(low);
            }
            box = new Box(toFrame, points);
            return true;
        }
    }
}
