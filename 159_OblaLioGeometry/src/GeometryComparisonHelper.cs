using System;

namespace OblaLio.Geometry
{
    public static class GeometryComparisonHelper
    {
        /// <summary>
        /// True when the comparison says the two forms lie on each other, whatever their sense
        /// or parameterization.
        /// </summary>
        public static bool CoincidentForms(this GeometryComparison comparison)
        {
            switch (comparison)
            {
                case GeometryComparison.Equal:
                case GeometryComparison.EqualOpposite:
                case GeometryComparison.Equivalent:
                case GeometryComparison.Identical:
                case GeometryComparison.Same:
                case GeometryComparison.SameOpposite:
                case GeometryComparison.SameUnknown:
                case GeometryComparison.SameReversed:
                case GeometryComparison.SameForm:
                case GeometryComparison.OppositeForm:
                case GeometryComparison.Coincident:
                    return true;
                default:
                    return false;
            }
        }

        public static bool CoincidentForms(this IHasGeometry first, IHasGeometry second)
        {
            if (first == null || second == null)
                return false;
            return first.CompareGeometry(second).CoincidentForms();
        }

        /// <summary>
        /// True when the two lie on one form with the same sense, whatever their parameterization.
        /// </summary>
        public static bool EqualForms(this IHasGeometry first, IHasGeometry second)
        {
            if (first == null || second == null)
                return false;
            switch (first.CompareGeometry(second))
            {
                case GeometryComparison.Equal:
                case GeometryComparison.Equivalent:
                case GeometryComparison.Identical:
                case GeometryComparison.Same:
                case GeometryComparison.SameForm:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// True when the comparison says the two lie on one form with the same sense, whatever
        /// their parameterization.
        /// </summary>
        public static bool EquivalentForms(this GeometryComparison comparison)
        {
            switch (comparison)
            {
                case GeometryComparison.Equal:
                case GeometryComparison.Equivalent:
                case GeometryComparison.Identical:
                case GeometryComparison.Same:
                case GeometryComparison.SameForm:
                    return true;
                default:
                    return false;
            }
        }

        public static bool EquivalentForms(this IHasGeometry first, IHasGeometry second)
        {
            if (first == null || second == null)
                return false;
            return first.CompareGeometry(second).EquivalentForms();
        }
    }
}
