using System;
using System.Collections.Generic;

namespace OblaLio.Geometry
{
    /// <summary>
    /// An axis-aligned box, or the empty box that holds no point. The default value is the empty box.
    /// </summary>
    [Serializable]
    public struct Box
    {
        public static readonly Box Empty = new Box();

        readonly bool isNotEmpty;
        readonly Point3D minimum;
        readonly Point3D maximum;

        public Box(Point3D point)
        {
            isNotEmpty = true;
            minimum = point;
            maximum = point;
        }

        /// <summary>
        /// The smallest box holding all the points; no points give the empty box.
        /// </summary>
        public Box(params Point3D[] points)
            : this((IEnumerable<Point3D>)points)
        {
        }

        public Box(IEnumerable<Point3D> points)
        {
            isNotEmpty = false;
            double minX = double.MaxValue, minY = double.MaxValue, minZ = double.MaxValue;
            double maxX = double.MinValue, maxY = double.MinValue, maxZ = double.MinValue;
            foreach (Point3D point in points)
            {
                isNotEmpty = true;
                minX = Math.Min(minX, point.X);
                minY = Math.Min(minY, point.Y);
                minZ = Math.Min(minZ, point.Z);
                maxX = Math.Max(maxX, point.X);
                maxY = Math.Max(maxY, point.Y);
                maxZ = Math.Max(maxZ, point.Z);
            }
            minimum = isNotEmpty ? new Point3D(minX, minY, minZ) : new Point3D();
            maximum = isNotEmpty ? new Point3D(maxX, maxY, maxZ) : new Point3D();
        }

        /// <summary>
        /// The box with the given corners, or the empty box when notEmpty is false (the form a
        /// stored <see cref="PIBox"/> reads back).
        /// </summary>
        public Box(Point3D minimum, Point3D maximum, bool notEmpty)
        {
            isNotEmpty = notEmpty;
            this.minimum = minimum;
            this.maximum = maximum;
        }

        /// <summary>
        /// The smallest box holding the points after the transform.
        /// </summary>
        public Box(Matrix trans, IEnumerable<Point3D> points)
            : this(Transform(trans, points))
        {
        }

        /// <summary>
        /// The box with the given corners, moved by the transform (the box of its eight moved corners).
        /// </summary>
        public Box(Matrix trans, Point3D minimum, Point3D maximum)
            : this(trans, new Box(minimum, maximum).Corners)
        {
        }

        static IEnumerable<Point3D> Transform(Matrix trans, IEnumerable<Point3D> points)
        {
            foreach (Point3D point in points)
                yield return trans * point;
        }

        public Box(double x1, double y1, double z1, double x2, double y2, double z2)
            : this(new Point3D(x1, y1, z1), new Point3D(x2, y2, z2))
        {
        }

        public bool IsEmpty
        {
            get { return !isNotEmpty; }
        }

        public Point3D Minimum
        {
            get
            {
                CheckNotEmpty();
                return minimum;
            }
        }

        public Point3D Maximum
        {
            get
            {
                CheckNotEmpty();
                return maximum;
            }
        }

        /// <summary>
        /// The corner with the smallest coordinates (the same as <see cref="Minimum"/>).
        /// </summary>
        public Point3D Min
        {
            get { return Minimum; }
        }

        /// <summary>
        /// The corner with the largest coordinates (the same as <see cref="Maximum"/>).
        /// </summary>
        public Point3D Max
        {
            get { return Maximum; }
        }

        /// <summary>
        /// True for a box that is not empty and whose corners are finite numbers in order.
        /// </summary>
        public bool IsSane
        {
            get
            {
                return !IsEmpty && minimum.IsValid && maximum.IsValid
                    && minimum.X <= maximum.X && minimum.Y <= maximum.Y && minimum.Z <= maximum.Z;
            }
        }

        public IEnumerable<Point3D> WalkCorners
        {
            get { return Corners; }
        }

        /// <summary>
        /// The low corner without the check for the empty box (whose corner is the origin).
        /// </summary>
        public Point3D MinNoCheck
        {
            get { return minimum; }
        }

        /// <summary>
        /// The high corner without the check for the empty box (whose corner is the origin).
        /// </summary>
        public Point3D MaxNoCheck
        {
            get { return maximum; }
        }

        public Point3D Center
        {
            get { return Point3D.GetMidPoint(Minimum, Maximum); }
        }

        /// <summary>
        /// The extents along X, Y and Z.
        /// </summary>
        public Vector Size
        {
            get { return Maximum - Minimum; }
        }

        /// <summary>
        /// The length of the diagonal; 0 for the empty box.
        /// </summary>
        public double Diameter
        {
            get { return IsEmpty ? 0 : Size.Magnitude; }
        }

        public double MaxEdgeLength
        {
            get
            {
                Vector size = Size;
                return Math.Max(size.X, Math.Max(size.Y, size.Z));
            }
        }

        /// <summary>
        /// The eight corners: bit 0 of the index picks the X extreme, bit 1 the Y and bit 2 the Z.
        /// </summary>
        public Point3D[] Corners
        {
            get
            {
                Point3D min = Minimum;
                Point3D max = Maximum;
                Point3D[] corners = new Point3D[8];
                for (int i = 0; i < 8; i++)
                {
                    corners[i] = new Point3D(
                        (i & 1) == 0 ? min.X : max.X,
                        (i & 2) == 0 ? min.Y : max.Y,
                        (i & 4) == 0 ? min.Z : max.Z);
                }
                return corners;
            }
        }

        /// <summary>
        /// The twelve edges, as pairs of end points.
        /// </summary>
        public IList<Point3D> EdgePolyline
        {
            get
            {
                Point3D[] corners = Corners;
                List<Point3D> edges = new List<Point3D>(24);
                for (int i = 0; i < 8; i++)
                {
                    for (int bit = 1; bit < 8; bit <<= 1)
                    {
                        if ((i & bit) == 0)
                        {
                            edges.Add(corners[i]);
                            edges.Add(corners[i | bit]);
                        }
                    }
                }
                return edges;
            }
        }

        /// <summary>
        /// True when the point lies in the box, within <see cref="Accuracy.LengthAccuracy"/>.
        /// </summary>
        public bool Contains(Point3D point)
        {
            if (IsEmpty)
                return false;
            double tol = Accuracy.LengthAccuracy;
            return point.X >= minimum.X - tol && point.X <= maximum.X + tol
                && point.Y >= minimum.Y - tol && point.Y <= maximum.Y + tol
                && point.Z >= minimum.Z - tol && point.Z <= maximum.Z + tol;
        }

        /// <summary>
        /// True when the point lies in the box seen along Z: only X and Y are tested.
        /// </summary>
        public bool Contains2D(Point3D point)
        {
            if (IsEmpty)
                return false;
            double tol = Accuracy.LengthAccuracy;
            return point.X >= minimum.X - tol && point.X <= maximum.X + tol
                && point.Y >= minimum.Y - tol && point.Y <= maximum.Y + tol;
        }

        /// <summary>
        /// True when the boxes overlap seen along Z: only X and Y are tested.
        /// </summary>
        public bool Overlaps2D(Box other)
        {
            if (IsEmpty || other.IsEmpty)
                return false;
            double tol = Accuracy.LengthAccuracy;
            return other.minimum.X <= maximum.X + tol && other.maximum.X >= minimum.X - tol
                && other.minimum.Y <= maximum.Y + tol && other.maximum.Y >= minimum.Y - tol;
        }

        /// <summary>
        /// True when the boxes overlap (touching counts, within the length accuracy); an empty box
        /// overlaps nothing.
        /// </summary>
        public bool Overlaps(Box other)
        {
            if (IsEmpty || other.IsEmpty)
                return false;
            double tol = Accuracy.LengthAccuracy;
            return other.minimum.X <= maximum.X + tol && other.maximum.X >= minimum.X - tol
                && other.minimum.Y <= maximum.Y + tol && other.maximum.Y >= minimum.Y - tol
                && other.minimum.Z <= maximum.Z + tol && other.maximum.Z >= minimum.Z - tol;
        }

        /// <summary>
        /// True when the other box lies in this one seen along Z: only X and Y are tested.
        /// </summary>
        public bool Contains2D(Box other)
        {
            if (other.IsEmpty)
                return true;
            return Contains2D(other.minimum) && Contains2D(other.maximum);
        }

        /// <summary>
        /// True when the triangle and the box overlap seen along Z (only X and Y count): no axis
        /// of the box and no edge normal of the triangle separates them.
        /// </summary>
        public bool IntersectsTriangle2D(Point3D p1, Point3D p2, Point3D p3)
        {
            if (IsEmpty)
                return false;
            double tol = Accuracy.LengthAccuracy;
            if (Math.Max(p1.X, Math.Max(p2.X, p3.X)) < minimum.X - tol || Math.Min(p1.X, Math.Min(p2.X, p3.X)) > maximum.X + tol)
                return false;
            if (Math.Max(p1.Y, Math.Max(p2.Y, p3.Y)) < minimum.Y - tol || Math.Min(p1.Y, Math.Min(p2.Y, p3.Y)) > maximum.Y + tol)
                return false;
            Point3D[] triangle = { p1, p2, p3 };
            for (int i = 0; i < 3; i++)
            {
                Point3D a = triangle[i];
                Point3D b = triangle[(i + 1) % 3];
                // The normal of the edge in the XY plane; a zero-length edge separates nothing.
                double nx = b.Y - a.Y;
                double ny = a.X - b.X;
                if (nx == 0 && ny == 0)
                    continue;
                double c = triangle[(i + 2) % 3].X * nx + triangle[(i + 2) % 3].Y * ny;
                double e = a.X * nx + a.Y * ny;
                double triMin = Math.Min(c, e);
                double triMax = Math.Max(c, e);
                double boxMin = double.MaxValue;
                double boxMax = double.MinValue;
                for (int k = 0; k < 4; k++)
                {
                    double d = ((k & 1) == 0 ? minimum.X : maximum.X) * nx + ((k & 2) == 0 ? minimum.Y : maximum.Y) * ny;
                    boxMin = Math.Min(boxMin, d);
                    boxMax = Math.Max(boxMax, d);
                }
                double slack = tol * Math.Sqrt(nx * nx + ny * ny);
                if (boxMax < triMin - slack || boxMin > triMax + slack)
                    return false;
            }
            return true;
        }

        /// <summary>
        /// The parameters on the infinite line where it enters and leaves the box; false when it
        /// misses the box.
        /// </summary>
        public bool Intersect(ILine line, out double low, out double high)
        {
            low = double.MinValue;
            high = double.MaxValue;
            if (IsEmpty)
                return false;
            Point3D origin = line.Origin;
            Direction dir = line.Direction;
            double tol = Accuracy.LengthAccuracy;
            for (int axis = 0; axis < 3; axis++)
            {
                double min = minimum[axis] - tol;
                double max = maximum[axis] + tol;
                double o = origin[axis];
                double d = dir[axis];
                if (d == 0)
                {
                    if (o < min || o > max)
                        return false;
                    continue;
                }
                double a = (min - o) / d;
                double b = (max - o) / d;
                low = Math.Max(low, Math.Min(a, b));
                high = Math.Min(high, Math.Max(a, b));
                if (low > high)
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Intersects each line with the box, adding to <paramref name="results"/> one tuple a line,
        /// in order: whether it hits the box, and the parameters where it enters and leaves.
        /// </summary>
        public void Intersect(List<ILine> lines, IList<Tuple<bool, double, double>> results)
        {
            foreach (ILine line in lines)
            {
                double low, high;
                bool hit = Intersect(line, out low, out high);
                results.Add(Tuple.Create(hit, low, high));
            }
        }

        /// <summary>
        /// The range of the corners' parameters on the line.
        /// </summary>
        public void ProjectToLine(ILine line, out double nearParam, out double farParam)
        {
            GetProjection(line.Origin, line.Direction, out nearParam, out farParam);
        }

        /// <summary>
        /// True when the other box lies in this one; the empty box lies in every box.
        /// </summary>
        public bool Contains(Box other)
        {
            if (other.IsEmpty)
                return true;
            return Contains(other.minimum) && Contains(other.maximum);
        }

        /// <summary>
        /// The corner at the given side on each axis.
        /// </summary>
        public Point3D GetCorner(BoxSide x, BoxSide y, BoxSide z)
        {
            return new Point3D(
                x == BoxSide.Min ? minimum.X : maximum.X,
                y == BoxSide.Min ? minimum.Y : maximum.Y,
                z == BoxSide.Min ? minimum.Z : maximum.Z);
        }

        /// <summary>
        /// The corner at the given side on X and Y, seen along Z (its Z is zero).
        /// </summary>
        public Point3D GetCorner2D(BoxSide x, BoxSide y)
        {
            return GetCorner(x, y, BoxSide.Min).To2D;
        }

        /// <summary>
        /// The box grown by the extent on every side; the empty box stays empty.
        /// </summary>
        public Box Inflate(double extent)
        {
            if (IsEmpty)
                return this;
            Vector grow = new Vector(extent, extent, extent);
            return new Box(minimum - grow, maximum + grow);
        }

        /// <summary>
        /// The smallest box holding this box and the point.
        /// </summary>
        public Box Include(Point3D point)
        {
            return Unite(this, new Box(point));
        }

        /// <summary>
        /// True when corners lie on both sides of the plane, or on it.
        /// </summary>
        public bool IntersectsPlane(IPlane plane)
        {
            if (IsEmpty)
                return false;
            bool below = false;
            bool above = false;
            foreach (Point3D corner in Corners)
            {
                double distance = Vector.Dot(corner - plane.Origin, plane.DirZ);
                if (Accuracy.LengthIsZero(distance))
                    return true;
                if (distance < 0)
                    below = true;
                else
                    above = true;
            }
            return below && above;
        }

        /// <summary>
        /// The box of the curves after the transform.
        /// </summary>
        public static Box Create(IEnumerable<ITrimmedCurve> curves, Matrix trans)
        {
            Box box = Empty;
            foreach (ITrimmedCurve curve in curves)
                box = Unite(box, curve.GetBoundingBox(trans));
            return box;
        }

        /// <summary>
        /// The box of the bounded items after the transform.
        /// </summary>
        public static Box Create(IEnumerable<IBounded> items, Matrix trans)
        {
            Box box = Empty;
            foreach (IBounded item in items)
                box = Unite(box, item.GetBoundingBox(trans));
            return box;
        }

        /// <summary>
        /// The range of the corners' signed distances along the direction (from the world origin).
        /// </summary>
        public void GetProjection(Direction direction, out double min, out double max)
        {
            GetProjection(Point3D.Origin, direction, out min, out max);
        }

        /// <summary>
        /// The range of the corners' parameters on the line through origin along direction.
        /// </summary>
        public void GetProjection(Point3D origin, Direction direction, out double min, out double max)
        {
            min = double.MaxValue;
            max = double.MinValue;
            foreach (Point3D corner in Corners)
            {
                double distance = Vector.Dot(corner - origin, direction);
                min = Math.Min(min, distance);
                max = Math.Max(max, distance);
            }
        }

        /// <summary>
        /// The box with every axis that has no extent (a flat or point-like box) grown on both
        /// sides to a width of relativeSize times the box's diameter, and to at least minimumSize.
        /// </summary>
        public static Box ExpandBoxIfDegenerate(Box box, double relativeSize, double minimumSize)
        {
            if (box.IsEmpty)
                return box;
            double width = Math.Max(relativeSize * box.Diameter, minimumSize);
            Vector size = box.Size;
            Vector grow = new Vector(
                Accuracy.LengthIsZero(size.X) ? width * 0.5 : 0,
                Accuracy.LengthIsZero(size.Y) ? width * 0.5 : 0,
                Accuracy.LengthIsZero(size.Z) ? width * 0.5 : 0);
            return new Box(box.minimum - grow, box.maximum + grow);
        }

        public static Box Unite(Box first, Box second)
        {
            if (first.IsEmpty)
                return second;
            if (second.IsEmpty)
                return first;
            return new Box(first.minimum, first.maximum, second.minimum, second.maximum);
        }

        /// <summary>
        /// The common part of the two boxes; empty when they do not overlap.
        /// </summary>
        public static Box Intersect(Box first, Box second)
        {
            if (first.IsEmpty || second.IsEmpty)
                return Empty;
            double minX = Math.Max(first.minimum.X, second.minimum.X);
            double minY = Math.Max(first.minimum.Y, second.minimum.Y);
            double minZ = Math.Max(first.minimum.Z, second.minimum.Z);
            double maxX = Math.Min(first.maximum.X, second.maximum.X);
            double maxY = Math.Min(first.maximum.Y, second.maximum.Y);
            double maxZ = Math.Min(first.maximum.Z, second.maximum.Z);
            if (minX > maxX || minY > maxY || minZ > maxZ)
                return Empty;
            return new Box(new Point3D(minX, minY, minZ), new Point3D(maxX, maxY, maxZ));
        }

        /// <summary>
        /// Clips the segment from start to end, taken in the frame that trans maps to the box's
        /// space, against the box. Gives the points where it enters and leaves.
        /// </summary>
        public static bool IntersectSegment(Box box, Matrix trans, Point3D start, Point3D end, out Point3D enter, out Point3D exit)
        {
            enter = Point3D.UnDefined;
            exit = Point3D.UnDefined;
            if (box.IsEmpty)
                return false;
            start = trans * start;
            end = trans * end;
            Vector delta = end - start;
            double t0 = 0;
            double t1 = 1;
            for (int axis = 0; axis < 3; axis++)
            {
                double min = box.minimum[axis];
                double max = box.maximum[axis];
                double s = start[axis];
                double d = delta[axis];
                if (d == 0)
                {
                    if (s < min - Accuracy.LengthAccuracy || s > max + Accuracy.LengthAccuracy)
                        return false;
                    continue;
                }
                double a = (min - s) / d;
                double b = (max - s) / d;
                if (a > b)
                {
                    double swap = a;
                    a = b;
                    b = swap;
                }
                t0 = Math.Max(t0, a);
                t1 = Math.Min(t1, b);
                if (t0 > t1)
                    return false;
            }
            enter = start + t0 * delta;
            exit = start + t1 * delta;
            return true;
        }

        /// <summary>
        /// The box of the eight corners after the transform; the empty box stays empty.
        /// </summary>
        public static Box operator *(Matrix trans, Box box)
        {
            if (box.IsEmpty)
                return box;
            return new Box(trans, box.Corners);
        }

        /// <summary>
        /// The union of the two boxes (see <see cref="Unite"/>).
        /// </summary>
        public static Box operator +(Box first, Box second)
        {
            return Unite(first, second);
        }

        /// <summary>
        /// The box grown to hold the point (see <see cref="Include"/>).
        /// </summary>
        public static Box operator +(Box box, Point3D point)
        {
            return box.Include(point);
        }

        /// <summary>
        /// True when both are empty, or both corners agree exactly, with no tolerance.
        /// </summary>
        public bool ExactlyEquals(Box other)
        {
            if (IsEmpty || other.IsEmpty)
                return IsEmpty == other.IsEmpty;
            return minimum.X == other.minimum.X && minimum.Y == other.minimum.Y && minimum.Z == other.minimum.Z
                && maximum.X == other.maximum.X && maximum.Y == other.maximum.Y && maximum.Z == other.maximum.Z;
        }

        public static bool operator ==(Box first, Box second)
        {
            if (first.IsEmpty || second.IsEmpty)
                return first.IsEmpty == second.IsEmpty;
            return first.minimum == second.minimum && first.maximum == second.maximum;
        }

        public static bool operator !=(Box first, Box second)
        {
            return !(first == second);
        }

        public override bool Equals(object obj)
        {
            return obj is Box && this == (Box)obj;
        }

        public override int GetHashCode()
        {
            return IsEmpty ? 0 : minimum.GetHashCode() * 397 ^ maximum.GetHashCode();
        }

        public override string ToString()
        {
            return IsEmpty ? "Empty" : string.Format("{0} - {1}", minimum, maximum);
        }

        void CheckNotEmpty()
        {
            if (IsEmpty)
                throw new InvalidOperationException("The box is empty.");
        }
    }
}
