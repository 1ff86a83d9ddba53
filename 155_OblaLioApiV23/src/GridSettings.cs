/*
 * Holds a grid spacing as a minor cell size and a count of minor cells per major cell, storing
 * only those two values and deriving the major size from them. Two factory methods check their
 * arguments and feed the private constructor; equality compares the counts exactly and the minor
 * sizes through a length tolerance.
 */
using System;
using System.Diagnostics;
using OblaLio.Geometry;
namespace OblaLio.Api.V23
{
    [Serializable]
    [DebuggerDisplay("MajorGridSize = {MajorGridSize}, MinorsPerMajor = {MinorsPerMajor}")]
    public struct GridSettings : IEquatable<GridSettings>
    {
        public static GridSettings CreateFromMajorSize(double majorGridSize, int minorsPerMajor)
        {
            Argument.LengthIsPositive("majorGridSize", majorGridSize);
            Argument.ValueIsPositive("minorsPerMajor", minorsPerMajor);
            // The minor size is stored, not the major: a major size of 10 with 4 minors stores
            // 2.5, and MajorGridSize later returns 2.5 * 4 = 10, subject to floating-point
            // rounding.
            return new GridSettings(majorGridSize / minorsPerMajor, minorsPerMajor);
        }
        public static GridSettings CreateFromMinorSize(double minorGridSize, int minorsPerMajor)
        {
            Argument.LengthIsPositive("minorGridSize", minorGridSize);
            Argument.ValueIsPositive("minorsPerMajor", minorsPerMajor);
            return new GridSettings(minorGridSize, minorsPerMajor);
        }
        readonly double minorGridSize;
        readonly int minorsPerMajor;
        GridSettings(double minorGridSize, int minorsPerMajor)
        {
            this.minorGridSize = minorGridSize;
            this.minorsPerMajor = minorsPerMajor;
        }
        public double MajorGridSize
        {
            get { return minorGridSize * minorsPerMajor; }
        }
        public double MinorGridSize
        {
            get { return minorGridSize; }
        }
        public int MinorsPerMajor
        {
            get { return minorsPerMajor; }
        }
        public static bool operator ==(GridSettings first, GridSettings second)
        {
            // Counts must match exactly, while minor sizes only need to pass the tolerance check
            // in Accuracy.EqualLengths.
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
            // A null or other type yields false before the unboxing cast.
            if (!(obj is GridSettings)) { return false; }
            return this == (GridSettings)obj;
        }
        public override int GetHashCode()
        {
            throw new InvalidOperationException();
        }
    }
}
