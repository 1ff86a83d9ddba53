using System;
using OblaLio.Geometry;

namespace OblaLio.Api.V9
{
    /// <summary>
    /// The grid of a document's or a sheet's length unit: its minor spacing and how many minor
    /// steps make a major one.
    /// </summary>
    [Serializable]
    public struct GridSettings : IEquatable<GridSettings>
    {
        public static GridSettings CreateFromMinorSize(double minorGridSize, int minorsPerMajor)
        {
            Argument.LengthIsPositive("minorGridSize", minorGridSize);
            Argument.CountIsPositive("minorsPerMajor", minorsPerMajor);
            return new GridSettings(minorGridSize, minorsPerMajor);
        }

        readonly double minorGridSize;
        readonly int minorsPerMajor;

        GridSettings(double minorGridSize, int minorsPerMajor)
        {
            this.minorGridSize = minorGridSize;
            this.minorsPerMajor = minorsPerMajor;
        }

        public double MinorGridSize { get { return minorGridSize; } }

        public int MinorsPerMajor { get { return minorsPerMajor; } }

        /// <summary>
        /// The minor count must match exactly; the spacing only within length tolerance.
        /// </summary>
        public static bool operator ==(GridSettings first, GridSettings second)
        {
            return first.minorsPerMajor == second.minorsPerMajor && Accuracy.EqualLengths(first.minorGridSize, second.minorGridSize);
        }

        public static bool operator !=(GridSettings first, GridSettings second)
        {
            return !(first == second);
        }

        public bool Equals(GridSettings other)
        {
            return this == other;
        }

        public override bool Equals(object obj)
        {
            return obj is GridSettings && this == (GridSettings)obj;
        }

        /// <summary>
        /// Equality allows a length tolerance, so near-equal grids could not be given matching
        /// hashes; this throws, and the type cannot serve as a hash key.
        /// </summary>
        public override int GetHashCode()
        {
            throw new InvalidOperationException();
        }
    }
}
