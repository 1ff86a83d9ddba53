using OblaLio.Geometry;

namespace OblaLio
{
    /// <summary>
    /// Comparisons of positions within a tolerance.
    /// </summary>
    public static class MathUtilities
    {
        /// <summary>
        /// The tolerance within which two positions are the same position: the modeler's linear
        /// resolution.
        /// </summary>
        public static readonly double StandardizePositionTol = Accuracy.LinearResolution;

        /// <summary>
        /// Whether the two points lie no further apart than tol.
        /// </summary>
        public static bool PointsAreSameWithinTol(Point3D first, Point3D second, double tol)
        {
            return (first - second).Magnitude <= tol;
        }
    }
}
