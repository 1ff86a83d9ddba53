using System;
using ScriptFoundation.Source;

namespace OblaLio.Api.V19.Geometry
{
    /// <summary>
    /// Represents direction in three dimensions.
    /// </summary>
    [ScriptIntellisenseUsage(UsageFilter.Protected)]
    [Serializable]
    [System.Diagnostics.DebuggerDisplay("({X}, {Y}, {Z})")]
    public struct Direction : IEquatable<Direction>
    {
        /// <summary>A zero direction</summary>
        public static readonly Direction Zero = new Direction();
        /// <summary>The builtin X direction</summary>
        public static readonly Direction DirX = Direction.Create(1, 0, 0);
        /// <summary>The builtin Y direction</summary>
        public static readonly Direction DirY = Direction.Create(0, 1, 0);
        /// <summary>The builtin Z direction</summary>
        public static readonly Direction DirZ = Direction.Create(0, 0, 1);

        /// <summary>
        /// The only state. A Direction is a value copy of the kernel struct, and copying it never
        /// shares state.
        /// </summary>
        private readonly OblaLio.Geometry.Direction subject;

        /// <summary>
        /// Construct a Direction object from a Geometry level Direction struct.
        /// </summary>
        private Direction(OblaLio.Geometry.Direction subject)
        {
            this.subject = subject;
        }

        private OblaLio.Geometry.Direction Subject
        {
            get
            {
                // Unwrap ignores the name and never fails, because a struct always holds a
                // subject.
                return Direction.Unwrap("this", this);
            }
        }

        internal static Direction Wrap(OblaLio.Geometry.Direction subject)
        {
            return new Direction(subject);
        }

        internal static System.Collections.Generic.ICollection<Direction> Wrap(System.Collections.Generic.ICollection<OblaLio.Geometry.Direction> subjects)
        {
            return OblaLio.Collections.CollectionHelper.ToArray<OblaLio.Geometry.Direction, Direction>(subjects, new System.Converter<OblaLio.Geometry.Direction, Direction>(Direction.Wrap));
        }

        internal static System.Collections.Generic.IList<Direction> Wrap(System.Collections.Generic.IList<OblaLio.Geometry.Direction> subjects)
        {
            return OblaLio.Collections.CollectionHelper.ToArray<OblaLio.Geometry.Direction, Direction>((System.Collections.Generic.ICollection<OblaLio.Geometry.Direction>)subjects, new System.Converter<OblaLio.Geometry.Direction, Direction>(Direction.Wrap));
        }

        internal static OblaLio.Geometry.Direction Unwrap(string argName, Direction wrapper)
        {
            // The field is returned as is, so a default Direction such as Zero is accepted
            // everywhere.
            return wrapper.subject;
        }

        internal static System.Collections.Generic.ICollection<OblaLio.Geometry.Direction> Unwrap(string argName, System.Collections.Generic.ICollection<Direction> wrappers)
        {
            return OblaLio.Collections.CollectionHelper.ToArray<Direction, OblaLio.Geometry.Direction>(wrappers, new System.Converter<Direction, OblaLio.Geometry.Direction>(wrapper => { return Direction.Unwrap(argName, wrapper); }));
        }

        internal static System.Collections.Generic.IList<OblaLio.Geometry.Direction> Unwrap(string argName, System.Collections.Generic.IList<Direction> wrappers)
        {
            return OblaLio.Collections.CollectionHelper.ToArray<Direction, OblaLio.Geometry.Direction>((System.Collections.Generic.ICollection<Direction>)wrappers, new System.Converter<Direction, OblaLio.Geometry.Direction>(wrapper => { return Direction.Unwrap(argName, wrapper); }));
        }

        #region Overridden operators
        // ----------------------------------------------------------------------
        /// <summary>
        /// Compares two objects for equality.
        /// </summary>
        public static bool operator ==(Direction a, Direction b)
        {
            // Delegates to the kernel struct's ==, so any tolerance that operator applies also
            // applies here.
            return a.Subject == b.Subject;
        }

        // ----------------------------------------------------------------------
        /// <summary>
        /// Compares two objects for inequality.
        /// </summary>
        public static bool operator !=(Direction a, Direction b)
        {
            return !(a == b);
        }
        #endregion

        #region Strongly typed overridden methods
        // ----------------------------------------------------------------------
        /// <summary>
        /// Compares two objects for equality.
        /// </summary>
        public bool Equals(Direction other)
        {
            return this == other;
        }

        // ----------------------------------------------------------------------
        /// <summary>
        /// Compares two objects for equality.
        /// </summary>
        public override bool Equals(object obj)
        {
            // Null and boxed values of other types compare unequal.
            return obj is Direction && this == (Direction)obj;
        }

        // ----------------------------------------------------------------------
        /// <summary>
        /// Gets a unique hash code.
        /// </summary>
        public override int GetHashCode()
        {
            // Hashes the same kernel value that == compares.
            return this.Subject.GetHashCode();
        }
        #endregion

        #region Creators
        /// <summary>
        /// Creates a direction from the specified components
        /// </summary>
        public static Direction Create(Double x, Double y, Double z)
        {
            // Components are passed as given; any normalization is the kernel constructor's.
            return Direction.Wrap(new OblaLio.Geometry.Direction(x, y, z));
        }
        #endregion

        #region Properties
        /// <summary>
        /// Gets the X component of the vector.
        /// </summary>
        public Double X
        {
            get { return Subject.X; }
        }

        /// <summary>
        /// Gets the Y component of the vector.
        /// </summary>
        public Double Y
        {
            get { return Subject.Y; }
        }

        /// <summary>
        /// Gets the Z component of the vector.
        /// </summary>
        public Double Z
        {
            get { return Subject.Z; }
        }

        /// <summary>
        /// Gets a component of the vector where index 0 represents X, 1 represents Y, and 2 represents Z.
        /// </summary>
        public Double this[Int32 index]
        {
            // Indices outside 0 to 2 are handled by the kernel indexer.
            get { return Subject[index]; }
        }

        /// <summary>
        /// Determines whether this direction is numerically zero.
        /// </summary>
        public Boolean IsZero
        {
            // Whether a direction counts as zero is decided by the kernel's numeric test, not by
            // exact comparison in this wrapper.
            get { return Subject.IsZero; }
        }

        /// <summary>
        /// Gets a unit vector from this direction.
        /// </summary>
        public Vector UnitVector
        {
            get { return Vector.Wrap(this.Subject.UnitVector); }
        }

        /// <summary>
        /// Gets an arbitrary direction that is perpendicular to this one.
        /// </summary>
        public Direction ArbitraryPerpendicular
        {
            // Which perpendicular is returned is the kernel's choice; callers should rely only on
            // it being perpendicular.
            get { return Direction.Wrap(this.Subject.ArbitraryPerpendicular); }
        }
        #endregion

        #region Operators
        /// <summary>
        /// Unary plus operator returns the argument.
        /// </summary>
        public static Direction operator +(Direction dir)
        {
            return dir;
        }

        /// <summary>
        /// Unary minus operator flips the direction.
        /// </summary>
        public static Direction operator -(Direction dir)
        {
            // Negation is done on the kernel value and then rewrapped.
            return Direction.Wrap(-Direction.Unwrap("dir", dir));
        }

        /// <summary>
        /// Binary multiplication operator between a direction and a scalar returns a vector.
        /// </summary>
        public static Vector operator *(Direction dir, Double scale)
        {
            // The result is a Vector rather than a Direction because scaling gives it a length.
            return Vector.Wrap(Direction.Unwrap("dir", dir) * scale);
        }

        /// <summary>
        /// Binary multiplication operator between a scalar and a direction returns a vector.
        /// </summary>
        public static Vector operator *(Double scale, Direction dir)
        {
            return Vector.Wrap(scale * Direction.Unwrap("dir", dir));
        }

        /// <summary>
        /// Division operator between a direction and a scalar returns a vector.
        /// </summary>
        public static Vector operator /(Direction dir, Double divisor)
        {
            // Division is multiplication by the reciprocal, so a divisor of 4 scales by 0.25. A
            // zero divisor gives an infinite scale under double arithmetic rather than an
            // exception.
            return dir * (1.0 / divisor);
        }
        #endregion

        #region Methods
        /// <summary>
        /// Determines whether these directions are parallel.
        /// </summary>
        public Boolean IsParallel(Direction other)
        {
            // Any tolerance used is the kernel's.
            return this.Subject.IsParallelTo(Direction.Unwrap("other", other));
        }

        /// <summary>
        /// Determines whether these directions are perpendicular.
        /// </summary>
        public Boolean IsPerpendicular(Direction other)
        {
            return this.Subject.IsPerpendicularTo(Direction.Unwrap("other", other));
        }

        /// <summary>
        /// Retrieves a human-readable string that represents this object.
        /// </summary>
        public override string ToString()
        {
            // string.Format without a provider uses the current culture, so the decimal separator
            // varies by locale.
            return string.Format("Direction: ({0}, {1}, {2})", X, Y, Z);
        }
        #endregion

        #region Statics
        /// <summary>
        /// Gets the cross product of two directions.
        /// </summary>
        public static Direction Cross(Direction dirA, Direction dirB)
        {
            // Order matters: Cross(a, b) is the negation of Cross(b, a).
            return Direction.Wrap(OblaLio.Geometry.Direction.Cross(Direction.Unwrap("dirA", dirA), Direction.Unwrap("dirB", dirB)));
        }
        #endregion
    }
}
