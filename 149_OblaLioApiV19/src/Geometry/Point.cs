using System;
using System.Collections.Generic;
using System.Linq;
using ScriptFoundation.Source;

namespace OblaLio.Api.V19.Geometry
{
    /// <summary>Represents a 3D point. Do not construct directly. Use <see cref="OblaLio.Api.V19.Geometry.Point.Create(double,double,double)">Point.Create</see></summary>
    /// <remarks>Use the Wrap methods to convert between OblaLio.Api.V19.Geometry.Point and OblaLio.Geometry.Point3D(internal).
    /// Or use the explicit conversion operator.</remarks>
    [Serializable]
    [System.Diagnostics.DebuggerDisplay("({X}, {Y}, {Z})")]
    [ScriptIntellisenseUsage(UsageFilter.Dynamic)]
    public struct Point : IEquatable<Point>, IHasPosition
    {
        /// <summary>
        /// The wrapped internal point. The field is readonly, so every operator wraps a new Point3D
        /// and never changes this one.
        /// </summary>
        readonly OblaLio.Geometry.Point3D subject;

        /// <summary>The point at the origin.</summary>
        public static readonly Point Origin;

        private Point(OblaLio.Geometry.Point3D subject)
        {
            this.subject = subject;
        }

        OblaLio.Geometry.Point3D Subject
        {
            get
            {
                // Reads the field through Unwrap, so properties and static operators reach the
                // Point3D by the same path.
                return Unwrap("this", this);
            }
        }

        internal static Point Wrap(OblaLio.Geometry.Point3D subject)
        {
            return new Point(subject);
        }

        /// <summary>
        /// Converts element by element with Wrap, so the scripting caller receives Point values
        /// instead of the internal type.
        /// </summary>
        internal static ICollection<Point> Wrap(System.Collections.Generic.ICollection<OblaLio.Geometry.Point3D> subjects)
        {
            return OblaLio.Collections.CollectionHelper.ToArray(
                subjects,
                Wrap);
        }

        internal static IList<Point> Wrap(IList<OblaLio.Geometry.Point3D> subjects)
        {
            return OblaLio.Collections.CollectionHelper.ToArray(
                subjects,
                Wrap);
        }

        internal static OblaLio.Geometry.Point3D Unwrap(string argName, Point wrapper)
        {
            // Returns the wrapped Point3D as is. argName is not read here.
            return wrapper.subject;
        }

        internal static ICollection<OblaLio.Geometry.Point3D> Unwrap(string argName, ICollection<Point> wrappers)
        {
            return OblaLio.Collections.CollectionHelper.ToArray(
                wrappers,
                wrapper => Unwrap(argName, wrapper));
        }

        internal static IList<OblaLio.Geometry.Point3D> Unwrap(string argName, IList<Point> wrappers)
        {
            return OblaLio.Collections.CollectionHelper.ToArray(
                wrappers,
                wrapper => Unwrap(argName, wrapper));
        }

        /// <summary>Compares two points as equivalent.</summary>
        public static bool operator ==(Point a, Point b)
        {
            // Equality is whatever Point3D's == decides, so Equals, != and GetHashCode must all
            // stay on Subject for equal points to hash alike.
            return a.Subject == b.Subject;
        }

        /// <summary>Compares two Points as not equivalent.</summary>
        public static bool operator !=(Point a, Point b)
        {
            return !(a == b);
        }

        // For System.IEquatable<Point>.Equals(Point)
        /// <summary>Compares the current point with anther object for equality.</summary>
        public bool Equals(Point other)
        {
            return this == other;
        }

        /// <summary>Compares the current point with anther object for equality.</summary>
        public override bool Equals(object obj)
        {
            // A boxed Point of equal value matches. Any other type, or null, gives false.
            return obj is Point && this == (Point)obj;
        }

        /// <summary>Returns a hash code for the current point.</summary>
        public override int GetHashCode()
        {
            // Must agree with ==, and it does because both use the Point3D value.
            return Subject.GetHashCode();
        }

        /// <summary>Creates a point with the designated X, Y and Z values.</summary>
        public static Point Create(double x, double y, double z)
        {
            return Wrap(new OblaLio.Geometry.Point3D(x, y, z));
        }

        /// <summary>The X value of this point.</summary>
        public double X
        {
            get { return Subject.X; }
        }

        /// <summary>The Y value of this point.</summary>
        public double Y
        {
            get { return Subject.Y; }
        }

        /// <summary>The Z value of this point.</summary>
        public double Z
        {
            get { return Subject.Z; }
        }

        /// <summary>Gets the X, Y, or Z value of a point based on its index. 0 = X, 1 = Y, 2 = Z.</summary>
        /// <param name="index">The +0, 1 or 2 that represents the X, Y or Z value.</param>
        /// <returns>The X, Y or Z value.</returns>
        public double this[int index]
        {
            // Handling of indexes outside 0 to 2 is left to Point3D.
            get { return Subject[index]; }
        }

        /// <summary>Retrieves the vector representing this poing.</summary>
        /// <returns>The vector from origin to this point.</returns>
        public Vector Vector
        {
            // Subtracting the origin turns the position into a vector: the point (1, 2, 3) gives
            // the vector (1, 2, 3).
            get { return Vector.Wrap(Subject - OblaLio.Geometry.Point3D.Origin); }
        }

        /// <summary>Takes the current point and subtracts the designated other point.</summary>
        public static Vector operator -(Point pointA, Point pointB)
        {
            // Point minus point gives a Vector, while point minus vector (below) stays a Point.
            return Vector.Wrap(Unwrap("pointA", pointA) - Unwrap("pointB", pointB));
        }

        /// <summary>Returns a new Point that is the addition of the current point and the designated vector.</summary>
        public static Point operator +(Point point, Vector vec)
        {
            return Wrap(Unwrap("point", point) + Vector.Unwrap("vec", vec));
        }

        /// <summary>Returns a new Point that is the subtraction of the current point and the designated vector.</summary>
        public static Point operator -(Point point, Vector vec)
        {
            return Wrap(Unwrap("point", point) - Vector.Unwrap("vec", vec));
        }

        /// <summary>Multiply a point by a scalar.</summary>
        public static Point operator *(Point point, double scale)
        {
            return Wrap(Unwrap("point", point) * scale);
        }

        /// <summary>Multiply a scalar by a point.</summary>
        public static Point operator *(double scale, Point point)
        {
            // Same result as point * scale, so scripts can write the scalar first.
            return Wrap(scale * Unwrap("point", point));
        }

        /// <summary>Outputs a string representing the position of the point in three-space.</summary>
        public override string ToString()
        {
            // String.Format uses the current culture, so 1.5 may print as "1,5" where the decimal
            // separator is a comma.
            return String.Format("Point: ({0}, {1}, {2})", X, Y, Z);
        }

        /// <summary>
        /// Explicit interface member: a Point is its own position.
        /// </summary>
        Point IHasPosition.Position
        {
            get { return this; }
        }
    }
}
