using System;

namespace OblaLio.Geometry
{
    /// <summary>
    /// A displacement in 3D space, with a magnitude and a direction.
    /// </summary>
    [Serializable]
    public struct Vector
    {
        public static readonly Vector Zero = new Vector(0, 0, 0);

        /// <summary>
        /// A vector with no value: every component is NaN (see <see cref="IsNaN"/>).
        /// </summary>
        public static readonly Vector UnitX = new Vector(1, 0, 0);

        public static readonly Vector NaN = new Vector(double.NaN, double.NaN, double.NaN);

        readonly double x;
        readonly double y;
        readonly double z;

        public Vector(double x, double y, double z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        /// <summary>
        /// The vector from start to end.
        /// </summary>
        public Vector(Point3D start, Point3D end)
            : this(end.X - start.X, end.Y - start.Y, end.Z - start.Z)
        {
        }

        public Vector(Direction direction)
            : this(direction.X, direction.Y, direction.Z)
        {
        }

        /// <summary>
        /// The vector from the segment's start point to its end point.
        /// </summary>
        public Vector(LineSegment segment)
            : this(segment.StartPoint, segment.EndPoint)
        {
        }

        public double X
        {
            get { return x; }
        }

        public double Y
        {
            get { return y; }
        }

        public double Z
        {
            get { return z; }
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
        }

        public double MagnitudeSquared
        {
            get { return x * x + y * y + z * z; }
        }

        public double Magnitude
        {
            get { return Math.Sqrt(MagnitudeSquared); }
        }

        /// <summary>
        /// The unit direction of the vector; a vector shorter than the accuracy gives <see cref="Direction.Zero"/>.
        /// </summary>
        public Direction Direction
        {
            get { return new Direction(x, y, z); }
        }

        /// <summary>
        /// True when the vector is shorter than <see cref="Accuracy.LengthAccuracy"/>.
        /// </summary>
        public bool IsZero
        {
            get { return Accuracy.LengthIsZero(Magnitude); }
        }

        /// <summary>
        /// The part of this vector along the direction.
        /// </summary>
        public Vector GetComponent(Direction direction)
        {
            return Dot(this, direction) * new Vector(direction);
        }

        /// <summary>
        /// This vector without its part along the direction.
        /// </summary>
        public Vector RemoveComponent(Direction direction)
        {
            return this - GetComponent(direction);
        }

        /// <summary>
        /// The vector reflected in the plane: its part along the plane normal is reversed.
        /// </summary>
        public Vector Mirror(IPlane plane)
        {
            Vector normalPart = GetComponent(plane.DirZ);
            return this - 2 * normalPart;
        }

        /// <summary>
        /// True when the magnitude equals the length within <see cref="Accuracy.LengthAccuracy"/>.
        /// </summary>
        public bool IsLength(double length)
        {
            return Accuracy.EqualLengths(Magnitude, length);
        }

        /// <summary>
        /// The form without a length (the fillet handle's): true when the vector has a length, that is, is not zero.
        /// </summary>
        public bool IsLength()
        {
            return !IsZero;
        }

        /// <summary>
        /// The signed length of this vector along the direction.
        /// </summary>
        public double GetProjection(Direction direction)
        {
            return Dot(this, direction);
        }

        /// <summary>
        /// Splits the vector into its direction and its magnitude.
        /// </summary>
        public void Decompose(out Direction direction, out double magnitude)
        {
            magnitude = Magnitude;
            direction = Direction;
        }

        public static bool IsNaN(Vector vector)
        {
            return double.IsNaN(vector.x) || double.IsNaN(vector.y) || double.IsNaN(vector.z);
        }

        public static double Dot(Vector first, Vector second)
        {
            return first.x * second.x + first.y * second.y + first.z * second.z;
        }

        public static double Dot(Direction first, Direction second)
        {
            return first.X * second.X + first.Y * second.Y + first.Z * second.Z;
        }

        public static double Dot(Vector first, Direction second)
        {
            return first.x * second.X + first.y * second.Y + first.z * second.Z;
        }

        public static double Dot(Direction first, Vector second)
        {
            return first.X * second.x + first.Y * second.y + first.Z * second.z;
        }

        /// <summary>
        /// The instance form the pull tool calls: this vector dotted with a direction.
        /// </summary>
        public double Dot(Direction direction)
        {
            return Dot(this, direction);
        }

        /// <summary>
        /// The instance form: this vector dotted with another.
        /// </summary>
        public double Dot(Vector vector)
        {
            return Dot(this, vector);
        }

        /// <summary>
        /// The instance form: this vector crossed with another.
        /// </summary>
        public Vector Cross(Vector vector)
        {
            return Cross(this, vector);
        }

        public static Vector Cross(Vector first, Vector second)
        {
            return new Vector(
                first.y * second.z - first.z * second.y,
                first.z * second.x - first.x * second.z,
                first.x * second.y - first.y * second.x);
        }

        public static Vector Cross(Direction first, Direction second)
        {
            return Cross(new Vector(first), new Vector(second));
        }

        public static Vector Cross(Vector first, Direction second)
        {
            return Cross(first, new Vector(second));
        }

        public static Vector Cross(Direction first, Vector second)
        {
            return Cross(new Vector(first), second);
        }

        /// <summary>
        /// The scalar triple product first . (second x third): the signed volume of the three vectors.
        /// </summary>
        public static double Tripple(Vector first, Vector second, Vector third)
        {
            return Dot(first, Cross(second, third));
        }

        public static double Tripple(Vector first, Vector second, Direction third)
        {
            return Tripple(first, second, new Vector(third));
        }

        public static double Tripple(Direction first, Vector second, Vector third)
        {
            return Tripple(new Vector(first), second, third);
        }

        public static double Tripple(Direction first, Direction second, Vector third)
        {
            return Tripple(new Vector(first), new Vector(second), third);
        }

        public static double Tripple(Direction first, Direction second, Direction third)
        {
            return Tripple(new Vector(first), new Vector(second), new Vector(third));
        }

        /// <summary>
        /// The angle between the two vectors, in [0, pi]; fails when either is zero.
        /// </summary>
        public static bool TryGetAngleBetween(Vector first, Vector second, out double angle)
        {
            if (first.IsZero || second.IsZero)
            {
                angle = 0;
                return false;
            }
            angle = Math.Atan2(Cross(first, second).Magnitude, Dot(first, second));
            return true;
        }

        public static bool TryGetAngleBetween(Direction first, Vector second, out double angle)
        {
            return TryGetAngleBetween(new Vector(first), second, out angle);
        }

        public static bool TryGetAngleBetween(Direction first, Direction second, out double angle)
        {
            return TryGetAngleBetween(new Vector(first), new Vector(second), out angle);
        }

        /// <summary>
        /// The angle in [0, 2pi) that turns first to second about viewDir by the right-hand rule, so
        /// that it is clockwise to an eye that looks along viewDir. Only the parts of the two vectors
        /// across viewDir count; fails when either has none.
        /// </summary>
        public static bool TryGetAngleClockwiseViewedInDir(Vector first, Vector second, Direction viewDir, out double angle)
        {
            angle = 0;
            if (viewDir.IsZero)
                return false;
            Vector a = first.RemoveComponent(viewDir);
            Vector b = second.RemoveComponent(viewDir);
            if (a.IsZero || b.IsZero)
                return false;
            angle = Math.Atan2(Dot(Cross(a, b), viewDir), Dot(a, b));
            if (angle < 0)
                angle += 2 * Math.PI;
            return true;
        }

        public static bool TryGetAngleClockwiseViewedInDir(Direction first, Direction second, Direction viewDir, out double angle)
        {
            return TryGetAngleClockwiseViewedInDir(new Vector(first), new Vector(second), viewDir, out angle);
        }

        /// <summary>
        /// The unit vector along the direction (the zero vector for the zero direction).
        /// </summary>
        public static explicit operator Vector(Direction direction)
        {
            return new Vector(direction);
        }

        public static Vector operator +(Vector first, Vector second)
        {
            return new Vector(first.x + second.x, first.y + second.y, first.z + second.z);
        }

        public static Vector operator -(Vector first, Vector second)
        {
            return new Vector(first.x - second.x, first.y - second.y, first.z - second.z);
        }

        public static Vector operator -(Vector vector)
        {
            return new Vector(-vector.x, -vector.y, -vector.z);
        }

        public static Vector operator *(Vector vector, double scale)
        {
            return new Vector(vector.x * scale, vector.y * scale, vector.z * scale);
        }

        public static Vector operator *(double scale, Vector vector)
        {
            return vector * scale;
        }

        public static Vector operator /(Vector vector, double divisor)
        {
            return new Vector(vector.x / divisor, vector.y / divisor, vector.z / divisor);
        }

        /// <summary>
        /// Vectors are equal when their difference is shorter than <see cref="Accuracy.LengthAccuracy"/>.
        /// </summary>
        public static bool operator ==(Vector first, Vector second)
        {
            return (first - second).MagnitudeSquared <= Accuracy.LengthAccuracySquared;
        }

        public static bool operator !=(Vector first, Vector second)
        {
            return !(first == second);
        }

        public bool Equals(Vector other)
        {
            return this == other;
        }

        public override bool Equals(object obj)
        {
            return obj is Vector && this == (Vector)obj;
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
