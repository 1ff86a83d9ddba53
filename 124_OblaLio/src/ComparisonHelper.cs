/*
 * Compares nullable doubles as angles, lengths or plain numbers: two nulls are equal, a null never
 * equals a value, and two values go to the matching Accuracy comparison.
 */
using OblaLio.Geometry;

namespace OblaLio
{
    public static class ComparisonHelper
    {
        public static bool EqualNullableAngles(double? a, double? b)
        {
            // null equals only null
            if (a == null || b == null)
                return a == b;
            // Both operands are non-null here, so reading .Value cannot throw.
            return Accuracy.EqualAngles(a.Value, b.Value);
        }

        public static bool EqualNullableLengths(double? a, double? b)
        {
            // null equals only null
            if (a == null || b == null)
                return a == b;
            return Accuracy.EqualLengths(a.Value, b.Value);
        }

        public static bool EqualNullableDoubles(double? a, double? b)
        {
            // null equals only null
            if (a == null || b == null)
                return a == b;
            return Accuracy.EqualDoubles(a.Value, b.Value);
        }
    }
}
