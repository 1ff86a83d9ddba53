using System;
using System.Collections.Generic;

namespace OblaLio.Geometry
{
    /// <summary>
    /// A position in 3D space. Two points are equal when they lie within
    /// <see cref="Accuracy.LengthAccuracy"/> of each other.
    /// </summary>
    [Serializable]
    public struct Point3D
    {
        public static readonly Point3D Origin = new Point3D(0, 0, 0);

        /// <summary>
        /// A point with no position: every coordinate is NaN, so it equals no point, itself included.
        /// </summary>
        public static readonly Point3D UnDefined = new Point3D(double.NaN, double.NaN, double.NaN);

        double x;
        double y;
        double z;

        public Point3D(double x, double y, double z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public Point3D(Point3D point)
            : this(point.x, point.y, point.z)
        {
        }

        public double X
        {
            get { return x; }
            set { x = value; }
        }

        public double Y
        {
            get { return y; }
            set { y = value; }
        }

        public double Z
        {
            get { return z; }
            set { z = value; }
        }

        public double this[int i]
        {
            get
            {
                if (i == 0)
                    return x;
                if (i == 1)
                    return y;
                if (i == 2)
                    return z;
                throw new IndexOutOfRangeException("Dimensional index should be positive and less than 3");
            }
            internal set
            {
                if (i == 0)
                    x = value;
                else if (i == 1)
                    y = value;
                else if (i == 2)
                    z = value;
                else
                    throw new IndexOutOfRangeException("Dimensional index should be positive and less than 3");
            }
        }

        /// <summary>
        /// The vector from the origin to this point.
        /// </summary>
        public Vector Vector
        {
            get { return new Vector(x, y, z); }
        }

        /// <summary>
        /// The vector from the origin to this point (the same as <see cref="Vector"/>).
        /// </summary>
        public Vector Vect
        {
            get { return Vector; }
        }

        /// <summary>
        /// The squared distance from this point to the nearest point of the infinite line.
        /// </summary>
        public double GetDistanceSquaredToLine(ILine line)
        {
            return OblaLio.Geometry.Vector.Cross(this - line.Origin, line.Direction).MagnitudeSquared;
        }

        public bool IsInVicinity(Point3D other, double tolerance)
        {
            return GetDistanceSquaredOfTwoPoints(this, other) <= tolerance * tolerance;
        }

        /// <summary>
        /// False for <see cref="UnDefined"/>: a point is set when its coordinates are numbers.
        /// </summary>
        public bool IsSet
        {
            get { return !double.IsNaN(x) && !double.IsNaN(y) && !double.IsNaN(z); }
        }

        /// <summary>
        /// True when every coordinate is a finite number.
        /// </summary>
        public bool IsValid
        {
            get { return Accuracy.ValidDoubleValues(x, y, z); }
        }

        /// <summary>
        /// The point dropped onto the XY plane (Z set to 0).
        /// </summary>
        public Point3D To2D
        {
            get { return new Point3D(x, y, 0); }
        }

        /// <summary>
        /// The signed distance of the point from the origin along the direction.
        /// </summary>
        public double GetProjection(Direction direction)
        {
            return x * direction.X + y * direction.Y + z * direction.Z;
        }

        public double GetDistanceToLine(ILine line)
        {
            return Math.Sqrt(GetDistanceSquaredToLine(line));
        }

        /// <summary>
        /// The distance from the point to the plane, never negative.
        /// </summary>
        public double GetDistanceToPlane(IPlane plane)
        {
            return Math.Abs(OblaLio.Geometry.Vector.Dot(this - plane.Origin, plane.DirZ));
        }

        public Point3D Mirror(IPlane plane)
        {
            return plane.MirrorPoint(this);
        }

        public static double GetDistanceSquaredOfTwoPoints(Point3D first, Point3D second)
        {
            double dx = first.x - second.x;
            double dy = first.y - second.y;
            double dz = first.z - second.z;
            return dx * dx + dy * dy + dz * dz;
        }

        public static double GetDistanceOfTwoPoints(Point3D first, Point3D second)
        {
            return Math.Sqrt(GetDistanceSquaredOfTwoPoints(first, second));
        }

        public double DistanceTo(Point3D other)
        {
            return GetDistanceOfTwoPoints(this, other);
        }

        /// <summary>
        /// Orders points by X, then Y, then Z; coordinates within the tolerance count as equal.
        /// </summary>
        public int CompareXYZ(Point3D other, double tolerance)
        {
            for (int i = 0; i < 3; i++)
            {
                double difference = this[i] - other[i];
                if (difference < -tolerance)
                    return -1;
                if (difference > tolerance)
                    return 1;
            }
            return 0;
        }

        public static Point3D GetMidPoint(Point3D first, Point3D second)
        {
            return new Point3D((first.x + second.x) * 0.5, (first.y + second.y) * 0.5, (first.z + second.z) * 0.5);
        }

        /// <summary>
        /// The average of the points given one by one (API V19: a facet's corners, an edge's ends).
        /// </summary>
        public static Point3D GetCentroid(params Point3D[] points)
        {
            return GetCentroid((IEnumerable<Point3D>)points);
        }

        /// <summary>
        /// The average of the points; an empty sequence has no centroid.
        /// </summary>
        public static Point3D GetCentroid(IEnumerable<Point3D> points)
        {
            double sx = 0, sy = 0, sz = 0;
            int count = 0;
            foreach (Point3D point in points)
            {
                sx += point.x;
                sy += point.y;
                sz += point.z;
                count++;
            }
            if (count == 0)
                throw new ArgumentException("No points", "points");
            return new Point3D(sx / count, sy / count, sz / count);
        }

        public static Vector operator -(Point3D first, Point3D second)
        {
            return new Vector(first.x - second.x, first.y - second.y, first.z - second.z);
        }

        public static Point3D operator +(Point3D point, Vector vector)
        {
            return new Point3D(point.x + vector.X, point.y + vector.Y, point.z + vector.Z);
        }

        public static Point3D operator +(Vector vector, Point3D point)
        {
            return point + vector;
        }

        /// <summary>
        /// The point moved one unit along the direction.
        /// </summary>
        public static Point3D operator +(Point3D point, Direction direction)
        {
            return point + direction.UnitVector;
        }

        /// <summary>
        /// The coordinate-wise sum, for weighted sums of points such as centroids (the weights
        /// summing to one).
        /// </summary>
        public static Point3D operator +(Point3D first, Point3D second)
        {
            return new Point3D(first.x + second.x, first.y + second.y, first.z + second.z);
        }

        public static Point3D operator -(Point3D point, Vector vector)
        {
            return new Point3D(point.x - vector.X, point.y - vector.Y, point.z - vector.Z);
        }

        public static Point3D operator *(Point3D point, double scale)
        {
            return new Point3D(point.x * scale, point.y * scale, point.z * scale);
        }

        public static Point3D operator *(double scale, Point3D point)
        {
            return point * scale;
        }

        public static bool operator ==(Point3D first, Point3D second)
        {
            return GetDistanceSquaredOfTwoPoints(first, second) <= Accuracy.LengthAccuracySquared;
        }

        public static bool operator !=(Point3D first, Point3D second)
        {
            return !(first == second);
        }

        public bool Equals(Point3D other)
        {
            return this == other;
        }

        public override bool Equals(object obj)
        {
            return obj is Point3D && this == (Point3D)obj;
        }

        public override int GetHashCode()
        {
            return (x.GetHashCode() * 397 ^ y.GetHashCode()) * 397 ^ z.GetHashCode();
        }

        public override string ToString()
        {
            return ToString(Accuracy.DefaultDoubleFormat);
        }

        public string ToString(string format)
        {
            return string.Format("({0}, {1}, {2})", x.ToString(format), y.ToString(format), z.ToString(format));
        }
    }
}
