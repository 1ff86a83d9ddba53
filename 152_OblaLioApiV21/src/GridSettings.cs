using OblaLio.Geometry;
using System;
namespace OblaLio.Api.V21
{
    /// <summary>
    /// Represents the the 2D grid settings for a window in OblaLio.
    /// </summary>
    [Serializable]
    [System.Diagnostics.DebuggerDisplay("MajorGridSize = {MajorGridSize}, MinorsPerMajor = {MinorsPerMajor}")]
    public struct GridSettings : IEquatable<GridSettings>
    {
        /// <summary>
        /// Only the minor size is stored and the major size is derived from it, so the two can
        /// never disagree. For example, CreateFromMajorSize(10, 4) stores 2.5.
        /// </summary>
        private readonly double minorGridSize;
        private readonly int minorsPerMajor;

        /// <summary>
        /// Builds a GridSettings instance from the major grid size.
        /// </summary>
        /// <param name="majorGridSize">The major grid size, must be positive.</param>
        /// <param name="minorsPerMajor">The number of minor grids in a major grid, must be positive.</param>
        public static GridSettings CreateFromMajorSize(double majorGridSize, int minorsPerMajor)
        {
            // Both checks run before the division, so a zero or negative count never reaches it.
            Argument.LengthIsPositive("majorGridSize", majorGridSize);
            Argument.ValueIsPositive("minorsPerMajor", minorsPerMajor);
            // With 10 and 4 this gives 2.5, and MajorGridSize then returns 2.5 * 4 = 10.
            return new GridSettings(majorGridSize / minorsPerMajor, minorsPerMajor);
        }

        /// <summary>
        /// Builds a GridSettings instance from the minor grid size.
        /// </summary>
        /// <param name="minorGridSize">The minor grid size, must be positive.</param>
        /// <param name="minorsPerMajor">The number of minor grids in a major grid, must be positive.</param>
        public static GridSettings CreateFromMinorSize(double minorGridSize, int minorsPerMajor)
        {
            Argument.LengthIsPositive("minorGridSize", minorGridSize);
            Argument.ValueIsPositive("minorsPerMajor", minorsPerMajor);
            return new GridSettings(minorGridSize, minorsPerMajor);
        }

        private GridSettings(double minorGridSize, int minorsPerMajor)
        {
            this.minorGridSize = minorGridSize;
            this.minorsPerMajor = minorsPerMajor;
        }

        /// <summary>
        /// The size of a major grid.
        /// </summary>
        public double MajorGridSize
        {
            get { return minorGridSize * minorsPerMajor; }
        }

        /// <summary>
        /// The size of a minor grid.
        /// </summary>
        public double MinorGridSize
        {
            get { return minorGridSize; }
        }

        /// <summary>
        /// Defines how many minor grids make up a major grid.
        /// </summary>
        public int MinorsPerMajor
        {
            get { return minorsPerMajor; }
        }

        /// <summary>
        /// Checks for equality of GridSettings objects.
        /// </summary>
        /// <param name="first">First GridSettings object to compare.</param>
        /// <param name="second">Second GridSettings object to compare.</param>
        public static bool operator ==(GridSettings first, GridSettings second)
        {
            // The count must match exactly and the minor size within length tolerance. The major
            // size follows from these, so CreateFromMajorSize(10, 4) equals
            // CreateFromMinorSize(2.5, 4).
            return first.minorsPerMajor == second.minorsPerMajor &&
                    Accuracy.EqualLengths(first.minorGridSize, second.minorGridSize);
        }

        /// <summary>
        /// Checks for non-equality of GridSettings objects.
        /// </summary>
        /// <param name="first">First GridSettings object to compare.</param>
        /// <param name="second">Second GridSettings object to compare.</param>
        public static bool operator !=(GridSettings first, GridSettings second)
        {
            // Defined through == so that the two operators always give opposite results.
            return !(first == second);
        }

        /// <summary>
        /// Determine whether the specified GridSettings is equal to this instance.
        /// </summary>
        /// <param name="other">The GridSettings object to compare with this instance of GridSettings.</param>
        public bool Equals(GridSettings other)
        {
            return this == other;
        }

        /// <summary>
        /// Determine whether the specified object is equal to this instance.
        /// </summary>
        /// <param name="obj">The object to compare with this instance of GridSettings.</param>
        public override bool Equals(object obj)
        {
            // A null or any object that is not a GridSettings gives false before the cast is
            // reached.
            return obj is GridSettings && this == (GridSettings)obj;
        }

        /// <summary>
        /// Returns the hash code for this instance.
        /// </summary>
        public override int GetHashCode()
        {
            throw new System.InvalidOperationException();
        }

    }
}
