using OblaLio.Geometry;

namespace OblaLio.Api.V18.Geometry
{
    /// <summary>
    /// Provides access to the default accuracies and tolerances for real-number comparison.
    /// Work with length and angles in user-scale terms.
    /// </summary>
    public static class Accuracy
    {
        /// <summary>
        /// Returns true if length lengthA and length lengthB are equal or within an allowable distance, such as because of numeric error.
        /// </summary>
        public static bool EqualLengths(double lengthA, double lengthB)
        {
            return OblaLio.Geometry.Accuracy.EqualLengths(lengthA, lengthB);
        }

        /// <summary>
        /// Returns true if the specified length is positive, but outside of system accuracy.
        /// </summary>
        public static bool LengthIsPositive(double length)
        {
            return OblaLio.Geometry.Accuracy.LengthIsPositive(length);
        }

        /// <summary>
        /// Returns true if the specified length is zero, or within system accuracy.
        /// </summary>
        public static bool LengthIsZero(double length)
        {
            return OblaLio.Geometry.Accuracy.LengthIsZero(length);
        }

    }
}
