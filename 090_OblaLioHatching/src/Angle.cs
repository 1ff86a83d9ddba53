using System;
using System.Collections.Generic;

namespace OblaLio.Hatching
{
    /// <summary>
    /// Utility class to compare angles.
    /// </summary>
    public static class Angle
    {
        /// <summary>
        /// Angles smaller than this number are treated as zero.
        /// </summary>
        public const double Resolution = 0.000001; // 1 micron for a 1 meter curve

        /// <summary>
        /// Returns true if two angles are within the resolution.
        /// </summary>
        public static bool Equals(double angleA, double angleB)
        {
            // Strict less-than: a difference of exactly Resolution counts as unequal. Tolerance is
            // absolute, so 0.0000005 and 0.0000014 are equal but 0.0000005 and 0.0000015 are not.
            // If either value is NaN the result is false.
            return Math.Abs(angleA - angleB) < Resolution;
        }

        /// <summary>
        /// Compares the first angle to the second angle
        /// </summary>
        /// <returns>Zero if the angles are equal, 1 if angleA is greater than angleB, and -1 if angleA is less than angleB.</returns>
        public static int Compare(double angleA, double angleB)
        {
            if (Equals(angleA, angleB))
                return 0;
            // Only reached when the difference is at least Resolution, so the order here matches
            // the tolerance used by Equals.
            return angleA < angleB ? -1 : 1;
        }

        /// <summary>
        /// Returns true if value of the angle is less than 1 millionth
        /// </summary>
        public static bool IsZero(double angle)
        {
            return Equals(angle, 0);
        }

        /// <summary>
        /// Returns true greater than 1 millionth
        /// </summary>
        public static bool IsPositive(double angle)
        {
            // Returns true only when angle is at least Resolution.
            return Compare(angle, 0) > 0;
        }
    }


    /// <summary>
    /// Implement an IComparer for angles compararisons.
    /// </summary>
    public class AngleComparer : IComparer<double>
    {
        public static readonly AngleComparer Default = new AngleComparer();

        /// <summary>
        /// Equality is not transitive under the tolerance, so sort results for tightly clustered
        /// angles can depend on input order.
        /// </summary>
        public int Compare(double x, double y)
        {
            return Angle.Compare(x, y);
        }
    }
}
