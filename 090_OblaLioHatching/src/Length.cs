/*
 * Tolerance arithmetic for lengths, in which values closer than Resolution count as equal.
 * LengthComparer exposes the same rule as an IComparer<double>.
 */
using System;
using System.Collections.Generic;

namespace OblaLio.Hatching
{
    public static class Length
    {
        #region Constants

        public const double Resolution = 1E-08;

        /// <summary>
        /// Resolution2 equals Resolution squared.
        /// </summary>
        public const double Resolution2 = 1.0000000000000001E-16;
        #endregion

        #region Methods

        public static bool Equals(double lengthA, double lengthB)
        {
            return Math.Abs(lengthA - lengthB) < Length.Resolution;
        }

        /// <summary>
        /// Returns 0 when the gap is under Resolution, so Compare(1.0, 1.000000005) is 0. A NaN
        /// argument falls to the else branch and gives -1, because the NaN difference fails the
        /// less-than test.
        /// </summary>
        public static int Compare(double lengthA, double lengthB)
        {
            if (lengthA > lengthB)
            {
                if (lengthA - lengthB >= Length.Resolution)
                {
                    return 1;
                }
                return 0;
            }
            else
            {
                if (!(lengthB - lengthA < Length.Resolution))
                {
                    return -1;
                }
                return 0;
            }
        }

        public static bool IsZero(double length)
        {
            return Length.Equals(length, 0);
        }

        /// <summary>
        /// True only for values more than Resolution above zero, so 5E-9 is not positive.
        /// </summary>
        public static bool IsPositive(double length)
        {
            return Length.Compare(length, 0.0) > 0;
        }
        #endregion
    }

    public class LengthComparer : IComparer<double>
    {
        #region Fields

        public readonly static LengthComparer Default = new LengthComparer();
        #endregion

        #region Methods

        public int Compare(double x, double y)
        {
            return Length.Compare(x, y);
        }
        #endregion
    }
}
