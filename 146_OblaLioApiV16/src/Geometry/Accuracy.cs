namespace OblaLio.Api.V16.Geometry
{
    /// <summary>
    /// The accuracies for real-number comparison, as V23's Geometry.Accuracy: lengths and plain
    /// numbers are compared with the program's tolerances.
    /// </summary>
    public static class Accuracy
    {
        /// <summary>
        /// Whether lengths A and B are equal or differ by less than the linear resolution.
        /// </summary>
        public static bool EqualLengths(double lengthA, double lengthB)
        {
            return OblaLio.Geometry.Accuracy.EqualLengths(lengthA, lengthB);
        }

        /// <summary>
        /// Whether numbers A and B are equal or differ only by numeric error.
        /// </summary>
        public static bool EqualDoubles(double a, double b)
        {
            return OblaLio.Geometry.Accuracy.EqualDoubles(a, b);
        }
    }
}
