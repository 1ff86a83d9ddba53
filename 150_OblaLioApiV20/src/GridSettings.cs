using System;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using OblaLio.Geometry;

namespace OblaLio.Api.V20
{
    /// <summary>
    /// Specifies the settings for the document grid.
    /// </summary>
    [Serializable]
    [DebuggerDisplay("MajorGridSize = {MajorGridSize}, MinorsPerMajor = {MinorsPerMajor}")]
    public struct GridSettings : IEquatable<GridSettings>
    {
        /// <summary>
        /// Only the minor size is stored and the major size is derived from it, so minor size and
        /// count are the state that identifies a grid.
        /// </summary>
        readonly double minorGridSize;
        readonly int minorsPerMajor;

        /// <summary>
        /// Creates a new GridSettings object from the major grid size and the number of subdivisions.
        /// </summary>
        /// <param name="majorGridSize">The size of the major grid spaces. Must be a positive number.</param>
        /// <param name="minorsPerMajor">The number of minor grid spaces per major grid space in each direction. Must be a positive number.</param>
        /// <returns>
        /// A new GridSettings structure.
        /// </returns>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0")]
        public static GridSettings CreateFromMajorSize(double majorGridSize, int minorsPerMajor)
        {
            Argument.LengthIsPositive("majorGridSize", majorGridSize);
            Argument.ValueIsPositive("minorsPerMajor", minorsPerMajor);
            // The major size is split evenly, e.g. major 10 with 4 minors gives a minor size of
            // 2.5. With 3 minors the stored 3.333... times 3 may differ from 10 in the last bits.
            return new GridSettings(majorGridSize / minorsPerMajor, minorsPerMajor);
        }

        /// <summary>
        /// Creates a new GridSettings object from the minor grid size and the number of subdivisions.
        /// </summary>
        /// <param name="minorGridSize">The size of the minor grid spaces. Must be a positive number.</param>
        /// <param name="minorsPerMajor">The number of minor grid spaces per major grid space in each direction. Must be a positive number.</param>
        /// <returns>
        /// A new GridSettings structure.
        /// </returns>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0")]
        public static GridSettings CreateFromMinorSize(double minorGridSize, int minorsPerMajor)
        {
            Argument.LengthIsPositive("minorGridSize", minorGridSize);
            Argument.ValueIsPositive("minorsPerMajor", minorsPerMajor);
            return new GridSettings(minorGridSize, minorsPerMajor);
        }

        GridSettings(double minorGridSize, int minorsPerMajor)
        {
            this.minorGridSize = minorGridSize;
            this.minorsPerMajor = minorsPerMajor;
        }

        /// <summary>
        /// The distance between two adjacent major grid lines. Always a positive number.
        /// </summary>
        public double MajorGridSize
        {
            // Recomputed on each read from the stored minor size, so it can carry rounding from
            // the major-size constructor.
            get { return minorGridSize * minorsPerMajor; }
        }

        /// <summary>
        /// The distance between two adjacent minor grid lines. Always a positive number.
        /// </summary>
        public double MinorGridSize
        {
            get { return minorGridSize; }
        }

        /// <summary>
        /// The number of minor grid spaces per major grid space in each direction. Always a positive number.
        /// </summary>
        public int MinorsPerMajor
        {
            get { return minorsPerMajor; }
        }

        /// <summary>
        /// Indicates if the two objects are equal.
        /// </summary>
        /// <param name="first">The first object.</param>
        /// <param name="second">The second object.</param>
        /// <returns>
        ///   <c>true</c> if the objects are equal; otherwise, <c>false</c>.
        /// </returns>
        public static bool operator ==(GridSettings first, GridSettings second)
        {
            // The minor count must match exactly, so a major size of 10 split 4 ways is not equal
            // to 10 split 5 ways. Only the minor size is compared within length tolerance.
            return first.minorsPerMajor == second.minorsPerMajor
                && Accuracy.EqualLengths(first.minorGridSize, second.minorGridSize);
        }

        /// <summary>
        /// Indicates if the two objects are not equal.
        /// </summary>
        /// <param name="first">The first object.</param>
        /// <param name="second">The second object.</param>
        /// <returns>
        ///   <c>true</c> if the objects are not equal; otherwise, <c>false</c>.
        /// </returns>
        public static bool operator !=(GridSettings first, GridSettings second)
        {
            // Defined through == so the two operators can never disagree.
            return !(first == second);
        }

        /// <summary>
        /// Indicates if another object is equal to this one.
        /// </summary>
        /// <param name="other">The other object.</param>
        /// <returns>
        ///   <c>true</c> if the objects are equal; otherwise, <c>false</c>.
        /// </returns>
        public bool Equals(GridSettings other)
        {
            // Uses the same tolerance rule as the operators.
            return this == other;
        }

        /// <summary>
        /// Indicates if another object is equal to this one.
        /// </summary>
        /// <param name="obj">The other object.</param>
        /// <returns>
        ///   <c>true</c> if the objects are equal; otherwise, <c>false</c>.
        /// </returns>
        public override bool Equals(object obj)
        {
            // A null or a boxed value of another type fails the type test and gives false, so the
            // cast only runs on a GridSettings.
            return obj is GridSettings && this == (GridSettings)obj;
        }

        /// <summary>
        /// This type does not implement <see cref="O:GetHashCode"/> because it has value semantics.
        /// </summary>
        /// <returns>This method does not return.</returns>
        public override int GetHashCode()
        {
            throw new InvalidOperationException();
        }
    }
}
