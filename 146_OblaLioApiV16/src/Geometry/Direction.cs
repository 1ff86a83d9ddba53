using System;

namespace OblaLio.Api.V16.Geometry
{
    /// <summary>Represents a direction in three dimensions.</summary>
    /// <remarks>Use the Wrap and Unwrap methods to convert between OblaLio.Api.V16.Geometry.Direction and OblaLio.Geometry.Direction(internal).</remarks>
    [Serializable]
    [System.Diagnostics.DebuggerDisplay("({X}, {Y}, {Z})")]
    public struct Direction
    {
        /// <summary>A zero direction (default(Direction) wraps the kernel's zero direction).</summary>
        public static readonly Direction Zero = new Direction();
        /// <summary>The builtin X direction</summary>
        public static readonly Direction DirX = Create(1, 0, 0);
        /// <summary>The builtin Y direction</summary>
        public static readonly Direction DirY = Create(0, 1, 0);
        /// <summary>The builtin Z direction</summary>
        public static readonly Direction DirZ = Create(0, 0, 1);

        /// <summary>The wrapped internal direction.</summary>
        readonly OblaLio.Geometry.Direction subject;

        private Direction(OblaLio.Geometry.Direction subject)
        {
            this.subject = subject;
        }

        internal static Direction Wrap(OblaLio.Geometry.Direction subject)
        {
            return new Direction(subject);
        }

        internal static OblaLio.Geometry.Direction Unwrap(string argName, Direction wrapper)
        {
            // Returns the wrapped direction as is. argName is not read here.
            return wrapper.subject;
        }

        /// <summary>Creates a direction from its components; any normalization is the kernel's.</summary>
        public static Direction Create(double x, double y, double z)
        {
            return Wrap(new OblaLio.Geometry.Direction(x, y, z));
        }

        /// <summary>The X value of this direction.</summary>
        public double X
        {
            get { return subject.X; }
        }

        /// <summary>The Y value of this direction.</summary>
        public double Y
        {
            get { return subject.Y; }
        }

        /// <summary>The Z value of this direction.</summary>
        public double Z
        {
            get { return subject.Z; }
        }

        /// <summary>A direction perpendicular to this one; which one is the kernel's choice.</summary>
        public Direction ArbitraryPerpendicular
        {
            get { return Wrap(subject.ArbitraryPerpendicular); }
        }

        /// <summary>The vector of unit length along this direction.</summary>
        public Vector UnitVector
        {
            get { return Vector.Wrap(subject.UnitVector); }
        }

        /// <summary>The direction's unit vector scaled by a factor.</summary>
        public static Vector operator *(double scale, Direction dir)
        {
            return Vector.Wrap(scale * dir.subject);
        }

        /// <summary>The direction's unit vector scaled by a factor.</summary>
        public static Vector operator *(Direction dir, double scale)
        {
            return Vector.Wrap(dir.subject * scale);
        }
    }
}
