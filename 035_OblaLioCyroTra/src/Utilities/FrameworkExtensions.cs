/*
 * Orders points, doubles and update states with three-way comparers that return negative, zero or
 * positive. PointHelper compares X, Y, then Z with Accuracy.CompareLength, and only when all three
 * tie there does it compare them again through DoubleHelper's fixed 1e-13 tolerance.
 */
using System;
using System.Collections.Generic;
using OblaLio.Geometry;

namespace OblaLio.CyroTra.Utilities
{
    internal static class PointHelper
    {
        /// <summary>
        /// Points equal by == return 0 at once; otherwise the first coordinate that differs
        /// decides, so X outranks Y and Y outranks Z.
        /// </summary>
        public static int Compare(Point3D a, Point3D b)
        {
            if (a == b)
            {
                return 0;
            }

            // Try a big absolute comparison first
            int comparison = Accuracy.CompareLength(a.X, b.X);
            if (comparison != 0)
            {
                return comparison;
            }

            comparison = Accuracy.CompareLength(a.Y, b.Y);
            if (comparison != 0)
            {
                return comparison;
            }

            comparison = Accuracy.CompareLength(a.Z, b.Z);
            if (comparison != 0)
            {
                return comparison;
            }

            // only try a small epsilon second
            comparison = DoubleHelper.Compare(a.X, b.X);
            if (comparison != 0)
            {
                return comparison;
            }

            comparison = DoubleHelper.Compare(a.Y, b.Y);
            if (comparison != 0)
            {
                return comparison;
            }

            comparison = DoubleHelper.Compare(a.Z, b.Z);
            if (comparison != 0)
            {
                return comparison;
            }

            return 0;
        }
    }

    internal static class DoubleHelper
    {
        public static int Compare(double a, double b)
        {
            // Differences under 1e-13 count as equal, so 1.0 against 1.0 + 1e-14 gives 0, while
            // 1.0 against 1.0 + 1e-12 falls to the default comparer and gives -1.
            return Equal(a, b) ? 0 : Comparer<double>.Default.Compare(a, b);
        }

        public static bool Equal(double a, double b)
        {
            return Math.Abs(a - b) < 1e-13;
        }
    }

    internal static class UpdateStateHelper
    {
        public static int Compare(IUpdateState a, IUpdateState b)
        {
            if ((object)a == (object)b)
            {
                return 0;
            }
            // Distinct instances are ordered by their ToString text, so two states with identical
            // text compare as 0.
            return ((object)a).ToString().CompareTo(((object)b).ToString());
        }
    }
}
