/*
 * Extension helpers for doubles and for two-dimensional double grids: tolerant comparisons, angle
 * wrapping and conversion, mapping between a range and a fraction, clamping, and grid search,
 * scaling and 3×3 smoothing. Every comparison goes through the epsilon overloads of IsLessThan and
 * IsGreaterThan, so clamping, normalising and the grid searches all share the same absolute
 * tolerance. The grid methods treat the first array index as the row and the second as the column.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace Melmedex.Toolkit.Common.Extensions
{
    public static class DoubleExtensions
    {
        public const double DegreeToRadianFactor = Math.PI / 180.0;
        /// <summary>
        /// Absolute tolerance used by the one-argument comparison overloads. It is not scaled, so
        /// for magnitudes from about 1024 up, adding it rounds away and the comparisons become
        /// exact.
        /// </summary>
        public const double DoubleCompareEpsilon = 0.0000000000001;

        /// <summary>
        /// True when value lies in [min, max] widened by the epsilon at both ends, so
        /// 10.00000000000005 counts as inside [0, 10] with the default epsilon.
        /// </summary>
        public static bool IsWithinRangeInclusive(this double value, double min, double max)
        {
            return (IsGreaterThanOrEqualTo(value, min) && IsLessThanOrEqualTo(value, max));
        }

        public static bool IsLessThan(this double value, double other)
        {
            return IsLessThan(value, other, DoubleCompareEpsilon);
        }

        public static bool IsLessThan(this double value, double other, double epsilon)
        {
            // The test is strict by more than the epsilon: 1.0 is not less than 1.00000000000005,
            // because 1.0 + 1e-13 already exceeds it.
            return (value + epsilon) < other;
        }

        public static bool IsLessThanOrEqualTo(this double value, double other)
        {
            return IsLessThanOrEqualTo(value, other, DoubleCompareEpsilon);
        }

        public static bool IsLessThanOrEqualTo(this double value, double other, double epsilon)
        {
            // Holds whenever value is below other + epsilon, so a value that overshoots other by
            // less than the epsilon still counts as less-or-equal.
            return (value - epsilon) < other;
        }

        public static bool IsGreaterThan(this double value, double other)
        {
            return IsGreaterThan(value, other, DoubleCompareEpsilon);
        }

        public static bool IsGreaterThan(this double value, double other, double epsilon)
        {
            // Requires value to exceed other by more than the epsilon.
            return (value - epsilon) > other;
        }

        public static bool IsGreaterThanOrEqualTo(this double value, double other)
        {
            return IsGreaterThanOrEqualTo(value, other, DoubleCompareEpsilon);
        }

        public static bool IsGreaterThanOrEqualTo(this double value, double other, double epsilon)
        {
            // Holds whenever value is above other - epsilon.
            return (value + epsilon) > other;
        }

        public static bool IsEqualTo(this double value, double other)
        {
            return IsEqualTo(value, other, DoubleCompareEpsilon);
        }

        public static bool IsEqualTo(this double value, double other, double epsilon)
        {
            // Equal means neither strictly less nor strictly greater, so the gap is at most the
            // epsilon. For example, 0.1 + 0.2 compares equal to 0.3 because their gap is about
            // 5.6e-17.
            return !IsLessThan(value, other, epsilon) && !IsGreaterThan(value, other, epsilon);
        }

        public static double NormalizeDegrees(this double value)
        {
            // C#'s % keeps the dividend's sign, so -30 % 360 is -30 and the shift below turns it
            // into 330, while 725 becomes 5. NaN or infinite input comes out as NaN.
            double result = value % 360.0;
            // The tolerant test leaves results within the epsilon below zero (for example -1e-14)
            // unshifted, instead of pushing them to just under 360.
            if (result.IsLessThan(0.0))
            {
                result += 360.0;
            }

            return result;
        }

        public static double NormalizeRadians(this double value)
        {
            double result = value % (2 * Math.PI);
            if (result.IsLessThan(0.0))
            {
                result += (2 * Math.PI);
            }

            // A remainder that lands within the epsilon of 2π after the shift is folded to 0, so a
            // full turn reads as 0.
            if (result.IsEqualTo(2.0 * Math.PI))
            {
                return 0.0;
            }

            return result;
        }

        public static double NormalizeToRange(this double value, double min, double max)
        {
            double range = max - min;
            // Maps value to its fraction of the span without clamping: in [10, 20], 15 gives 0.5
            // and 25 gives 1.5. When min equals max this divides by zero and yields infinity or
            // NaN.
            return (value - min) / range;
        }

        public static double ScaleToRange(this double percent, double min, double max)
        {
            double range = max - min;
            // Inverse of NormalizeToRange: 0.5 over [10, 20] gives 15.
            return min + (range * percent);
        }

        public static double DegreesToRadians(this double value)
        {
            return value * DegreeToRadianFactor;
        }

        public static double RadiansToDegrees(this double value)
        {
            return value / DegreeToRadianFactor;
        }

        public static double ClipToRange(this double value, double low, double high)
        {
            // Bounds are tested with the epsilon, so a value past a bound by less than it is
            // returned unchanged instead of the bound. low is checked first, so when low exceeds
            // high, any value below low gets low.
            if (value.IsLessThan(low))
            {
                return low;
            }

            if (value.IsGreaterThan(high))
            {
                return high;
            }

            // The specified value is within range.  Return the original value.
            return value;
        }

        public static double Product(this IEnumerable<double> values)
        {
            // An empty sequence yields 1.0.
            double result = 1.0;
            foreach (double value in values)
            {
                result *= value;
            }

            return result;
        }

        public static Point Min(this double[,] array)
        {
            // The -1 indices survive for an empty array, giving Point(-1, -1).
            int index0 = -1;
            int index1 = -1;
            double minvalue = double.MaxValue;
            for (int i = 0; i < array.GetLength(0); i++)
            {
                for (int j = 0; j < array.GetLength(1); j++)
                {
                    // Only a value smaller by more than the epsilon replaces the current minimum,
                    // so among near-ties the first in row-major order wins.
                    if (array[i, j].IsLessThan(minvalue))
                    {
                        minvalue = array[i, j];
                        index0 = i;
                        index1 = j;
                    }
                }
            }

            // X carries the column (second index) and Y the row (first index).
            return new Point(index1, index0);
        }

        /// <summary>
        /// Same search as Min with the comparison reversed; an empty array also returns Point(-1,
        /// -1).
        /// </summary>
        public static Point Max(this double[,] array)
        {
            int index0 = -1;
            int index1 = -1;
            double maxvalue = double.MinValue;
            for (int i = 0; i < array.GetLength(0); i++)
            {
                for (int j = 0; j < array.GetLength(1); j++)
                {
                    if (array[i, j].IsGreaterThan(maxvalue))
                    {
                        maxvalue = array[i, j];
                        index0 = i;
                        index1 = j;
                    }
                }
            }

            return new Point(index1, index0);
        }

        public static void Divide(this double[,] array, double value)
        {
            for (int i = 0; i < array.GetLength(0); i++)
            {
                for (int j = 0; j < array.GetLength(1); j++)
                {
                    // Each cell is updated in place through a ref to the element. Dividing by zero
                    // follows double rules and gives infinities or NaN rather than throwing.
                    ref double v = ref array[i, j];
                    v /= value;
                }
            }
        }

        public static void Multiply(this double[,] array, double value)
        {
            for (int i = 0; i < array.GetLength(0); i++)
            {
                for (int j = 0; j < array.GetLength(1); j++)
                {
                    ref double v = ref array[i, j];
                    v *= value;
                }
            }
        }

        /// <summary>
        /// Returns a new grid in which each cell is the mean of itself and its in-bounds neighbours
        /// in the surrounding 3×3 block; the input is left untouched. For [[1,2],[3,4]] every cell
        /// is a corner with four contributors, so each becomes 2.5.
        /// </summary>
        public static double[,] Average(this double[,] array)
        {
            double[,] newarray = new double[array.GetLength(0), array.GetLength(1)];
            for (int j = 0; j < array.GetLength(0); j++)
            {
                for (int i = 0; i < array.GetLength(1); i++)
                {
                    // The helper takes the column first and the row second, hence the swapped loop
                    // variables.
                    newarray[j, i] = Average(array, i, j);
                }
            }
            return newarray;
        }

        private static double Average(double[,] array, int x, int y)
        {
            double average = 0.0;
            int count = 0;
            // The four flags record which neighbours exist, so reads never step outside the grid.
            // Corners sum 4 cells, edges 6 and interior cells 9, and count tracks exactly how many
            // were added.
            bool bTop = y > 0;
            bool bBottom = y < (array.GetLength(0) - 1);
            bool bLeft = x > 0;
            bool bRight = x < (array.GetLength(1) - 1);
            int top = (y - 1);
            int bottom = (y + 1);
            int left = (x - 1);
            int right = (x + 1);
            if (bTop)
            {
                if (bLeft)
                {
                    average = average + array[top, left];
                    count++;
                }
                if (bRight)
                {
                    average = average + array[top, right];
                    count++;
                }
                average = average + array[top, x];
                count++;
            }
            if (bBottom)
            {
                if (bLeft)
                {
                    average = average + array[bottom, left];
                    count++;
                }
                if (bRight)
                {
                    average = average + array[bottom, right];
                    count++;
                }
                average = average + array[bottom, x];
                count++;
            }
            if (bLeft)
            {
                average = average + array[y, left];
                count++;
            }
            if (bRight)
            {
                average = average + array[y, right];
                count++;
            }
            average = average + array[y, x];
            count++;

            return average / count;
        }

        public static double MaxValue(this double[,] array)
        {
            // An empty array returns double.MinValue; MinValue likewise returns double.MaxValue.
            double maxvalue = double.MinValue;
            for (int i = 0; i < array.GetLength(0); i++)
            {
                for (int j = 0; j < array.GetLength(1); j++)
                {
                    if (array[i, j].IsGreaterThan(maxvalue))
                    {
                        maxvalue = array[i, j];
                    }
                }
            }
            return maxvalue;
        }

        public static double MinValue(this double[,] array)
        {
            double minvalue = double.MaxValue;
            for (int i = 0; i < array.GetLength(0); i++)
            {
                for (int j = 0; j < array.GetLength(1); j++)
                {
                    if (array[i, j].IsLessThan(minvalue))
                    {
                        minvalue = array[i, j];
                    }
                }
            }
            return minvalue;
        }

        public static double Interpolate(this double percent, double v1, double v2)
        {
            // Same formula as ScaleToRange: 0.25 between 8 and 16 gives 10.
            double dif = (v2 - v1) * percent;
            return v1 + dif;
        }
    }
}
