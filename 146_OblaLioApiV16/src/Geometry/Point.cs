using System;
using System.Collections.Generic;

namespace OblaLio.Api.V16.Geometry
{
    /// <summary>Represents a 3D point. Do not construct directly. Use <see cref="OblaLio.Api.V16.Geometry.Point.Create(double,double,double)">Point.Create</see></summary>
    /// <remarks>Use the Wrap and Unwrap methods to convert between OblaLio.Api.V16.Geometry.Point and OblaLio.Geometry.Point3D(internal).</remarks>
    [Serializable]
    [System.Diagnostics.DebuggerDisplay("({X}, {Y}, {Z})")]
    public struct Point
    {
        /// <summary>The wrapped internal point.</summary>
        readonly OblaLio.Geometry.Point3D subject;

        /// <summary>The point at the origin (default(Point) wraps Point3D's (0, 0, 0)).</summary>
        public static readonly Point Origin;

        private Point(OblaLio.Geometry.Point3D subject)
        {
            this.subject = subject;
        }

        internal static Point Wrap(OblaLio.Geometry.Point3D subject)
        {
            return new Point(subject);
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

        /// <summary>Creates a point with the designated X, Y and Z values.</summary>
        public static Point Create(double x, double y, double z)
        {
            return Wrap(new OblaLio.Geometry.Point3D(x, y, z));
        }

        /// <summary>The X value of this point.</summary>
        public double X
        {
            get { return subject.X; }
        }

        /// <summary>The Y value of this point.</summary>
        public double Y
        {
            get { return subject.Y; }
        }

        /// <summary>The Z value of this point.</summary>
        public double Z
        {
            get { return subject.Z; }
        }

        /// <summary>The point moved by a vector.</summary>
        public static Point operator +(Point point, Vector vector)
        {
            return Wrap(point.subject + Vector.Unwrap("vector", vector));
        }

        /// <summary>Whether the points are equal (the program's point comparison).</summary>
        public static bool operator ==(Point first, Point second)
        {
            return first.subject == second.subject;
        }

        /// <summary>Whether the points differ.</summary>
        public static bool operator !=(Point first, Point second)
        {
            return !(first == second);
        }

        /// <summary>The vector from the second point to the first.</summary>
        public static Vector operator -(Point first, Point second)
        {
            return Vector.Wrap(first.subject - second.subject);
        }
    }
}
