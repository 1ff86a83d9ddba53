namespace OblaLio.Api.V9.Geometry
{
    /// <summary>
    /// The default accuracies for comparing lengths and angles, in user-scale terms: each test
    /// goes to the program's own accuracy.
    /// </summary>
    public static class Accuracy
    {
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

        /// <summary>
        /// Returns true if the specified angle is positive, but outside of system accuracy.
        /// </summary>
        public static bool AngleIsPositive(double angle)
        {
            return OblaLio.Geometry.Accuracy.AngleIsPositive(angle);
        }

        /// <summary>
        /// Returns true if the specified angle is zero, or within system accuracy.
        /// </summary>
        public static bool AngleIsZero(double angle)
        {
            return OblaLio.Geometry.Accuracy.AngleIsZero(angle);
        }

        /// <summary>
        /// Returns 0 if the angles are equal within system accuracy, otherwise -1 or 1 by their order.
        /// </summary>
        public static int CompareAngles(double angleA, double angleB)
        {
            if (OblaLio.Geometry.Accuracy.EqualAngles(angleA, angleB))
                return 0;
            return angleA < angleB ? -1 : 1;
        }
    }
}
