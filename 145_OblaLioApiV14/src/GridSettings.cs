using System;
using OblaLio.Api.V14.Extensibility;
using OblaLio.Geometry;
using ModelerGeometry = OblaLio.Geometry;

namespace OblaLio.Api.V14
{
    /// <summary>
    /// Represents the configuration of the <see cref="Grid"/>; based on minor grid divisions and
    /// number of minors per major.
    /// </summary>
    [Serializable]
    [System.Diagnostics.DebuggerDisplay("MajorGridSize = {MajorGridSize}, MinorsPerMajor = {MinorsPerMajor}")]
    public struct GridSettings : IEquatable<GridSettings>
    {
        /// <summary>
        /// Only the minor size is stored. The major size is always derived from it, so both
        /// factories yield the same representation for the same grid.
        /// </summary>
        readonly double minorGridSize;
        readonly int minorsPerMajor;

        /// <summary>
        /// Creates a <see cref="GridSettings"/> instance using major grid size and minors per major as inputs.
        /// </summary>
        /// <param name="majorGridSize">Major grid size.</param>
        /// <param name="minorsPerMajor">Minors per major.</param>
        /// <returns>A <see cref="GridSettings"/> instance.</returns>
        public static GridSettings CreateFromMajorSize(double majorGridSize, int minorsPerMajor)
        {
            Argument.LengthIsPositive("majorGridSize", majorGridSize);
            Argument.ValueIsPositive("minorsPerMajor", minorsPerMajor);
            // The count is validated as positive first, so the division never divides by zero. For
            // example, major 10 with 4 minors stores a minor size of 2.5.
            return new GridSettings(majorGridSize / minorsPerMajor, minorsPerMajor);
        }

        /// <summary>
        /// Creates a <see cref="GridSettings"/> instance using minor grid size and minors per major as inputs.
        /// </summary>
        /// <param name="minorGridSize">Minor grid size.</param>
        /// <param name="minorsPerMajor">Minors per major.</param>
        /// <returns>A <see cref="GridSettings"/> instance.</returns>
        public static GridSettings CreateFromMinorSize(double minorGridSize, int minorsPerMajor)
        {
            Argument.LengthIsPositive("minorGridSize", minorGridSize);
            Argument.ValueIsPositive("minorsPerMajor", minorsPerMajor);
            return new GridSettings(minorGridSize, minorsPerMajor);
        }

        /// <summary>
        /// Only the factories validate inputs. default(GridSettings) still has a size of 0 and a
        /// count of 0.
        /// </summary>
        private GridSettings(double minorGridSize, int minorsPerMajor)
        {
            this.minorGridSize = minorGridSize;
            this.minorsPerMajor = minorsPerMajor;
        }

        /// <summary>
        /// Gets the size of the major grid divisions.
        /// </summary>
        /// <value>Size of the major grid divisions.</value>
        public double MajorGridSize
        {
            // The product may differ slightly from the major size originally passed in. For
            // example, 10 / 3 * 3 may not equal exactly 10.
            get { return this.minorGridSize * this.minorsPerMajor; }
        }

        /// <summary>
        /// Gets the size of the minor grid divisions.
        /// </summary>
        /// <value>Size of the minor grid divisions.</value>
        public double MinorGridSize
        {
            get { return this.minorGridSize; }
        }

        /// <summary>
        /// Gets the number of minor divisions allowed between major division intervals.
        /// </summary>
        /// <value>Number of minors per major.</value>
        public int MinorsPerMajor
        {
            get { return this.minorsPerMajor; }
        }

        /// <summary>
        /// Defines the equality operator between 2 <see cref="GridSettings"/> instances.
        /// </summary>
        /// <param name="first">The first instance.</param>
        /// <param name="second">The second instance.</param>
        /// <returns>True if <paramref name="first"/> and <paramref name="second"/> represent a equivalent configuration.</returns>
        public static bool operator ==(GridSettings first, GridSettings second)
        {
            // The count must match exactly, while the minor size only has to agree within length
            // tolerance. Major sizes are never compared directly. Tolerance matching is not
            // transitive.
            return first.minorsPerMajor == second.minorsPerMajor && ModelerGeometry.Accuracy.EqualLengths(first.minorGridSize, second.minorGridSize);
        }

        /// <summary>
        /// Defines the inequality operator between 2 <see cref="GridSettings"/> instances.
        /// </summary>
        /// <param name="first">The first instance.</param>
        /// <param name="second">The second instance.</param>
        /// <returns>True if <paramref name="first"/> and <paramref name="second"/> do not represent a equivalent configuration.</returns>
        public static bool operator !=(GridSettings first, GridSettings second)
        {
            return !(first == second);
        }

        /// <summary>
        /// Determines if the given instance is equivalent to this instance.
        /// </summary>
        /// <param name="other">The other instance.</param>
        /// <returns>True if the given instance is equivalent to this instance.</returns>
        public bool Equals(GridSettings other)
        {
            return this == other;
        }

        /// <summary>
        /// Determines if the given object is equivalent to this instance.
        /// </summary>
        /// <param name="obj">The object to compare.</param>
        /// <returns>True if the given object is equivalent to this instance.</returns>
        public override bool Equals(object obj)
        {
            // A null or non-GridSettings object returns false before the cast runs.
            return obj is GridSettings && this == (GridSettings)obj;
        }

        /// <summary>
        /// Not supported.
        /// </summary>
        /// <returns>This method is not supported.</returns>
        public override int GetHashCode()
        {
            // Equality uses a length tolerance, so two equal instances could not be guaranteed the
            // same hash. Calling this always throws, which means instances cannot serve as keys in
            // hashed collections.
            throw new InvalidOperationException();
        }
    }
}
